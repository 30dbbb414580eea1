/*
 * Moves the object each physics step toward the current point in path, then advances to the next
 * point and wraps to the first after the last.
 */
using UnityEngine;

public class Balloon : MonoBehaviour {
	public Transform[] path;
	public int currentPoint = 0;
	public float speed = 2;
	public float reachDist = 1.0f;
	
	// Use this for initialization
	void Start () {
		
		}
	
	// Update is called once per frame
	void FixedUpdate () {
		// The distance is measured before this step's move, so the switch to the next point is
		// judged on the old position.
		float dist = Vector3.Distance(path [currentPoint].position, transform.position);
		transform.position = Vector3.MoveTowards (transform.position, path [currentPoint].position, Time.deltaTime * speed);


		// For example, with reachDist 1 and speed 2, the point advances on the step after the
		// object comes within 1 unit of it.
		if (dist <= reachDist) {
			currentPoint++;
		}

		if (currentPoint >= path.Length) {
			currentPoint = 0;
		}
	}
}
