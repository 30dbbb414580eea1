/*
 * Moves the Rigidbody through the target points in order, and loops back to the first after the
 * last.
 */
using UnityEngine;

public class enemy : MonoBehaviour
{
	 public Transform[] target;
    public float speed;
    private int current;

	 void FixedUpdate()
    {
        if(transform.position != target[current].position)
        {
            Vector3 pos = Vector3.MoveTowards(transform.position, target[current].position, speed * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(pos);
        }
        else
        {
            // The modulo wraps the index: with 3 targets, index 2 becomes 0.
            current = (current + 1) % target.Length;
        }
    } 
}
