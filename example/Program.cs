// Plays the engine's part: builds in code the scene that the editor would hold, from blank
// placeholders for art and sound, then runs frames as standard input asks and prints what is live.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static readonly string[] colours = { "Blue", "Yellow", "Green", "Pink" };

	/// <summary>
	/// The scene as loaded; the GameManager's Awake runs on the first frame, its fields set.
	/// </summary>
	public static GameManager BuildScene()
	{
		Audio();
		GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
		game.gameRef = new GameObject("Game");
		game.Stars = Engine.Prefab("Stars");

		game.tk2dCameraObject = Engine.Prefab("Camera");
		game.tk2dCameraObject.tag = "MainCamera";
		game.tk2dCameraObject.AddComponent<Camera>();
		game.tk2dCameraObject.AddComponent<TransitieScript>().doors = Child(game.tk2dCameraObject, "Doors").AddComponent<tk2dSprite>();

		game.SplashScreen = Engine.Prefab("SplashScreen");
		game.SplashScreen.AddComponent<IntroScreenScript>().screen1 = game.SplashScreen.AddComponent<tk2dSprite>();
		game.IntroScreen = Engine.Prefab("IntroScreen");
		game.IntroScreen.AddComponent<IntroScreenScript>().screen1 = game.IntroScreen.AddComponent<tk2dSprite>();

		game.MenuScreen = Engine.Prefab("MenuScreen");
		MenuScreenScript menu = game.MenuScreen.AddComponent<MenuScreenScript>();
		menu.logo1 = Child(game.MenuScreen, "Logo1").AddComponent<tk2dSprite>();
		menu.logo2 = Child(game.MenuScreen, "Logo2").AddComponent<tk2dSprite>();
		menu.logo3 = Child(game.MenuScreen, "Logo3").AddComponent<tk2dSprite>();

		game.HUD = Engine.Prefab("HUD");
		game.HUD.AddComponent<ScoreManager>().scoreFields = colours.Select(c => Child(game.HUD, c + "Score").AddComponent<tk2dTextMesh>()).ToArray();

		game.SpawnManager = Spawner();
		game.UObjectManager = Engine.Prefab("UObjectManager");
		game.UObjectManager.AddComponent<UObjectManager>();

		GameObject level = Engine.Prefab("Level1");
		Child(level, "SpawnPoint").tag = "SpawnPoint";
		game.LevelManager = Engine.Prefab("LevelManager");
		game.LevelManager.AddComponent<LevelManager>().Levels = new[] { level };

		game.Players = colours.Select((colour, i) => Player(colour, i + 1)).ToArray();
		game.background = Engine.Prefab("Background");
		return game;
	}

	/// <summary>
	/// The AudioManager in the scene, each clip a blank named after its field.
	/// </summary>
	public static AudioManager Audio()
	{
		GameObject audio = new GameObject("AudioManager");
		AudioManager manager = audio.AddComponent<AudioManager>();
		manager.sfxSource = audio.AddComponent<AudioSource>();
		foreach (FieldInfo clip in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			clip.SetValue(manager, new AudioClip { name = clip.Name });
		return manager;
	}

	/// <summary>
	/// The SpawnManager prefab: Stick and Stone fuse into an Axe.
	/// </summary>
	public static GameObject Spawner()
	{
		SpawnManager spawner = Engine.Prefab("SpawnManager").AddComponent<SpawnManager>();
		UObject stick = Thing("Stick"), stone = Thing("Stone");
		stick.partners = new UObjectAbstract[] { stone };
		stone.partners = new UObjectAbstract[] { stick };
		spawner.uobjectPrefabs.AddRange(new[] { stick.gameObject, stone.gameObject, Thing("Axe").gameObject });
		spawner.comboList.Add("Axe,Stick,Stone,1");
		return spawner.gameObject;
	}

	public static UObject Thing(string name)
	{
		GameObject thing = Engine.Prefab(name);
		thing.AddComponent<Collider>();
		thing.AddComponent<Rigidbody>();
		return thing.AddComponent<UObject>();
	}

	/// <summary>
	/// A player prefab: the first plays on the keyboard, the others on PlayStation pads.
	/// </summary>
	public static GameObject Player(string colour, int number)
	{
		GameObject player = Engine.Prefab(colour);
		player.transform.position = new Vector3(number * 2 - 5, 0, 0);
		player.AddComponent<PlayerController>();
		player.AddComponent<Rigidbody>();
		InputController input = player.AddComponent<InputController>();
		input.PlayerNum = number;
		input.IsKeyboardInput = number == 1;
		input.IsPlayStationInput = number > 1;
		GameObject trigger = Child(player, "DashTrigger");
		trigger.AddComponent<DashTriggerScript>();
		trigger.AddComponent<Collider>();
		return player;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.position = parent.transform.position;
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// The live objects as a tree of names: the stand-in for what the screen shows.
	/// </summary>
	public static string Tree()
	{
		return string.Concat(GameObject.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => Tree(t, "")));
	}

	static string Tree(Transform t, string indent)
	{
		return indent + t.name + "\n" + string.Concat(t.Cast<Transform>().Select(c => Tree(c, indent + "  ")));
	}

	/// <summary>
	/// Each line presses a key or button for one frame, or "wait S" runs S seconds of frames.
	/// </summary>
	static void Main()
	{
		BuildScene();
		Engine.Step();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "wait")
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else
			{
				Engine.Press(words[0]);
				Engine.Step();
			}
			Console.WriteLine(Tree());
		}
	}
}
