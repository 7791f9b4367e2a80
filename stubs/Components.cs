// Stand-in for the Unity engine (not rebuilt here): the plain components the game's scripts
// use: renderers, sound, text, GUI textures, animation, particles and the hinge joint.
namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	public class TrailRenderer : Renderer { }

	public class AudioClip : Object { }

	/// <summary>Writes what it plays with Debug.Log, so a run shows it.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float minDistance = 1f;

		static string Named(AudioClip clip) { return clip ? clip.name : "no clip"; }
		public void Play() { Debug.Log("Sound: " + name + " plays " + Named(clip) + (loop ? " (looping)" : "")); }
		public void Stop() { Debug.Log("Sound: " + name + " stops " + Named(clip)); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + name + " plays " + Named(clip) + " once"); }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	/// <summary>Plays a clip for one second of game time.</summary>
	public class Animation : Behaviour
	{
		double playingUntil = -1.0;
		public bool isPlaying { get { return Time.now < playingUntil; } }
		public bool Play() { return Play("default"); }
		public bool Play(string animation)
		{
			Debug.Log("Animation: " + name + " plays " + animation);
			playingUntil = Time.now + 1.0;
			return true;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public struct JointMotor
	{
		public float targetVelocity;
		public float force;
	}

	public class HingeJoint : Component
	{
		public bool useMotor;
		public JointMotor motor;
	}
}
