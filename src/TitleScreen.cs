/*
 * Start handler: sends the Manager its GoToGame message, then immediately destroys this title
 * object.
 */
using UnityEngine;

public class TitleScreen : MonoBehaviour {

	public void ClickedStart()
	{
		GameObject.Find("Manager").SendMessage("GoToGame", gameObject);
		DestroyImmediate(gameObject);
	}
}
