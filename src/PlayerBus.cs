using UnityEngine;

/// <summary>
/// The bus the player drives. Entering a stop's trigger stops the bus and lets its passengers walk:
/// busstopbool for a stop tagged "busstop", passengerdropbool for one tagged "dropstop".
/// </summary>
public class PlayerBus : MonoBehaviour
{
	public static PlayerBus inst;

	public GameObject sideCam, upCam, frontCam;
	public bool busstopbool, passengerdropbool;

	void Awake ()
	{
		inst = this;
	}

	void OnTriggerEnter (Collider other)
	{
		// Any other trigger leaves driving as it is.
		if (other.gameObject.tag != "busstop" && other.gameObject.tag != "dropstop") {
			return;
		}
		// The reverse of passenger.hideit reopening driving. Hiding the controls also stops the clock.
		gamePlay.inst.controls.SetActive (false);
		gamePlay.inst.timeObj.SetActive (false);
		gamePlay.inst.map_Offroad.SetActive (false);
		GetComponent<Rigidbody> ().isKinematic = true;
		frontCam.SetActive (true);
		if (other.gameObject.tag == "busstop") {
			busstopbool = true;
		} else {
			passengerdropbool = true;
		}
	}
}
