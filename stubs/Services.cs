// Stand-in for the Unity engine (not rebuilt here): input, time, screen and device, level
// loading, saves, resources and logging, as the host offers them to the game's scripts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Mouse button 0 and the touches; the host's side sets them.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>Stand-in: whether button 0 is held down now; the frame tells press and release.</summary>
		public static bool mouseButtonHeld;
		public static Touch[] touches = new Touch[0];
		static bool wasHeld, pressedNow, releasedNow;

		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressedNow; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && releasedNow; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseButtonHeld; }

		internal static void NextFrame()
		{
			pressedNow = mouseButtonHeld && !wasHeld;
			releasedNow = !mouseButtonHeld && wasHeld;
			wasHeld = mouseButtonHeld;
		}

		internal static void Reset()
		{
			mousePosition = Vector3.zero;
			mouseButtonHeld = wasHeld = pressedNow = releasedNow = false;
			touches = new Touch[0];
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static double now;
		internal static float frameSeconds;
		internal static bool inFixedStep;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameSeconds * timeScale; } }
		internal static float unscaledDeltaTime { get { return frameSeconds; } }

		internal static void Advance(float seconds)
		{
			frameSeconds = seconds;
			now += seconds * timeScale;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			now = 0.0;
			frameSeconds = 0f;
		}
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
	}

	public static class iPhoneSettings
	{
		public static string model = "iPhone";
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Unload("level " + index);
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Unload(name);
		}

		/// <summary>A level load destroys the scene's objects but those kept by DontDestroyOnLoad.</summary>
		static void Unload(string level)
		{
			Debug.Log("Loading " + level);
			foreach (GameObject go in Host.scene.Where(g => !g.keep).ToList()) Object.Destroy(go);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { int value; return values.TryGetValue(key, out value) ? value : 0; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public static class Resources
	{
		static readonly string[] sounds = { ".wav", ".ogg", ".mp3", ".aif" };

		/// <summary>The file with this path and any extension under the Resources folder beside the build.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
			if (file == null || !sounds.Contains(Path.GetExtension(file).ToLowerInvariant())) return null;
			return new AudioClip { name = name };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
