/*
 * GoToGame starts a coroutine that waits 0.1 s, instantiates the World prefab at the origin named
 * "World", and zeroes both the instance and static scores.
 */
using UnityEngine;
using System.Collections;

public class Manager : MonoBehaviour {

	public int Score;
	public GameObject World;

	IEnumerator RemakeGame()
	{
		yield return new WaitForSeconds(0.1f);

			GameObject go = Instantiate(World, Vector3.zero, Quaternion.identity) as GameObject;
		go.name = "World";
		Score = 0;
		Player.score = 0;
	}
	void GoToGame()
	{
		StartCoroutine(RemakeGame());
	}
	public void UpdateScore(int amount)
	{
		Score += amount;
	}
}
