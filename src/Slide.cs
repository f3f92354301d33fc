/*
 * Shifts its object once by a random integer offset from -5 to 4 on x and y, then removes itself.
 */
using UnityEngine;

public class Slide : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector3 currentPosition = transform.position;
		currentPosition.x += Random.Range(-5, 5);
		currentPosition.y += Random.Range(-5, 5);
		transform.position = currentPosition;
		Destroy(this);
	}
}
