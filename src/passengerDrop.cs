/*
 * A dropped passenger walks to the "pti" point and then to droptarget, moving only while
 * PlayerBus.inst.passengerdropbool is true. Within 2 units of droptarget it deactivates itself and
 * schedules hideit one second later. hideit counts the drop once and completes the level when the
 * count passes 3. Below level 5 it always ends the level; from level 5 on, a count of 3 or more
 * restores driving. droptarget is not set in code and has to be assigned in the Inspector.
 */
using UnityEngine;

public class passengerDrop : MonoBehaviour
{
	public Transform droptarget;
	public Transform pti_target;
	
	public float speed;
	bool countdrop;
	bool pti_bool;
	
	void Start ()
	{
		pti_target = GameObject.FindGameObjectWithTag ("pti").transform;
		pti_bool = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float step = speed * Time.deltaTime;
		
		
		// Deactivating stops Update, so this branch schedules hideit only once.
		if (Vector3.Distance (transform.position, droptarget.position) < 2) {
			gameObject.SetActive (false);
			print ("ponch gya");
			countdrop = true;
			Invoke ("hideit", 1f);
		} else if (Vector3.Distance (transform.position, pti_target.position) >= 1f && PlayerBus.inst.passengerdropbool == true && pti_bool == true) {
			GetComponent<Animator> ().SetBool ("walkbool", true);
			transform.position = Vector3.MoveTowards (transform.position, pti_target.position, step);
			transform.LookAt (pti_target.transform);
		} else if (Vector3.Distance (transform.position, droptarget.position) > 2f && PlayerBus.inst.passengerdropbool == true && pti_bool == false) {
			
			GetComponent<Animator> ().SetBool ("walkbool", true);
			transform.position = Vector3.MoveTowards (transform.position, droptarget.position, step);
			transform.LookAt (droptarget.transform);
		}
		// Uses 1 unit here, against 3 in passenger, matching the >= 1 walk condition above so
		// walking stops where the switch happens.
		if (Vector3.Distance (transform.position, pti_target.position) <= 1) {
			pti_bool = false;
			print ("move next");
		}
		
	}
	
	void hideit ()
	{
		if (countdrop) {
			countdrop = false;
			gamePlay.inst.count++;

			// The fourth counted drop, count 4, completes the level at once.
			if(gamePlay.inst.count>3){
				gamePlay.inst.CompeleteFunc();
			}
		}
		
		if (mainmenu.currentlevel >= 5) {
			if (gamePlay.inst.count >= 3) {
				gamePlay.inst.controls.SetActive (true);
				gamePlay.inst.timeObj.SetActive (true);
				gamePlay.inst.map_Offroad.SetActive (true);
				gamePlay.inst.levels [mainmenu.currentlevel - 1].transform.GetChild (1).gameObject.SetActive (false);
				gamePlay.inst.levels [mainmenu.currentlevel - 1].transform.GetChild (2).gameObject.SetActive (false);
				gamePlay.inst.levels [mainmenu.currentlevel - 1].transform.GetChild (4).gameObject.SetActive (true);
				gamePlay.inst.buses [mainmenu.currentBus].GetComponent<Rigidbody> ().isKinematic = false;
				PlayerBus.inst.frontCam.SetActive (false);
				PlayerBus.inst.passengerdropbool = false;
				print ("dropmore");
			}
			
		} else {
				gamePlay.inst.map_Offroad.SetActive (false);
				gamePlay.inst.timeObj.SetActive(false);
				gamePlay.inst.CompeleteFunc ();
				print ("finish");
		}
		
	}
}
