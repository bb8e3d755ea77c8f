/*
 * A passenger first walks to the object tagged "pti", then to the object tagged "pt", moving only
 * while PlayerBus.inst.busstopbool is true and idling otherwise. Once it is within 3 units of "pt"
 * it plays its boarding animation and clears busstopbool, so any other passenger that is still
 * away from "pt" switches to waiting. One second later hideit hides it, sets busstopbool back,
 * counts it in gamePlay.inst.count and checks whether the level moves on to driving or to
 * completion.
 */
using UnityEngine;

public class passenger : MonoBehaviour
{
	public Transform target;
	public Transform pti_target;

	public float speed;
	bool countbool;
	/// <summary>
	/// True while heading for the "pti" point; turns false once within 3 units of it, which
	/// switches the walk target to "pt".
	/// </summary>
	bool pti_bool;
	void Awake()
	{
		// FindGameObjectWithTag returns null when no object has the tag, so reading transform
		// would then throw.
		target = GameObject.FindGameObjectWithTag ("pt").transform;
		pti_target = GameObject.FindGameObjectWithTag ("pti").transform;
		countbool = false;
		pti_bool = true;
	}

	void FixedUpdate ()
	{
		// Inside FixedUpdate, Time.deltaTime is the fixed step; with speed 2 and a 0.02 s step the
		// passenger moves 0.04 units per call.
		float step = speed * Time.deltaTime;
		if (Vector3.Distance (transform.position, target.position) <= 3) {

			GetComponent<Animator> ().SetBool ("upbool", true);
			print ("ponch gya");
			PlayerBus.inst.busstopbool = false;

			// countbool is still set until hideit runs, so one hide is queued per arrival.
			if (!countbool) {
				countbool = true;
				Invoke ("hideit", 1f);
			}
		} else if (Vector3.Distance (transform.position, pti_target.position) > 1f && PlayerBus.inst.busstopbool == true && pti_bool == true) {
			GetComponent<Animator> ().SetBool ("walkbool", true);
			transform.position = Vector3.MoveTowards (transform.position, pti_target.position, step);
			transform.LookAt (pti_target.transform);
			GetComponent<Animator> ().SetBool ("wait", false);
			print ("chal here");

		} else if (Vector3.Distance (transform.position, target.position) > 3f && PlayerBus.inst.busstopbool == true && pti_bool == false) {
			GetComponent<Animator> ().SetBool ("walkbool", true);
			transform.position = Vector3.MoveTowards (transform.position, target.position, step);
			transform.LookAt (target.transform);
			GetComponent<Animator> ().SetBool ("wait", false);
			print ("chal chal");
		} else if (Vector3.Distance (transform.position, target.position) > 3f && PlayerBus.inst.busstopbool == false) {
			GetComponent<Animator> ().SetBool ("walkbool", false);
			GetComponent<Animator> ().SetBool ("wait", true);

		}
		// Checked after the branches, so the switch to "pt" takes effect on the next call.
		if (Vector3.Distance (transform.position, pti_target.position) <= 3) {
			pti_bool = false;
			print ("move next");
		}
	}

	/// <summary>
	/// Deactivating the object stops FixedUpdate, so no new arrival can queue another hide before
	/// the count below.
	/// </summary>
	void hideit ()
	{
		gameObject.SetActive (false);
		GetComponent<Animator> ().SetBool ("upbool", false);
		PlayerBus.inst.busstopbool = true;
		if (countbool) {
			countbool = false;
			
			gamePlay.inst.count++;
		}
		
		// levels is zero-based, so level 5 reads levels[4]; from level 5 on, the third passenger
		// hands control back to the driver instead of ending the level.
		if (mainmenu.currentlevel >= 5) {
			
			if (gamePlay.inst.count == 3) {
				gamePlay.inst.controls.SetActive (true);
				gamePlay.inst.timeObj.SetActive (true);
				gamePlay.inst.map_Offroad.SetActive (true);
				print ("in level 5 when one");
				gamePlay.inst.levels [mainmenu.currentlevel - 1].transform.GetChild (2).gameObject.SetActive (true);
				gamePlay.inst.levels [mainmenu.currentlevel - 1].transform.GetChild (3).gameObject.SetActive (true);
				gamePlay.inst.buses [mainmenu.currentBus].GetComponent<Rigidbody> ().isKinematic = false;
				PlayerBus.inst.frontCam.SetActive (false);
				PlayerBus.inst.busstopbool = false;
				print ("pickmore");
			} else if (gamePlay.inst.count == gamePlay.inst.No_of_Passenger_Per_Level [mainmenu.currentlevel -1]) {
				Invoke ("comp", 1f);
				print ("finish");
			}
		} else {
			
			if (gamePlay.inst.count == gamePlay.inst.No_of_Passenger_Per_Level [mainmenu.currentlevel - 1]) {
				gamePlay.inst.map_Offroad.SetActive (false);
				gamePlay.inst.controls.SetActive (false);
				Invoke ("comp", 1f);
			}
		}
	}
	/// <summary>
	/// Called through Invoke by its name, so renaming it breaks both delayed calls.
	/// </summary>
	void comp(){
		gamePlay.inst.CompeleteFunc ();
		print ("finish");
	}

}
