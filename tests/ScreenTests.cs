/*
 * Drives the example's scene through its screens by pressing keys and running the engine for set
 * spans, then checks which screen clones exist, how far their sprites have faded, what sound lines
 * are printed and which children sit under Game and Camera. The tests find objects by name, so
 * names such as "SplashScreen(Clone)" must match what the scene creates.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The screens, run through the example's scene.
/// </summary>
public class ScreenTests : SceneTest
{
	/// <summary>
	/// The base constructor runs first, so the scene is fresh before the program's scene is built
	/// into it.
	/// </summary>
	public ScreenTests()
	{
		Program.BuildScene();
	}

	/// <summary>
	/// Gives the names of the object's direct children, in the order its transform enumerates them.
	/// </summary>
	static string[] Children(string name) => GameObject.Find(name).transform.Cast<Transform>().Select(t => t.name).ToArray();

	static float Alpha(string name) => GameObject.Find(name).GetComponent<tk2dSprite>().color.a;

	[Fact]
	public void KeysLeadFromSplashThroughMenuIntoARoundAndBack()
	{
		Assert.Equal("sound: TitleBg 0.6\n", Output(() => Engine.Run(1)));
		// Dropping the indented Doors line and joining the rest leaves one line of names to
		// compare.
		Assert.Equal("AudioManager GameManager Game Stars(Clone) Camera SplashScreen(Clone)", Program.Tree().Replace("\n  Doors", "").Trim().Replace('\n', ' '));

		Engine.Press("Space");
		// One step after Space the splash is gone, but the intro only shows after the next second.
		Engine.Step();
		Assert.Null(GameObject.Find("SplashScreen(Clone)"));
		Assert.Null(GameObject.Find("MenuScreen(Clone)"));
		Engine.Run(1);
		Assert.NotNull(GameObject.Find("IntroScreen(Clone)"));

		Engine.Press("Space");
		Engine.Step();
		Assert.Null(GameObject.Find("IntroScreen(Clone)"));
		Assert.NotNull(GameObject.Find("MenuScreen(Clone)"));

		Engine.Press("Cross_P1");
		// Leaving the menu stops the title music before the level music starts.
		Assert.Equal("sound: stop\nsound: Level1Bg 0.3\n", Output(() => Engine.Run(1.1f)));
		Assert.Null(GameObject.Find("MenuScreen(Clone)"));
		Assert.Equal(new[] { "Doors", "HUD(Clone)" }, Children("Camera"));
		Assert.Equal(new[] { "SpawnManager", "UObjectManager", "LevelManager", "Blue", "Yellow", "Green", "Pink", "Background" }, Children("Game"));
		Assert.Equal(new[] { "Level1" }, Children("LevelManager"));

		// One spawned object lets the test check that Escape clears objects as well as the round.
		GameObject.Find("SpawnManager").GetComponent<SpawnManager>().SpawnPrefab("Stick", new Vector2(0, 0));
		Engine.Press("Escape");
		Engine.Run(0.1f);
		Assert.Empty(Children("Game"));
		Assert.Equal(new[] { "Doors" }, Children("Camera"));
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<UObjectAbstract>());
		Assert.NotNull(GameObject.Find("MenuScreen(Clone)"));

		Engine.Press("Space");
		Engine.Run(1.1f);
		// A second round rebuilds all eight children listed for the first.
		Assert.Equal(8, Children("Game").Length);
	}

	[Fact]
	public void SplashFadesInStaysFadesOutAndTheMenuComesByItself()
	{
		Engine.Run(1);
		Assert.Equal(0, Alpha("SplashScreen(Clone)"));
		Engine.Run(2);
		Assert.Equal(1, Alpha("SplashScreen(Clone)"));
		Engine.Run(5);
		Assert.InRange(Alpha("SplashScreen(Clone)"), 0.1f, 0.9f);
		Engine.Run(1.5f);
		Assert.Null(GameObject.Find("SplashScreen(Clone)"));
		Assert.Null(GameObject.Find("MenuScreen(Clone)"));
		Engine.Run(2.5f);
		Assert.Equal(1, Alpha("IntroScreen(Clone)"));
		Engine.Run(6.6f);
		Assert.Null(GameObject.Find("IntroScreen(Clone)"));
		Assert.NotNull(GameObject.Find("MenuScreen(Clone)"));
	}

	[Fact]
	public void MenuLogosFadeInAndTheThirdKeepsPulsing()
	{
		// The first Space skips the splash and the second skips the intro, so the menu is showing.
		Engine.Step();
		Engine.Press("Space");
		Engine.Step();
		Engine.Press("Space");
		Engine.Run(3.02f);
		Assert.Equal(1, Alpha("Logo1"));
		Assert.Equal(1, Alpha("Logo2"));
		Assert.Equal(1, Alpha("Logo3"), 0.01f);
		Engine.Run(1.5f);
		Assert.Equal(0, Alpha("Logo3"), 0.01f);
		Engine.Run(1.5f);
		Assert.Equal(1, Alpha("Logo3"), 0.01f);
	}

	[Fact]
	public void DoorsCloseOverTheirSecondsTheRoundStartsBehindThemAndTheyOpen()
	{
		Engine.Step();
		Assert.Equal(0, Alpha("Doors"));
		TransitieScript.instance.CloseDoorsIntroGame(2);
		// Halfway through the two closing seconds the doors are about half shown, and the level
		// starts only once they are closed.
		Engine.Run(1);
		Assert.InRange(Alpha("Doors"), 0.4f, 0.6f);
		Assert.Null(GameObject.Find("LevelManager"));
		Engine.Run(1.1f);
		Assert.NotNull(GameObject.Find("LevelManager"));
		Assert.InRange(Alpha("Doors"), 0.9f, 1);
		Engine.Run(2);
		Assert.Equal(0, Alpha("Doors"));
	}
}
