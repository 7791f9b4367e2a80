/*
 * Builds each object of one level outside the running scene with Host.Prefab and sets the fields
 * the game scripts read. Only then does it pass the objects to Host.Load, so every Awake, and
 * every Start on the next frame, sees those fields filled in. Play then moves forward in
 * 0.02-second frames through Run, which logs the score and tries text whenever it changes, and
 * through Tap, which clicks an object at its world position. The level-cleared screen is built and
 * loaded the same way after the play, and its Next button is tapped last.
 */
using UnityEngine;

/// <summary>
/// Does the host's part for one level: builds it as its scene would, runs its frames with a tap
/// on the slider, lets the fan push the player, then opens the level-cleared screen and taps Next.
/// </summary>
public static class Program
{
	/// <summary>
	/// Components added to this object get no Awake until Host.Load brings the object into the
	/// scene.
	/// </summary>
	static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		GameObject go = Host.Prefab(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	static TextMesh Text(string name) { return new GameObject(name).AddComponent<TextMesh>(); }

	/// <summary>
	/// Tap finds the button because the camera's raycast hits this BoxCollider, a one-unit square
	/// around the position at default size and scale.
	/// </summary>
	static GameObject Button(string name, float x, float y)
	{
		GameObject go = Make(name, x, y);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Renderer>();
		return go;
	}

	// 32 screen pixels a world unit, the screen's centre on the camera.
	static void Tap(GameObject go)
	{
		// On a 480 by 320 screen, the slider at (3, -3) gives pixel (336, 64), and the camera at
		// (0, 0, -10) turns that back into a ray from (3, -3, -10) along +z.
		Input.mousePosition = new Vector3(240f + go.transform.position.x * 32f, 160f + go.transform.position.y * 32f, 0f);
		// The button is held for one frame and released the next, so the host sees a press
		// (OnMouseDown) and then a release (OnMouseUp).
		Input.mouseButtonHeld = true;
		Host.Frame();
		Input.mouseButtonHeld = false;
		Host.Frame();
	}

	/// <summary>
	/// The value is kept across Run calls, so a line that has not changed is not logged again when
	/// a later run starts.
	/// </summary>
	static string shown = "";

	static void Run(float seconds, LevelManager level, GameObject player, GameObject slider)
	{
		// The loop count truncates seconds / 0.02; for example, 1 s gives 50 frames of
		// Host.Frame's default 0.02 s.
		for (int i = (int)(seconds / 0.02f); i > 0; i--)
		{
			Host.Frame();
			string now = level.ScoreText.text + "  " + level.TrysText.text;
			if (now == shown) continue;
			shown = now;
			Debug.Log(string.Format("[{0:F2}s] {1}  player at {2}  slider at {3}", Time.time, now, player.transform.position, slider.transform.position));
		}
	}

	public static void Main()
	{
		Application.LoadLevel(1);
		// The camera is created straight into the scene, and Camera.main finds it by the
		// MainCamera tag, which every Tap needs.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();

		GameObject root = Make("Root", 0f, 0f, "RootGameManagerTag");
		root.AddComponent<RootGameManager>();
		root.AddComponent<AudioController>();

		GameObject manager = Make("LevelManager", 0f, 4f, "LevelManagerTag");
		LevelManager level = manager.AddComponent<LevelManager>();
		level.ScoreText = Text("ScoreText");
		level.TrysText = Text("TrysText");
		level.CurrentStage = 1;
		level.CurrentLevel = 1;
		level.NextLevel = 2;
		level.Score = 60;

		// The blowfish floats: no gravity, only the fan moves it.
		GameObject player = Make("Player", -4f, 0f, "Player");
		player.AddComponent<Renderer>();
		// At (-4, 0) with radius 0.29, the player spans x from -4.29 to -3.71, inside the fan's
		// box (-4.5 to -2.5), so the first physics step sends both OnTriggerEnter.
		player.AddComponent<SphereCollider>().radius = 0.29f;
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<PackedSprite>();
		player.AddComponent<PlayerController>();

		GameObject fan = Make("Fan", -3.5f, 0f);
		fan.transform.localScale = new Vector3(2f, 2f, 1f);
		fan.AddComponent<Renderer>();
		fan.AddComponent<BoxCollider>().isTrigger = true;
		fan.AddComponent<PushFan>().PushAmount = 3f;

		GameObject slider = Button("Slider", 3f, -3f);
		slider.AddComponent<AudioSource>();
		SliderTrigger trigger = slider.AddComponent<SliderTrigger>();
		trigger.SliderGO = slider;
		trigger.Xpos = 3f;
		trigger.Ypos = 2f;
		trigger.MoveTime = 1f;

		Host.Load(root, manager, player, fan, slider);
		Run(1f, level, player, slider);
		Debug.Log("Tap the slider");
		Tap(slider);
		Run(3f, level, player, slider);

		GameObject overlay = Host.Prefab("Overlay");
		overlay.AddComponent<Renderer>();
		GameObject screen = Make("LevelCleared", 0f, 0f);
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
		cleared.LevelClearedSoundFX = Resources.Load("Sound/hit2") as AudioClip;
		cleared.PauseScreenForgroundPrefab = overlay;
		// The buttons are loaded with the screen because the raycast in Tap only sees objects in
		// the scene.
		Host.Load(screen, cleared.NextLevelBtn, cleared.ReplayBtn, cleared.MenuBtn, cleared.FacebookBtn, cleared.TwitterBtn, cleared.EmailBtn);
		// One frame starts the screen's behaviours before their texts are read below.
		Host.Frame();
		Debug.Log("Level cleared: stage " + cleared.StageNumText.text + ", level " + cleared.LevelNumText.text + ", tries " + cleared.TriesText.text
			+ ", points " + cleared.ScoreText.text + ", time " + cleared.TimeText.text);

		Debug.Log("Tap Next");
		Tap(cleared.NextLevelBtn);
		Run(0.5f, level, player, slider);
		Debug.Log("Loaded level " + Application.loadedLevel + "; best points saved for stage 1 level 1: " + PlayerPrefs.GetInt("Stage_1_Level_1_Score")
			+ "; stage 1 total: " + PlayerPrefs.GetInt("Stage_1_Score"));
	}
}
