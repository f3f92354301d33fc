/*
 * When the player's collision child enters this trigger, the parent Player is marked dead and
 * scene index 2 is loaded. The isDead check keeps a second contact from acting again.
 */
using UnityEngine;
using System.Collections;

public class Obsticle : MonoBehaviour {

	void OnTriggerEnter(Collider c)
	{
		if(c.tag == "PlayerCollision" && !c.gameObject.transform.parent.gameObject.GetComponent<Player>().isDead)
		{
			c.gameObject.transform.parent.gameObject.GetComponent<Player>().isDead = true;
			 Application.LoadLevel(2);

		}
	}

	IEnumerator EndGame()
	{
		yield return new WaitForEndOfFrame();
		
		GameObject.Find("World").GetComponent<World>().EndWorld();
		GameObject.Find("Manager").SendMessage("RemakeGame");
	}
}
