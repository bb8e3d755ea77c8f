/*
 * Slides the object from startMarker to endMarker at a constant speed, measured from when Start
 * ran.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	
	public Transform startMarker;
	public Transform endMarker;
	public float speed = 1.0F;
	private float startTime;
	private float journeyLength;
	void Start() {
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
	}
	void Update() {
		float distCovered = (Time.time - startTime) * speed;
		// With speed 1 and a 10-unit journey, after 4 s the fraction is 0.4; Lerp clamps it to 1,
		// so the object rests at endMarker.
		float fracJourney = distCovered / journeyLength;
		transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
	}
}
