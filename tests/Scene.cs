using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host afresh with a main camera (orthographic, 32 pixels a unit, the
/// screen's centre on the origin) and reads what the run logs.
/// </summary>
public abstract class Scene : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Scene()
	{
		Host.Reset();
		Console.SetOut(log);
		PersistScoreTrys.Persist = false;
		PauseBridge.TriggerPause = true;
		SoundFxToggleBridge.BridgeSoundFXMuted = false;
		RootGameManager.NextBgAudio = true;
		MainCamera();
	}

	static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();
	}

	/// <summary>The host has loaded this level: its scene starts with the main camera.</summary>
	protected static void LoadedLevel(int index)
	{
		Application.LoadLevel(index);
		MainCamera();
	}

	public void Dispose() { Console.SetOut(console); }

	protected string Log { get { return log.ToString(); } }

	/// <summary>An object of the scene being built; Host.Load wakes it.</summary>
	protected static GameObject Obj(string name, float x = 0f, float y = 0f, string tag = "Untagged")
	{
		GameObject go = Host.Prefab(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	protected static GameObject Button(string name, float x, float y)
	{
		GameObject go = Obj(name, x, y);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Renderer>();
		Host.Load(go);
		return go;
	}

	protected static TextMesh Text(string name) { return new GameObject(name).AddComponent<TextMesh>(); }

	protected static Vector3 ScreenOf(GameObject go)
	{
		return new Vector3(240f + go.transform.position.x * 32f, 160f + go.transform.position.y * 32f, 0f);
	}

	protected static void Press(Vector3 screen)
	{
		Input.mousePosition = screen;
		Input.mouseButtonHeld = true;
		Host.Frame();
	}

	protected static void Release()
	{
		Input.mouseButtonHeld = false;
		Host.Frame();
	}

	protected static void Tap(GameObject go)
	{
		Press(ScreenOf(go));
		Release();
	}

	/// <summary>The root that lives through level loads, and a level's LevelManager.</summary>
	protected static LevelManager Level(int score, int stage = 1, int level = 2)
	{
		GameObject root = Obj("Root", tag: "RootGameManagerTag");
		root.AddComponent<RootGameManager>();
		root.AddComponent<AudioController>();
		GameObject manager = Obj("LevelManager", tag: "LevelManagerTag");
		LevelManager script = manager.AddComponent<LevelManager>();
		script.Score = score;
		script.CurrentStage = stage;
		script.CurrentLevel = level;
		script.ScoreText = Text("ScoreText");
		script.TrysText = Text("TrysText");
		Host.Load(root, manager);
		return script;
	}

	protected static GameObject Player(float x = 0f, float y = 0f)
	{
		GameObject player = Obj("Player", x, y, "Player");
		player.AddComponent<Renderer>();
		player.AddComponent<SphereCollider>().radius = 0.29f;
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<PackedSprite>();
		player.AddComponent<PlayerController>();
		return player;
	}
}
