using UnityEngine;
using Xunit;

// One class: the engine's state is static, so these tests must not run in parallel.
public class GameTests {

	static string Load(int level)
	{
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
}
