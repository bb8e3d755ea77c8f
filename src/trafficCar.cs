/*
 * A traffic car loops through the cubepositions waypoints, moving toward the current one each
 * frame. While the object tagged "bus" is within 10 units it stops and disables its wheel
 * animators. It moves on to the next waypoint within 2 units, wrapping to the first after the
 * last.
 */
using UnityEngine;

public class trafficCar : MonoBehaviour
{
	
	public Transform[] cubepositions;
	public GameObject[] wheels;
	RaycastHit vision;
	
	public Transform nextcube;
	public Transform bus;
	
	
	public float speed;
	public float rayLenght;
	
	bool ishitting;
	int i;

	void Start ()
	{
		i = 0;
		// cubepositions needs at least one entry, or this index is out of range.
		nextcube = cubepositions[i];
		bus = GameObject.FindGameObjectWithTag("bus").transform;
		ishitting = false;
	}

	void Update ()
	{

		// Only drawn in the editor, lasting 0.5 s.
		Debug.DrawRay (transform.position, transform.forward * rayLenght, Color.red, 0.5f);
		checkStats();

	}
	void checkStats(){
		if (Vector3.Distance (transform.position, bus.position) < 10) {
			foreach (GameObject wheel in wheels) {
				wheel.GetComponent<Animator> ().enabled = false;
			}
			ishitting = true;
			print ("bus arrive....");
		} else {
			foreach (GameObject wheel in wheels) {
				wheel.GetComponent<Animator> ().enabled = true;
			}
			ishitting = false;
			MoveOn ();
		}
	}

	void MoveOn(){
		float step = speed * Time.deltaTime;
		if (!ishitting) { 
			if (Vector3.Distance (transform.position, nextcube.position) < 2f) {
				
				// With 4 waypoints, reaching index 3 wraps back to 0.
				if (i >= cubepositions.Length - 1) {
					
					i = 0;
				} else if (i <= cubepositions.Length) {
					i++;
				}
				nextcube = cubepositions [i];
				
			}
			transform.position = Vector3.MoveTowards (transform.position, nextcube.position, step);
		}
		transform.LookAt (nextcube);
	}

}
