/*
 * Exposes an UpdateScore(int) method whose empty body ignores the amount.
 */
using UnityEngine;

public class Overlay : MonoBehaviour {

	public void UpdateScore(int newAmount)
	{
	}
}
