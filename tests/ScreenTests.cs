/*
 * Checks menu and screen scripts that react to taps, device pause, device model, screen size and
 * the pointer. Each test sets device, prefs or input state, builds its objects and runs host
 * frames. It then reads positions, time scale, the loaded level, component state or the log.
 * Recorder lists, in arrival order, the mouse messages a GUI element receives.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScreenTests : Scene
{
	public class Recorder : MonoBehaviour
	{
		public List<string> Seen = new List<string>();
		void OnMouseOver() { Seen.Add("Over"); }
		void OnMouseDown() { Seen.Add("Down"); }
		void OnMouseUp() { Seen.Add("Up"); }
		void OnMouseExit() { Seen.Add("Exit"); }
	}

	/// <summary>
	/// Builds a pause button at (6, 4) whose menu is spawned from the PauseMenu prefab, then runs
	/// one frame to start it.
	/// </summary>
	GameObject PauseButton()
	{
		GameObject button = Button("PauseBtn", 6f, 4f);
		GameObject menu = Host.Prefab("PauseMenu");
		button.AddComponent<PauseGameBtnScript>().PrefabObject = menu;
		Host.Frame();
		return button;
	}

	[Fact]
	public void PauseTapDropsTheMenuInAndStopsTime()
	{
		PauseButton();
		Tap(GameObject.Find("PauseBtn"));
		Assert.Contains("Sound: PauseBtn plays menupress once", Log);
		Tap(GameObject.Find("PauseBtn"));
		Host.Run(0.3f);
		GameObject menu = GameObject.Find("PauseMenu(Clone)");
		// Renaming the clone and then finding no other clone shows that the two taps spawned only
		// one menu.
		menu.name = "PauseMenu";
		Assert.False(GameObject.Find("PauseMenu(Clone)"));
		Assert.Equal(new Vector3(0.004032508f, 5.8f, -2.5f), menu.transform.position);
		// At 0.3 seconds the menu is still arriving and time still runs. Once it has settled
		// upright, time is stopped.
		Assert.Equal(1f, Time.timeScale);
		Host.Run(0.6f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, menu.transform.eulerAngles.z, 2);
		Tap(GameObject.Find("PauseBtn"));
		Host.Run(1f);
		// Three taps give two menupress sounds, so one of the taps played none.
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(Log, "plays menupress").Count);
	}

	[Fact]
	public void DevicePauseOnATabletDropsTheMenuInFromTheRaisedButton()
	{
		iPhoneSettings.model = "iPad";
		GameObject button = PauseButton();
		// On a tablet model the button is raised and its collider resized at start.
		Assert.Equal(2.26f, button.transform.position.y);
		Assert.Equal(new Vector3(0f, 0.3075737f, 0.28f), button.GetComponent<BoxCollider>().size);
		// With TriggerPause false a device pause spawns no menu. With it true, the menu drops in
		// and time stops, without the tap sound.
		PauseBridge.TriggerPause = false;
		Host.ApplicationPause(true);
		Host.Run(1f);
		Assert.False(GameObject.Find("PauseMenu(Clone)"));
		PauseBridge.TriggerPause = true;
		Host.ApplicationPause(true);
		Host.Run(1f);
		Assert.True(GameObject.Find("PauseMenu(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("menupress", Log);
	}

	[Theory]
	[InlineData(SendScoreSocial.Commands.facebook, false, "Facebook: post dialog Banzai Blowfish http://www.game-site.example/index.php?id=RD http://www.studio.example/banzai/banzai.png Hey everyone just finished Level 2 In Stage 1 of Banzai Blowfish with a Score of 2900 ")]
	[InlineData(SendScoreSocial.Commands.twitter, false, "Twitter: login dialog")]
	[InlineData(SendScoreSocial.Commands.twitter, true, "Twitter: post Playing @examplegame on Level:2 - Stage:1 Score:2900 ")]
	[InlineData(SendScoreSocial.Commands.email, false, "E-mail: to '' subject 'Try beating my score in Banzai Blowfish!!:' body 'Check out my score: 2900 on Level 2 In Stage 1'")]
	public void ShareButtonsShowTheirDialogOrPost(SendScoreSocial.Commands command, bool signedIn, string shown)
	{
		// These prefs supply the stage, level and score that appear in each shared text.
		PlayerPrefs.SetInt("CurrentCompleteStage", 1);
		PlayerPrefs.SetInt("CurrentCompleteLevel", 2);
		PlayerPrefs.SetInt("CurrentTabulatedScore", 2900);
		// The signed-in flag decides whether Twitter shows its login dialog or posts directly.
		FacebookAndroid.SessionValid = TwitterAndroid.LoggedIn = signedIn;
		GameObject button = Button("Share", 0f, 0f);
		button.AddComponent<SendScoreSocial>().soctype = command;
		Host.Frame();
		Tap(button);
		Assert.Contains(shown, Log);
		// Every share clears TriggerPause, which the Scene constructor sets to true.
		Assert.False(PauseBridge.TriggerPause);
	}

	[Fact]
	public void GameStartRedirectUnlocksTheFirstLevelAndOpensTheMainScene()
	{
		new GameObject("Start").AddComponent<GameStartRedirect>();
		Host.Frame();
		// A single frame is enough to unlock the first level and load MainScene.
		Assert.Equal(1, PlayerPrefs.GetInt("Stage_1_LockStatus_1"));
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void MainScreenTapLoadsLevelOneAfterTheFadeAndMenuAnimation()
	{
		GameObject menu = new GameObject("MainMenu") { tag = "MainMenutag" };
		menu.AddComponent<Animation>();
		new GameObject("Fade").AddComponent<LoadingFade>();
		Button("PlayBtn", 0f, 0f).AddComponent<MainScreenManager>();
		Host.Run(0.5f);
		GUITexture fade = GameObject.Find("iTween Camera Fade").guiTexture;
		// Half a second in, the fade overlay is about half transparent and the menu animation has
		// not started. By 1.1 seconds the fade is gone and the animation plays.
		Assert.InRange(fade.color.a, 0.4f, 0.6f);
		Assert.False(menu.animation.isPlaying);
		Host.Run(0.6f);
		Assert.Equal(0f, fade.color.a, 3);
		Assert.True(menu.animation.isPlaying);
		Tap(GameObject.Find("PlayBtn"));
		// A tap on the play button then loads level index 1.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(typeof(GUITouchController), false, "Down Up Down Up")]
	[InlineData(typeof(GUITouchController), true, "Over Down Exit Up Over Down Up Exit")]
	[InlineData(typeof(GUITouchControllerJS), false, "Down Up Down Up")]
	[InlineData(typeof(GUITouchControllerJS), true, "Over Down Exit Up Over Down Up Exit")]
	public void GuiTouchTurnsThePointerIntoMouseMessages(System.Type controller, bool hover, string seen)
	{
		GameObject element = new GameObject("Element");
		element.transform.position = new Vector3(0.5f, 0.5f, 0f);
		element.AddComponent<GUITexture>().pixelInset = new Rect(-20f, -20f, 40f, 40f);
		Recorder recorder = element.AddComponent<Recorder>();
		Component touch = Camera.main.gameObject.AddComponent(controller);
		// Reflection sets detectOnMouseOver in the same way on both controller types.
		controller.GetField("detectOnMouseOver").SetValue(touch, hover);
		Vector3 on = new Vector3(240f, 160f, 0f), off = new Vector3(10f, 10f, 0f);
		Input.mousePosition = on;
		Host.Run(0.1f);
		Press(on);
		Press(off);
		Release();
		Input.mousePosition = on;
		Host.Run(0.1f);
		Press(on);
		Release();
		Input.mousePosition = off;
		Host.Run(0.1f);
		// With hover on, the trace reads: Over while resting on the element, Down on the press,
		// Exit when the held pointer moves off, and Up on release even though the pointer is off
		// the element. Then come Over on return, Down and Up on the tap, and Exit when the pointer
		// moves away. With hover off, only Down and Up come through.
		Assert.Equal(seen, string.Join(" ", recorder.Seen));
	}

	[Fact]
	public void AdjustGuiScalesTheInsetToTheScreen()
	{
		Screen.width = 1600;
		Screen.height = 900;
		GameObject gui = new GameObject("Gui");
		gui.AddComponent<GUITexture>().texture = new Texture2D(100, 50);
		AdjustGUIOnScreenScript adjust = gui.AddComponent<AdjustGUIOnScreenScript>();
		adjust.texWidth = 100f;
		adjust.texHeight = 50f;
		// At 1600 by 900 the 100 by 50 texture is scaled by two and centred, giving an inset of
		// (-100, -50, 200, 100), and its wrap mode becomes Clamp.
		Host.Frame();
		Rect inset = gui.guiTexture.pixelInset;
		Assert.Equal(new[] { -100f, -50f, 200f, 100f }, new[] { inset.x, inset.y, inset.width, inset.height });
		Assert.Equal(TextureWrapMode.Clamp, gui.guiTexture.texture.wrapMode);
	}

	[Theory]
	[InlineData("iPhone", true)]
	[InlineData("iPad", false)]
	public void CameraSwitchKeepsTheDevicesCamera(string model, bool phone)
	{
		iPhoneSettings.model = model;
		GameObject phoneCamera = new GameObject("PhoneCamera"), tabletCamera = new GameObject("TabletCamera");
		CameraSwitch cameraSwitch = new GameObject("Switch").AddComponent<CameraSwitch>();
		cameraSwitch.CameraiPhone = phoneCamera;
		cameraSwitch.CameraiPad = tabletCamera;
		Host.Frame();
		// Only the camera for the device model stays active.
		Assert.Equal(phone, phoneCamera.active);
		Assert.Equal(!phone, tabletCamera.active);
	}

	[Fact]
	public void FirmwareIsShown()
	{
		GameObject label = new GameObject("Label");
		label.AddComponent<FirmwareToGui>().Firmwaretext = label.AddComponent<GUIText>();
		Host.Frame();
		Assert.Equal("Firmware : " + System.Environment.OSVersion.VersionString, label.GetComponent<GUIText>().text);
	}

	[Fact]
	public void DebugScriptsLogTheirClicksAndCount()
	{
		Button("Clicky", -4f, 0f).AddComponent<DetectClickObject>();
		GameObject bamboo = new GameObject("PusherBambooUp");
		Button("TestBtn", 4f, 0f).AddComponent<TestClick>();
		GameObject counter = new GameObject("Counter");
		counter.AddComponent<TextMesh>();
		counter.AddComponent<Text3dtest>().count = 7;
		GameObject prompt = Host.Prefab("Prompt");
		prompt.AddComponent<PackedSprite>();
		Button("PromptBtn", 0f, 3f).AddComponent<PromptsTest>().PrefabObject = prompt;
		Host.Frame();
		// After one frame, Text3dtest shows its count as the text mesh text.
		Assert.Equal("7", counter.GetComponent<TextMesh>().text);
		Press(ScreenOf(GameObject.Find("Clicky")));
		// DetectClickObject logs on the release, not on the press.
		Assert.DoesNotContain("click", Log);
		Release();
		Assert.Contains("click", Log);
		Tap(GameObject.Find("TestBtn"));
		Assert.Contains("Click Menu new", Log);
		Host.Run(2f);
		// Two seconds after the test button tap, PusherBambooUp has moved to about x = 0.3.
		Assert.InRange(bamboo.transform.position.x, 0.2f, 0.4f);
		Tap(GameObject.Find("PromptBtn"));
		// The prompt button spawns a clone of the prompt prefab and plays its error animation.
		Assert.Contains("Sprite: Prompt(Clone) plays error", Log);
		Host.Run(1f);
		Assert.Equal(-1.046556f, GameObject.Find("Prompt(Clone)").transform.position.y, 1);
		// EControl hands out one shared instance whose state starts false.
		Assert.False(EControl.GetInstance().GetState());
		Assert.Same(EControl.GetInstance(), EControl.GetInstance());
	}

	[Fact]
	public void ExampleRaycastsFromThePointerWhenItWakes()
	{
		Button("Target", 0f, 0f);
		Input.mousePosition = new Vector3(240f, 160f, 0f);
		example script = new GameObject("Example").AddComponent<example>();
		// The ray from the pointer at the screen centre is cast as soon as the component is added.
		// It hits the front face of Target's box, at z = -0.5 for the default unit box at the
		// origin.
		Assert.Equal("Target", script.hit.transform.name);
		Assert.Equal(-0.5f, script.hit.point.z, 3);
	}
}
