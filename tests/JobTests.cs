using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
	[Fact]
	public void EachClipPlaysAtItsFactorAndMusicStopsTheSourceFirst()
	{
		AudioManager audio = Program.Audio();
		string played = Output(() =>
		{
			audio.playSound(AudioFile.Dash);
			audio.playSound(AudioFile.Throw);
			audio.playSound(AudioFile.Title);
			audio.playSound(AudioFile.Score);
		});
		Assert.Equal("sound: DashSfx 0.3\nsound: ThrowSfx 1\nsound: TitleBg 0.6\nsound: stop\nsound: ScoreBg 0.4\n", played);
	}

	[Fact]
	public void UnassignedClipsAndMutedSoundPlayNothing()
	{
		AudioManager audio = Program.Audio();
		audio.Level2Bg = null;
		string played = Output(() =>
		{
			audio.playSound(AudioFile.Level2);
			audio.isSfxEnabled = false;
			audio.playSound(AudioFile.Dash);
		});
		Assert.Equal("", played);
	}
}

public class InputTests : SceneTest
{
	[Fact]
	public void KeyboardReadsWasdWithAOverDAndSOverW()
	{
		InputController input = Add<InputController>();
		input.IsKeyboardInput = true;
		foreach (string key in new[] { "A", "D", "S", "W" })
			Engine.Press(key);
		Assert.Equal(-1, input.GetHorizontalInput());
		Assert.Equal(-1, input.GetVerticalInput());
		Assert.False(input.GetDashInput());
		Engine.Step();
		foreach (string key in new[] { "D", "W", "Space", "P" })
			Engine.Press(key);
		Assert.Equal(1, input.GetHorizontalInput());
		Assert.Equal(1, input.GetVerticalInput());
		Assert.True(input.GetDashInput());
		Assert.True(input.GetActionInput());
	}

	[Fact]
	public void PlayStationReadsItsOwnPlayersPadAndXboxReadsNothing()
	{
		InputController input = Add<InputController>();
		input.IsPlayStationInput = true;
		input.PlayerNum = 2;
		Engine.SetAxis("Horizontal_P2", 0.5f);
		Engine.SetAxis("Vertical_P1", 1);
		Engine.Press("Cross_P2");
		Engine.Press("Circle_P1");
		Assert.Equal(0.5f, input.GetHorizontalInput());
		Assert.Equal(0, input.GetVerticalInput());
		Assert.True(input.GetDashInput());
		Assert.False(input.GetActionInput());
		input.IsPlayStationInput = false;
		input.IsXboxInput = true;
		Assert.Equal(0, input.GetHorizontalInput());
		Assert.False(input.GetDashInput());
	}

	[Fact]
	public void TwoDevicesOrAPlayerOutsideOneToFourLogAnError()
	{
		InputController both = Add<InputController>();
		both.IsKeyboardInput = both.IsPlayStationInput = true;
		both.PlayerNum = 1;
		Add<InputController>().PlayerNum = 5;
		string log = Output(Engine.Step);
		Assert.Contains("error: Multiple input types", log);
		Assert.Contains("error: Playernum", log);
		Assert.Equal(2, log.Split('\n').Length - 1);
	}
}

public class ScoreTests : SceneTest
{
	[Fact]
	public void ScoresCountByColourAndRefreshTheHud()
	{
		ScoreManager scores = Add<ScoreManager>();
		scores.scoreFields = Enumerable.Range(0, 4).Select(i => Add<tk2dTextMesh>()).ToArray();
		scores.AddScore("Green");
		scores.RemoveScore("Blue");
		Assert.Equal(new[] { "0", "1", "4", "1" }, scores.scoreFields.Select(f => f.text));
		scores.PickedUpWinning("Pink");
		Assert.Equal("1", scores.scoreFields[3].text);
		Assert.Equal(11, scores.WhichScore());
		Assert.Equal("Pink", scores.WhoHasWon());
	}

