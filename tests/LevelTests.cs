using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	/// <summary>
	/// Fills every field the cleared screen's controller uses, then loads the screen and runs one
	/// frame, so the saving, texts and sound the tests check have happened when this returns. The
	/// overlay gets a Renderer so its clone's fade can be read from the material colour.
	/// </summary>
	LevelClearedController Cleared()
	{
		GameObject overlay = Host.Prefab("Overlay");
		overlay.AddComponent<Renderer>();
		GameObject screen = Obj("LevelCleared");
		screen.AddComponent<AudioSource>();
		LevelClearedController cleared = screen.AddComponent<LevelClearedController>();
		cleared.StageNumText = Text("Stage");
		cleared.LevelNumText = Text("Level");
		cleared.TriesText = Text("Tries");
		cleared.ScoreText = Text("Points");
		cleared.TimeText = Text("Time");
		cleared.NextLevelBtn = Button("Next", -3f, -2f);
		cleared.ReplayBtn = Button("Replay", 0f, -2f);
		cleared.MenuBtn = Button("Menu", 3f, -2f);
		cleared.FacebookBtn = Button("Facebook", -3f, 2f);
		cleared.TwitterBtn = Button("Twitter", 0f, 2f);
		cleared.EmailBtn = Button("Email", 3f, 2f);
		cleared.LevelClearedSoundFX = new AudioClip { name = "cleared" };
		cleared.PauseScreenForgroundPrefab = overlay;
		Host.Load(screen);
		Host.Frame();
		return cleared;
	}

	[Fact]
	public void LevelClockCountsTheScoreDownAndStopsShowingItBelowZero()
	{
		// Starts at score 2 in stage 3, level 4. These three values are saved, and one frame later
		// the shown score is already 1.
		LevelManager level = Level(2, stage: 3, level: 4);
		Host.Frame();
		Assert.Equal("Score : 1", level.ScoreText.text);
		Assert.Equal("Trys : 0", level.TrysText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentStage"));
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("Score"));
		level.InCrementTrys();
		Assert.Equal("Trys : 1", level.TrysText.text);
		// Three seconds outlast a score of 1, so Score goes negative while the text stops at 0.
		Host.Run(3f);
		Assert.True(level.Score < 0);
		Assert.Equal("Score : 0", level.ScoreText.text);
	}

	[Fact]
	public void ClearedScreenSavesABestRunAndShowsIt()
	{
		// The score starts at 30, and one frame leaves a time of 29. The saved and shown points
		// are 29 times 100, under the Stage 1, Level 2 keys, with no tries.
		LevelManager level = Level(30);
		Host.Frame();
		Cleared();
		Assert.Equal(2900, PlayerPrefs.GetInt("Stage_1_Level_2_Score"));
		Assert.Equal(0, PlayerPrefs.GetInt("Stage_1_Level_2_Trys"));
		Assert.Equal("2900", GameObject.Find("Points").GetComponent<TextMesh>().text);
		Assert.Equal("29", GameObject.Find("Time").GetComponent<TextMesh>().text);
		Assert.Equal("1", GameObject.Find("Stage").GetComponent<TextMesh>().text);
		Assert.Equal("2", GameObject.Find("Level").GetComponent<TextMesh>().text);
		Assert.Equal("0", GameObject.Find("Tries").GetComponent<TextMesh>().text);
		Assert.Equal(2900, PlayerPrefs.GetInt("CurrentTabulatedScore"));
		Assert.Contains("LevelCleared plays cleared once", Log);
		Host.Run(0.3f);
		Assert.Equal(0.5f, GameObject.Find("Overlay(Clone)").renderer.material.color.a, 3);
		Assert.False(PauseBridge.TriggerPause);
	}

	[Fact]
	public void ClearedScreenKeepsABetterSavedRunAndTotalsTheStage()
	{
		// A saved 5000 with 4 tries beats this run's 2900, so both stay. The stage total of 5700
		// is Level 1's 700 plus Level 2's 5000. Muted sound effects keep the cleared clip silent.
		PlayerPrefs.SetInt("Stage_1_Level_1_Score", 700);
		PlayerPrefs.SetInt("Stage_1_Level_2_Score", 5000);
		PlayerPrefs.SetInt("Stage_1_Level_2_Trys", 4);
		SoundFxToggleBridge.BridgeSoundFXMuted = true;
		Level(30);
		Host.Frame();
		Cleared();
		Host.Run(0.1f);
		Assert.Equal(5000, PlayerPrefs.GetInt("Stage_1_Level_2_Score"));
		Assert.Equal(4, PlayerPrefs.GetInt("Stage_1_Level_2_Trys"));
		Assert.Equal(5700, PlayerPrefs.GetInt("Stage_1_Score"));
		Assert.DoesNotContain("plays cleared", Log);
	}

	[Theory]
	[InlineData("Next", 4, "")]
	[InlineData("Replay", 3, "")]
	[InlineData("Menu", 3, "MainScene")]
	public void ClearedScreenButtonsAnimateThenLoadTheirLevel(string button, int loaded, string loadedName)
	{
		// The scene is level 3 and NextLevel is 1, so Next loads 3 + 1 = 4. Replay reloads 3, and
		// Menu loads MainScene by name while the index stays 3. The level still exists right after
		// the tap and is gone within 0.2 seconds.
		LoadedLevel(3);
		LevelManager level = Level(30);
		level.NextLevel = 1;
		Host.Frame();
		Cleared();
		Tap(GameObject.Find(button));
		Assert.True(PauseBridge.TriggerPause);
		Assert.True(level);
		Host.Run(0.2f);
		Assert.False(level);
		Assert.Equal(loaded, Application.loadedLevel);
		Assert.Equal(loadedName, Application.loadedLevelName);
		Assert.Equal(button != "Next", RootGameManager.NextBgAudio);
		Assert.True(GameObject.FindWithTag("RootGameManagerTag"));
		Assert.False(PersistScoreTrys.Persist);
	}

	[Fact]
	public void ClearedScreenSocialButtonsOnlyAnimate()
	{
		Level(30);
		Host.Frame();
		Cleared();
		GameObject facebook = GameObject.Find("Facebook");
		// Press holds the button without a release. It should scale and tint to a red of about 15,
		// then return to scale one and red 1 after half a second, loading no level.
		Press(ScreenOf(facebook));
		Host.Frame();
		Assert.NotEqual(Vector3.one, facebook.transform.localScale);
		Assert.Equal(15f, facebook.renderer.material.color.r, 1);
		Host.Run(0.5f);
		Assert.Equal(Vector3.one, facebook.transform.localScale);
		Assert.Equal(1f, facebook.renderer.material.color.r, 3);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData("Replay", "")]
	[InlineData("Menu", "MainScene")]
	public void FailedScreenFreezesThePlayerThenLoadsBehindTheLoadingIcon(string button, string loadedName)
	{
		// A clock of 0 gives the time-expired reason. The screen freezes the player and shows the
		// overlay, and a tap shows the loading icon before the load.
		Level(0);
		GameObject player = Player();
		Host.Load(player);
		GameObject icon = Host.Prefab("LoadingIcon");
		GameObject screen = Obj("LevelFailed");
		screen.AddComponent<AudioSource>();
		LevelFailedController failed = screen.AddComponent<LevelFailedController>();
		failed.StageText = Text("Stage");
		failed.LevelText = Text("Level");
		failed.FailReasonText = Text("Reason");
		failed.ReplayBtn = Button("Replay", -2f, -2f);
		failed.MenuBtn = Button("Menu", 2f, -2f);
		failed.LoadingIconPrefab = icon;
		failed.PauseScreenForgroundPrefab = Host.Prefab("Overlay");
		Host.Load(screen);
		Host.Frame();
		Assert.Equal(" TIME HAS EXPIRED!", failed.FailReasonText.text);
		Assert.Equal("1", failed.StageText.text);
		Assert.Equal("2", failed.LevelText.text);
		Assert.True(player.rigidbody.isKinematic);
		Assert.True(GameObject.Find("Overlay(Clone)"));
		Tap(GameObject.Find(button));
		Assert.True(GameObject.Find("LoadingIcon(Clone)"));
		Host.Run(0.2f);
		Assert.False(failed);
		Assert.Equal(loadedName, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("KillPlayerCall", 2f, null)]
	[InlineData("LavaBurnPlayerCall", 1f, "BanzaiBurn")]
	[InlineData("FlattenPlayerCall", 1f, "BanzaiSquash")]
	[InlineData("SpikePopPlayerCall", 2f, "Balloon")]
	public void DeathsResetTheLevelCarryingScoreAndACountedTry(string death, float wait, string animation)
	{
		// Each death waits its own time before reloading level 5: 2 seconds for a kill or spike
		// pop, 1 for lava or flattening. At 0.1 seconds early the level still exists, and any
		// death animation has played.
		LoadedLevel(5);
		LevelManager level = Level(50);
		GameObject player = Player();
		Host.Load(player);
		Host.Run(1f);
		player.SendMessage(death);
		Host.Run(wait - 0.1f);
		Assert.True(level);
		if (animation != null) Assert.Contains("Sprite: Player plays " + animation, Log);
		Host.Run(0.2f);
		Assert.False(level);
		Assert.Equal(5, Application.loadedLevel);
		// Loaded again with 50, the level takes the carried values instead: one try, and a score
		// lowered by the second before the death, the wait and up to one more. With a wait of 2
		// that gives 45 to 47.
		LevelManager reloaded = Level(50);
		Host.Frame();
		Assert.Equal(1, reloaded.Trys);
		Assert.Equal("Trys : 1", reloaded.TrysText.text);
		Assert.InRange(reloaded.Score, 47 - (int)wait, 49 - (int)wait);
		Assert.False(PersistScoreTrys.Persist);
	}

	[Fact]
	public void BanzaiBlowupGrowsTheColliderAndShrinksItBack()
	{
		Level(50);
		GameObject player = Player();
		Host.Load(player);
		Host.Frame();
		// The collider radius should peak at 0.54 within ten frames and settle back at 0.29.
		player.GetComponent<PlayerController>().BanzaiBlowup();
		float largest = 0f;
		for (int i = 0; i < 10; i++)
		{
			Host.Frame();
			largest = System.Math.Max(largest, player.GetComponent<SphereCollider>().radius);
		}
		Assert.Equal(0.54f, largest, 3);
		Assert.Equal(0.29f, player.GetComponent<SphereCollider>().radius, 3);
		Assert.Contains("Sprite: Player plays Banzaiblowup", Log);
	}

	[Fact]
	public void KillZoneHidesThePlayerThenPutsItBackStill()
	{
		Level(50);
		// The player starts at x -2 and moves at 4 a second toward the zone at x 1, so it meets
		// the zone within the 0.7 seconds run. Two seconds later it is back at its start, visible,
		// solid and still.
		GameObject player = Player(-2f, 0f);
		GameObject zone = Obj("KillZone", 1f, 0f);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.AddComponent<KillZone>().PlayersObject = player;
		Host.Load(player, zone);
		player.rigidbody.velocity = new Vector3(4f, 0f, 0f);
		Host.Run(0.7f);
		Assert.False(player.renderer.enabled);
		Assert.True(player.collider.isTrigger);
		Host.Run(2f);
		Assert.Equal(new Vector3(-2f, 0f, 0f), player.transform.position);
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		Assert.True(player.renderer.enabled);
		Assert.False(player.collider.isTrigger);
	}
}
