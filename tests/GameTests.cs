/*
 * Drives the game as the console host does, through Program.Run commands and the text from
 * Program.Show, and checks the menus, the title's start, steering, scoring, pausing, chunk edges
 * and obstacles. Each test starts its scene with Load or NewGame rather than building objects
 * itself, since the engine's scene, Time.timeScale, Engine.quit and Player.score are static and
 * carry over between tests.
 */
using UnityEngine;
using Xunit;

// One class: the engine's state is static, so these tests must not run in parallel.
public class GameTests {

	static string Load(int level)
	{
		// Quitting and pausing both outlive a level load, so they are reset here; LoadLevel only
		// takes effect at the end of a frame, so the first frame builds the scene and the second
		// wakes, starts and draws it.
		Engine.quit = false;
		Time.timeScale = 1;
		Application.LoadLevel(level);
		Program.Run("frames 2");
		return Program.Show();
	}

	[Fact]
	public void MainMenuStartsTheGameOrQuits()
	{
		Assert.Contains("[PLAY GAME]\n[EXIT]", Load(0));
		Program.Run("click PLAY GAME");
		Assert.NotNull(GameObject.Find("Manager"));
		Assert.NotNull(GameObject.Find("Title"));
		// The click has already loaded scene 1, so the menu is loaded again before testing EXIT.
		Load(0);
		Program.Run("click EXIT");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TitleStartBuildsTheWorldWithANewScore()
	{
		Load(1);
		Player.score = 500;
		Program.Run("send Title ClickedStart");
		Assert.Null(GameObject.Find("Title"));
		Program.Run("frames 6");
		Assert.Equal(GameObject.Find("Player"), GameObject.Find("World").GetComponent<World>().playerRef.gameObject);
		Assert.Equal(0, Player.score);
	}

	static Player NewGame()
	{
		Load(1);
		Program.Run("send Title ClickedStart");
		Program.Run("frames 10");
		return GameObject.Find("Player").GetComponent<Player>();
	}

	[Fact]
	public void DSteersRightAndASteersLeft()
	{
		var p = NewGame();
		Program.Run("hold D 5");
		Assert.True(p.CurrentX > 0);
		Assert.InRange(p.transform.rotation.eulerAngles.y, 0.1f, p.CameraTilt);
		p = NewGame();
		Program.Run("hold A 5");
		Assert.True(p.CurrentX < 0);
	}

	[Fact]
	public void FallingScoresEveryTick()
	{
		var p = NewGame();
		int score = Player.score;
		float tick = p.tick, y = p.CurrentDistance;
		p.timer = 0;
		// 62 frames at the stub's fixed 1/60 step come to just over one second of game time.
		Program.Run("frames 62");
		Assert.Equal(score + 100, Player.score);
		Assert.Equal(tick - 0.001f, p.tick, 5);
		Assert.True(p.CurrentDistance < y);
		Assert.Contains("SCORE: " + Player.score, Program.Show());
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		var p = NewGame();
		Program.Run("press Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("PAUSED", Program.Show());
		float x = p.CurrentX, y = p.CurrentDistance;
		int score = Player.score;
		// With timeScale at 0 the stub's deltaTime is 0, so holding a key for 100 frames must
		// leave position and score unchanged.
		Program.Run("hold D 100");
		Assert.Equal((x, y, score), (p.CurrentX, p.CurrentDistance, Player.score));
		Program.Run("press Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("PAUSED", Program.Show());
		Program.Run("frames 1");
		Assert.Equal(x, p.CurrentX, 3);
	}

	static void MoveTo(Player p, float x, float y)
	{
		p.transform.position = new Vector3(x, y, 0);
		Program.Run("frames 3");
	}

	[Fact]
	public void EdgesMakeEachNeighbourOnce()
	{
		var p = NewGame();
		var chunks = GameObject.Find("World").GetComponent<World>().groundsInUse;
		MoveTo(p, 0, -20);
		// The first chunk's bottom edge sits 20 below its centre, so the player at y -20 meets it,
		// and the asserted neighbour lies one 40-unit chunk lower.
		Assert.Equal((0, -1, -1, -40f), (chunks[1].XLocation, chunks[1].YLocation, p.CurrentDepth, chunks[1].transform.position.y));
		MoveTo(p, 0, -30);
		MoveTo(p, 0, -20);
		Assert.Equal(2, chunks.Count);
		MoveTo(p, -20, 0);
		var left = chunks[2];
		Assert.Equal((-1, 0), (left.XLocation, left.YLocation));
		Assert.DoesNotContain(left.right.gameObject, Engine.All());
		MoveTo(p, 0, -60);
		MoveTo(p, 0, -100);
		Assert.Equal(-3, p.CurrentDepth);
		Assert.DoesNotContain(chunks, c => c.YLocation == 0);
		Assert.DoesNotContain(left.gameObject, Engine.All());
		Assert.Null(GameObject.Find("Chunk"));
	}

	// Prune takes one obstacle in five: new games until the first chunk keeps its obstacle.
	static GameObject Obstacle()
	{
		do NewGame(); while (GameObject.Find("Obstacle") == null);
		return GameObject.Find("Obstacle");
	}

	[Fact]
	public void ObstaclesStartColouredAndShifted()
	{
		var o = Obstacle();
		Assert.Contains(o.renderer.material.name, new[] { "Red", "Blue", "Green" });
		Assert.InRange(o.transform.position.x, -5, 4);
		Assert.InRange(o.transform.position.y, -15, -6);
		Assert.Null(o.GetComponent<Colorize>());
		Assert.Null(o.GetComponent<Prune>());
		Assert.Null(o.GetComponent<Slide>());
	}

	[Fact]
	public void ObstacleEndsTheGame()
	{
		var o = Obstacle();
		var p = GameObject.Find("Player").GetComponent<Player>();
		MoveTo(p, o.transform.position.x, o.transform.position.y);
		Assert.True(p.isDead);
		Assert.Contains("Game Over\n\nScore: " + Player.score, Program.Show());
		Program.Run("click Main Menu");
		Program.Run("frames 1");
		Assert.Contains("[PLAY GAME]", Program.Show());
		Load(2);
		Program.Run("click Exit");
		Assert.True(Engine.quit);
	}
}