	[Fact]
	public void TiesGoToTheEarlierColourAndUnknownNamesScoreNothing()
	{
		ScoreManager scores = Add<ScoreManager>();
		scores.scoreFields = new tk2dTextMesh[0];
		scores.AddScore("Pink");
		scores.AddScore("Yellow");
		scores.AddScore("Red");
		scores.PickedUpWinning("Red");
		scores.RemoveScore("Red");
		Assert.Equal(4, scores.WhichScore());
		Assert.Equal("Yellow", scores.WhoHasWon());
	}
}

public class SpriteTweenTests : SceneTest
{
	[Fact]
	public void AlphaTweenFadesTheObjectsSpriteFromItsOwnAlpha()
	{
		tk2dSprite sprite = Add<tk2dSprite>();
		sprite.color = new Color(1, 1, 1, 0.5f);
		LTDescr tween = LeanTween.alpha(sprite.gameObject, 0, 1).setSprite();
		Assert.Equal(TweenAction.CALLBACK, tween.type);
		Engine.Run(0.5f);
		Assert.Equal(0.25f, sprite.color.a, 0.01f);
		Engine.Run(0.6f);
		Assert.Equal(0, sprite.color.a);
	}

	[Fact]
	public void ScaleTweenSetsTheSpritesScale()
	{
		tk2dSprite sprite = Add<tk2dSprite>();
		LTDescr tween = LeanTween.alpha(sprite.gameObject, 3, 0.1f);
		tween.type = TweenAction.SCALE_Y;
		tween.setSprite(sprite);
		Engine.Run(0.2f);
		Assert.Equal(new Vector3(1, 3, 1), sprite.scale);
	}

	[Fact]
	public void NoSpriteNoObjectOrAnotherActionThrows()
	{
		GameObject bare = new GameObject("Bare");
		Assert.Throws<UnityException>(() => LeanTween.alpha(bare, 1, 1).setSprite());
		Assert.Throws<UnityException>(() => LeanTween.alpha(bare, 1, 1).setSprite(null));
		Assert.Throws<UnityException>(() => new LTDescr().setSprite());
		LTDescr callback = LeanTween.alpha(bare, 1, 1);
		callback.type = TweenAction.CALLBACK;
		Assert.Throws<UnityException>(() => callback.setSprite(Add<tk2dSprite>()));
	}
}

public class LevelTests : SceneTest
{
	[Fact]
	public void LevelManagerPutsItsLevelUnderItselfAndPlaysItsMusic()
	{
		Program.Audio();
		GameObject level = Engine.Prefab("Level3");
		LevelManager levels = Add<LevelManager>();
		levels.Levels = new[] { level, level, level };
		levels.levelCounter = 2;
		LevelManager empty = Add<LevelManager>();
		empty.Levels = new GameObject[0];
		Assert.Equal("sound: stop\nsound: Level3Bg 0.4\n", Output(Engine.Step));
		Assert.Equal("Level3", levels.transform.Cast<Transform>().Single().name);
		Assert.Empty(empty.transform);
	}
}

public class DashTests : SceneTest
{
	GameObject blue, yellow;

	public DashTests()
	{
		blue = Spawn(Program.Player("Blue", 1));
		yellow = Spawn(Program.Player("Yellow", 2));
		Engine.Step();
	}

	static GameObject Trigger(GameObject player) => player.transform.Cast<Transform>().Single().gameObject;

