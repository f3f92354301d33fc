// The start: does the part of Unity's editor and player. It builds scenes 0, 1 and 2 in code as the editor's scenes
// would hold them, reads one command a line (click LABEL, press KEY, hold KEY N, frames N, send OBJECT METHOD) and
// prints the screen after each: the GUI's labels, [buttons], and each object with a Renderer.
using System;
using System.Linq;
using UnityEngine;

public static class Program {

	static Program()
	{
		Engine.levels = new Action[] {
			() => new GameObject("Menu").AddComponent<MainMenuu>(),
			() => {
				new GameObject("Manager").AddComponent<Manager>().World = WorldPrefab();
				var title = new GameObject("Title");
				title.AddComponent<TitleScreen>();
				title.AddComponent<Renderer>();
			},
			() => new GameObject("Game Over").AddComponent<GmeOver>()
		};
	}

	public static void Main()
	{
		Application.LoadLevel(0);
		Run("frames 2");
		Console.WriteLine(Show());
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
		{
			Run(line);
			Console.WriteLine("\n> " + line + "\n" + Show());
		}
	}

	public static void Run(string line)
	{
		var words = line.Split(' ');
		switch (words[0])
		{
			case "click":
				GUI.click = string.Join(" ", words.Skip(1));
				Frames(1);
				GUI.click = null;
				break;
			case "press":
				Input.down.Add(Enum.Parse<KeyCode>(words[1]));
				Frames(1);
				Input.down.Clear();
				break;
			case "hold":
				Input.held.Add(Enum.Parse<KeyCode>(words[1]));
				Frames(int.Parse(words[2]));
				Input.held.Clear();
				break;
			case "frames":
				Frames(int.Parse(words[1]));
				break;
			case "send":
				GameObject.Find(words[1]).SendMessage(words[2]);
				Frames(1);
				break;
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	public static string Show()
	{
		var objects = Engine.All().Where(g => g.renderer != null);
		return string.Join("\n", GUI.shown.Concat(objects.Select(g => g.name + " " + g.transform.position + " " + g.renderer.material?.name)));
	}

	// The World prefab: the first chunk and the Player, whose camera is behind it.
	static GameObject WorldPrefab()
	{
		var world = Make("World", null, 0, 0);
		world.tag = "World";
		var w = world.AddComponent<World>();
		w.LRHitPrefabs.Add(ChunkPrefab());
		w.bottomHitPrefabs.Add(ChunkPrefab());
		var first = ChunkPrefab();
		first.transform.parent = world.transform;
		w.groundsInUse.Add(first.GetComponent<Chunk>());
		var player = Make("Player", world, 0, 0);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Renderer>();
		w.playerRef = player.AddComponent<Player>();
		w.playerRef.camera = Make("Camera", player, 0, 0);
		w.playerRef.camera.transform.position = new Vector3(0, 0, -10);
		Make("PlayerCollision", player, 0, 0, 1, 1).tag = "PlayerCollision";
		Engine.roots.Remove(world);
		return world;
	}

	static GameObject ChunkPrefab()
	{
		var chunk = Make("Chunk", null, 0, 0);
		chunk.AddComponent<Renderer>();
		var c = chunk.AddComponent<Chunk>();
		c.left = Edge(c, -20, 0, 1, 40);
		c.right = Edge(c, 20, 0, 1, 40);
		c.bottom = Edge(c, 0, -20, 40, 1);
		var obstacle = Make("Obstacle", chunk, 0, -10, 4, 4);
		obstacle.AddComponent<Renderer>();
		obstacle.AddComponent<Obsticle>();
		obstacle.AddComponent<Colorize>();
		obstacle.AddComponent<Prune>();
		obstacle.AddComponent<Slide>();
		Engine.roots.Remove(chunk);
		return chunk;
	}

	static Side Edge(Chunk owner, float x, float y, float width, float height)
	{
		var side = Make("Side", owner.gameObject, x, y, width, height).AddComponent<Side>();
		side.owner = owner;
		return side;
	}

	// An object at (x, y) under parent, with a box of width x height where width is given.
	static GameObject Make(string name, GameObject parent, float x, float y, float width = 0, float height = 0)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			g.transform.parent = parent.transform;
		if (width > 0)
			g.AddComponent<Collider>().size = new Vector3(width, height, 0);
		return g;
	}
}
