/*
 * Edge trigger: player contact sets WasHit and makes the owning Chunk check its sides.
 */
using UnityEngine;

public class Side : MonoBehaviour {

	public Chunk owner;
	public bool WasHit;

	void OnTriggerEnter(Collider c)
	{
		if(c.tag == "PlayerCollision")
		{
			WasHit = true;
			owner.DetermineSide();
		}

	}
}