	[Fact]
	public void DashTriggersKnockTheOtherPlayerAway()
	{
		Trigger(blue).SendMessage("OnTriggerEnter", Trigger(yellow).GetComponent<Collider>());
		Assert.Equal(new Vector3(400, 0, 0), yellow.GetComponent<Rigidbody>().velocity);
		Assert.Equal(Vector3.zero, blue.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void UnhittablePlayersAndOtherCollidersPushNobody()
	{
		blue.GetComponent<PlayerController>().triggerHittable = false;
		Trigger(blue).SendMessage("OnTriggerEnter", Trigger(yellow).GetComponent<Collider>());
		Trigger(yellow).SendMessage("OnTriggerEnter", Add<Collider>("Wall"));
		Assert.Equal(Vector3.zero, yellow.GetComponent<Rigidbody>().velocity);
		Assert.Equal(Vector3.zero, blue.GetComponent<Rigidbody>().velocity);
	}
}

public class FusionTests : SceneTest
{
	SpawnManager spawner;
	UObjectManager manager;

	public FusionTests()
	{
		Program.Audio();
		Add<ScoreManager>().scoreFields = new tk2dTextMesh[0];
		new GameObject("SpawnPoint").tag = "SpawnPoint";
		spawner = Spawn(Program.Spawner()).GetComponent<SpawnManager>();
		manager = Add<UObjectManager>("UObjectManager");
		Engine.Step();
	}

	static string Hit(UObjectAbstract a, UObjectAbstract b)
	{
		return Output(() =>
		{
			a.gameObject.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
			b.gameObject.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
			Engine.Step();
		});
	}

	UObjectAbstract[] Things(params string[] names)
	{
		foreach (string name in names)
			spawner.SpawnPrefab(name, new Vector2(names.Length, 1));
		Engine.Step();
		return UnityEngine.Object.FindObjectsOfType<UObjectAbstract>();
	}

	[Fact]
	public void PartnersFuseIntoTheirComboAndTheLastToucherScores()
	{
		UObjectAbstract[] things = Things("Stick", "Stone", "Stick");
		Assert.Equal(new[] { 0, 1, 2 }, things.Select(t => t.ID));
		things[1].lastTouched = "Green";
		Assert.Equal("sound: ObjectFuseSfx 0.1\n", Hit(things[0], things[1]));
		UObjectAbstract[] left = UnityEngine.Object.FindObjectsOfType<UObjectAbstract>();
		Assert.Equal(new[] { "Stick", "Axe" }, left.Select(t => t.name));
		Assert.Equal(things[0].transform.position, left[1].transform.position);
		Assert.Equal("Green", ScoreManager.instance.WhoHasWon());
	}

	[Fact]
	public void ObjectsThatAreNotPartnersFailToFuse()
	{
		UObjectAbstract[] things = Things("Stick", "Stick");
		Assert.Equal("sound: ObjectFuseFailSfx 0.1\n", Hit(things[0], things[1]));
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<UObjectAbstract>().Length);
	}

	[Fact]
	public void CombosMatchEitherOrderAndSpawnUnderTheSpawnPoint()
	{
		Transform spawnPoint = GameObject.FindGameObjectWithTag("SpawnPoint").transform;
		string played = Output(() => spawner.spawnComboObject("Stone", "Stick", new Vector2(2, 3)));
		Assert.Equal("sound: ObjectFuseSfx 0.1\n", played);
		GameObject axe = GameObject.Find("Axe");
		Assert.Equal(spawnPoint, axe.transform.parent);
		Assert.Equal(new Vector3(2, 3, 0), axe.transform.position);
		Vector3 push = axe.GetComponent<Rigidbody>().velocity;
		Assert.InRange(push.x, -0.5f, 0.5f);
		Assert.InRange(push.y, -0.5f, 0.5f);

		spawner.comboList.Add("Stick,Stone,Stone,2");
		Assert.Equal("", Output(() => spawner.spawnComboObject("Stone", "Stone", new Vector2(0, 0))));
		Rigidbody[] sticks = spawnPoint.Cast<Transform>().Where(t => t.name == "Stick").Select(t => t.GetComponent<Rigidbody>()).ToArray();
		Assert.Equal(2, sticks.Length);
		Assert.Equal(sticks[0].velocity * -1, sticks[1].velocity);
	}

	[Fact]
	public void BrokenObjectsSpawnTheirStaticPrefab()
	{
		spawner.sobjectPrefabs.Add(Engine.Prefab("AxeBroken"));
		manager.breakMe("Axe", new Vector3(1, 2, 0));
		GameObject broken = GameObject.Find("AxeBroken");
		Assert.Equal(new Vector3(1, 2, 0), broken.transform.position);
		Assert.Equal("SpawnPoint", broken.transform.parent.name);
	}
}
