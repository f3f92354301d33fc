/*
 * Ground tile at integer grid cell (XLocation, YLocation) with left, right and bottom edge
 * triggers. DetermineSide asks the World, found by tag, to build a neighbour beyond every edge
 * whose WasHit is set.
 */
using UnityEngine;

public enum SideHit {
	Left,
	Right,
	Bottom,
	None	
}

public class Chunk : MonoBehaviour {

	public World w;
	public Side left, right, bottom;
	public int XLocation, YLocation;
	public SideHit sideHit = SideHit.None;

	void Awake()
	{
		w = GameObject.FindGameObjectWithTag("World").GetComponent<World>();
	}
	void Update () {
	
	}

	public void DetermineSide()
	{
		if(left != null && left.WasHit){
			sideHit = SideHit.Left;
			w.CreateNewChunk(sideHit, this);
		}
		if(right != null && right.WasHit){
			sideHit = SideHit.Right;
			w.CreateNewChunk(sideHit, this);
		}
		if(bottom != null && bottom.WasHit){
			sideHit = SideHit.Bottom;
			w.CreateNewChunk(sideHit, this);
		}
	}
	/// <summary>
	/// Removes the edge that touches the chunk this one was spawned next to.
	/// </summary>
	public void LeftAligned()
	{
		Destroy(right.gameObject);
	}
	public void RightAligned()
	{
		Destroy(left.gameObject);
	}

}
