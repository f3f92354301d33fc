/*
 * Owns the grid of ground chunks. A Chunk's edge hit calls CreateNewChunk, which spawns a random
 * prefab in the neighbouring cell unless a tracked chunk already fills it. Update destroys chunks
 * left far above the player's current depth.
 */
using UnityEngine;
using System.Collections.Generic;

public class World : MonoBehaviour {

	public List<GameObject> LRHitPrefabs = new List<GameObject>();
	public List<GameObject> bottomHitPrefabs = new List<GameObject>();
	

	public List<Chunk> groundsInUse = new List<Chunk>();

	public int maxNumberOfTiles = 2;
	public int MaxDistanceToTravel = 50;
	public int ChunkSize = 40;
	public int numberOfTiles = 1;

	public int OffCenter;

	public Player playerRef;

	public void CreateNewChunk(SideHit side, Chunk c)
	{
		// Stops if groundsInUse already holds a chunk in the target cell; for example, a Right hit
		// from (2,-3) returns on finding (3,-3).
		for(int i = 0; i < groundsInUse.Count; i++)
		{
			if(side == SideHit.Right && c.XLocation + 1 == groundsInUse[i].XLocation && c.YLocation == groundsInUse[i].YLocation)
			{
				return;
			}else{
				if(side == SideHit.Left && c.XLocation - 1 == groundsInUse[i].XLocation && c.YLocation == groundsInUse[i].YLocation)
				{
					return;
				}else{
					if(side == SideHit.Bottom && c.XLocation == groundsInUse[i].XLocation && c.YLocation - 1 == groundsInUse[i].YLocation)
					{
						return;
					}
				}
			}
		}
		Vector3 newPos = new Vector3();
		switch(side)
		{
			//generates a new chunk if a chunk doesn't already exist adjacent to where the new one would be
			case SideHit.Bottom:
				GameObject g = Instantiate(bottomHitPrefabs[Random.Range(0,bottomHitPrefabs.Count)]) as GameObject;
				g.GetComponent<Chunk>().XLocation = c.XLocation;
				g.GetComponent<Chunk>().YLocation = c.YLocation - 1;
				// Bottom hits set the player's depth to the new row, which drives the cleanup in
				// Update.
				playerRef.CurrentDepth = c.YLocation - 1;
				// Cells map to world space by ChunkSize; with 40, cell (1,-2) sits at x=40, y=-80.
				newPos.y = ChunkSize*g.GetComponent<Chunk>().YLocation;
				newPos.x = ChunkSize*g.GetComponent<Chunk>().XLocation;
				g.transform.position = newPos;
				g.transform.parent = gameObject.transform;
				groundsInUse.Add(g.GetComponent<Chunk>());
				break;
			case SideHit.Left:
				GameObject g1 = Instantiate(LRHitPrefabs[Random.Range(0,LRHitPrefabs.Count)]) as GameObject;
				g1.GetComponent<Chunk>().XLocation = c.XLocation - 1;
				g1.GetComponent<Chunk>().YLocation = c.YLocation;
				// The new chunk lies left of c, so its right edge touching c is removed.
				g1.GetComponent<Chunk>().LeftAligned();
				newPos.y = ChunkSize*g1.GetComponent<Chunk>().YLocation;
				newPos.x = ChunkSize*g1.GetComponent<Chunk>().XLocation;
				g1.transform.position = newPos;
				g1.transform.parent = gameObject.transform;
				groundsInUse.Add(g1.GetComponent<Chunk>());
				break;
			case SideHit.Right:
				GameObject g2 = Instantiate(LRHitPrefabs[Random.Range(0,LRHitPrefabs.Count)]) as GameObject;
				g2.GetComponent<Chunk>().XLocation = c.XLocation + 1;
				g2.GetComponent<Chunk>().YLocation = c.YLocation;
				g2.GetComponent<Chunk>().RightAligned();
				newPos.y = ChunkSize*g2.GetComponent<Chunk>().YLocation;
				newPos.x = ChunkSize*g2.GetComponent<Chunk>().XLocation;
				g2.transform.position = newPos;
				g2.transform.parent = gameObject.transform;
				groundsInUse.Add(g2.GetComponent<Chunk>());
				break;
		}
	}

	void Update()
	{
		for(int i = 0; i < groundsInUse.Count; i++)
		{
			// Removes chunks more than two rows above the depth; at depth -5, rows -2 and higher
			// go.
			if(groundsInUse[i].YLocation - 2 > playerRef.CurrentDepth)
			{
				Destroy(groundsInUse[i].gameObject);
				groundsInUse.RemoveAt(i);
				// Stepping back keeps the element shifted into slot i from being skipped.
				i--;
			}
		}
	}
	public void EndWorld()
	{
		Destroy(gameObject);
	}
}
