// Replacement for the iTween tween library (outside code): own code written from the game's
// calls. Each call adds a tween component to its target that the frame loop runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	static GameObject cameraFade;

	string kind;
	Dictionary<string, object> args;
	float duration, delay, elapsed;
	bool began, pingPong, backwards, realTime;
	Vector3 fromVector, toVector;
	Color fromColor, toColor;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "MoveTo"); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "MoveBy"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "RotateTo"); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, "RotateFrom"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "ScaleTo"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "ScaleFrom"); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "ColorTo"); }
	public static void ColorFrom(GameObject target, Hashtable args) { Launch(target, args, "ColorFrom"); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, "ShakeScale"); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, "PunchScale"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "ValueTo"); }

	public static void Stop(GameObject target, bool includechildren)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList()) Destroy(tween);
		if (includechildren)
			foreach (Transform child in target.transform.children.ToList()) Stop(child.gameObject, true);
	}

	/// <summary>A full-screen GUITexture over the view, clear until a fade sets it.</summary>
	public static GameObject CameraFadeAdd()
	{
		cameraFade = new GameObject("iTween Camera Fade");
		cameraFade.transform.position = new Vector3(0f, 0f, 1000f);
		GUITexture texture = cameraFade.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		texture.color = new Color(1f, 1f, 1f, 0f);
		return cameraFade;
	}

	/// <summary>Sets the fade's alpha to the amount, then fades it out over the time.</summary>
	public static void CameraFadeFrom(float amount, float time)
	{
		GUITexture texture = cameraFade.guiTexture;
		texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, amount);
		ColorTo(cameraFade, Hash("a", 0f, "time", time));
	}

	static void Launch(GameObject target, Hashtable table, string kind)
	{
		foreach (iTween same in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) Destroy(same);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry entry in table) tween.args[entry.Key.ToString()] = entry.Value;
		tween.duration = tween.Number("time", 1f);
		tween.delay = tween.Number("delay", 0f);
		tween.realTime = tween.args.ContainsKey("ignoretimescale") && (bool)tween.args["ignoretimescale"];
		// Only pingpong among the loop types makes the tween repeat here; a "loop" value ends the
		// tween after one pass, whereas the iTween library restarts it from the beginning.
		tween.pingPong = tween.args.ContainsKey("looptype") && tween.args["looptype"].ToString().ToLowerInvariant() == "pingpong";
	}

	float Number(string key, float absent)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : absent;
	}

	Vector3 Axes(Vector3 start, string whole)
	{
		if (args.ContainsKey(whole)) return (Vector3)args[whole];
		return new Vector3(Number("x", start.x), Number("y", start.y), Number("z", start.z));
	}

	Color CurrentColor
	{
		get
		{
			if (renderer) return renderer.material.color;
			return guiTexture ? guiTexture.color : Color.white;
		}
		set
		{
			if (renderer) renderer.material.color = value;
			else if (guiTexture) guiTexture.color = value;
		}
	}

	void Begin()
	{
		Transform t = transform;
		switch (kind)
		{
			case "MoveTo": fromVector = t.position; toVector = Axes(t.position, "position"); break;
			case "MoveBy": fromVector = t.position; toVector = t.position + new Vector3(Number("x", 0f), Number("y", 0f), Number("z", 0f)); break;
			case "RotateTo": fromVector = t.eulerAngles; toVector = Nearest(fromVector, (Vector3)args["rotation"]); break;
			case "RotateFrom": toVector = t.eulerAngles; fromVector = Nearest(toVector, (Vector3)args["rotation"]); break;
			case "ScaleTo": fromVector = t.localScale; toVector = Axes(t.localScale, "scale"); break;
			case "ScaleFrom": toVector = t.localScale; fromVector = Axes(t.localScale, "scale"); break;
			case "ShakeScale":
			case "PunchScale": fromVector = t.localScale; toVector = (Vector3)args["amount"]; break;
			// ValueTo here tweens only a single float read from "from" and "to", and onupdate gets
			// that float. The library also tweens Vector2, Vector3, Color and Rect values, which
			// Convert.ToSingle here cannot read.
			case "ValueTo": fromVector = new Vector3(Number("from", 0f), 0f, 0f); toVector = new Vector3(Number("to", 0f), 0f, 0f); break;
			case "ColorTo": fromColor = CurrentColor; toColor = Channels(fromColor); break;
			case "ColorFrom": toColor = CurrentColor; fromColor = Channels(toColor); break;
		}
	}

	Color Channels(Color start)
	{
		if (args.ContainsKey("color")) return (Color)args["color"];
		return new Color(Number("r", start.r), Number("g", start.g), Number("b", start.b), Number("a", start.a));
	}

	static Vector3 Nearest(Vector3 from, Vector3 to)
	{
		return new Vector3(from.x + Turn(from.x, to.x), from.y + Turn(from.y, to.y), from.z + Turn(from.z, to.z));
	}

	static float Turn(float from, float to)
	{
		float d = (to - from) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	float Ease(float t)
	{
		// Only easeoutcubic and spring are known here; any other ease name, or none, runs linear.
		// The library offers many more curves and uses easeOutExpo when no easetype is given.
		string ease = args.ContainsKey("easetype") ? args["easetype"].ToString().ToLowerInvariant() : "linear";
		if (ease == "easeoutcubic") return 1f - (1f - t) * (1f - t) * (1f - t);
		if (ease == "spring") return 1f - Mathf.Cos(t * Mathf.PI * 4.5f) * (float)Math.Exp(-6.0 * t);
		return t;
	}

	void Apply(float t)
	{
		float e = Ease(t);
		Transform tr = transform;
		switch (kind)
		{
			case "MoveTo":
			case "MoveBy": tr.position = fromVector + (toVector - fromVector) * e; break;
			case "RotateTo":
			case "RotateFrom": tr.eulerAngles = fromVector + (toVector - fromVector) * e; break;
			case "ScaleTo":
			case "ScaleFrom": tr.localScale = fromVector + (toVector - fromVector) * e; break;
			case "ShakeScale":
				tr.localScale = fromVector + Vector3.Scale(toVector, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * (1f - t);
				break;
			case "PunchScale": tr.localScale = fromVector + toVector * (Mathf.Sin(t * Mathf.PI * 3f) * (1f - t)); break;
			case "ColorTo":
			case "ColorFrom":
				CurrentColor = new Color(Mathf.Lerp(fromColor.r, toColor.r, e), Mathf.Lerp(fromColor.g, toColor.g, e),
					Mathf.Lerp(fromColor.b, toColor.b, e), Mathf.Lerp(fromColor.a, toColor.a, e));
				break;
		}
		Callback("onupdate", kind == "ValueTo" ? (object)(fromVector.x + (toVector.x - fromVector.x) * e) : null);
	}

	void Callback(string key, object value)
	{
		if (!args.ContainsKey(key)) return;
		GameObject target = args.ContainsKey(key + "target") ? (GameObject)args[key + "target"] : gameObject;
		if (target) target.SendMessage(args[key].ToString(), value, SendMessageOptions.DontRequireReceiver);
	}

	void Update()
	{
		float step = realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!began)
		{
			delay -= step;
			if (delay > 1e-6f) return;
			began = true;
			Begin();
			Callback("onstart", null);
			step = 0f;
		}
		elapsed += step;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		Apply(backwards ? 1f - t : t);
		if (t < 1f) return;
		if (pingPong)
		{
			backwards = !backwards;
			elapsed = 0f;
			return;
		}
		Destroy(this);
		Callback("oncomplete", args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null);
	}
}
