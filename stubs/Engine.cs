// Stand-in for the Unity engine (not rebuilt here): objects, components, messages, coroutines
// and the host's frame loop that runs the game's behaviours as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destruction takes effect at once in this stub: the object is marked gone and, for a game
		/// object, leaves the scene now, whereas Unity waits until after the current update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj) obj.OnDestroy();
		}

		internal virtual void OnDestroy() { destroyed = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject original works here; Unity also accepts a component and clones
			// that component's whole object.
			return ((GameObject)original).Copy(position, rotation);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, keep;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool join)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			inScene = join;
			if (join) Host.scene.Add(this);
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(required.m_Type0)) AddComponent(required.m_Type0);
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.gameObject = this;
			components.Add(component);
			if (inScene) Host.Send(component, "Awake", null);
			return component;
		}

		public Component AddComponent(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className))
				.First(t => t != null);
			return AddComponent(type);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			int received = 0;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				if (Host.Send(behaviour, methodName, value)) received++;
			// A missing receiver throws here, whereas Unity only logs an error and carries on.
			if (received == 0 && options == SendMessageOptions.RequireReceiver)
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }

		/// <summary>
		/// No OnDestroy message reaches the object's behaviours here, unlike Unity.
		/// </summary>
		internal override void OnDestroy()
		{
			base.OnDestroy();
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children.ToList()) Destroy(child.gameObject);
			Host.scene.Remove(this);
		}

		/// <summary>
		/// Components are copied member by member, so fields that point at the original's own
		/// objects still point there, and children are not copied; Unity's Instantiate copies the
		/// hierarchy and remaps such references.
		/// </summary>
		internal GameObject Copy(Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(name + "(Clone)", false) { tag = tag, active = active };
			copy.transform.localScale = transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyTo(copy));
			copy.inScene = true;
			Host.scene.Add(copy);
			foreach (Component c in copy.components.ToList()) Host.Send(c, "Awake", null);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public HingeJoint hingeJoint { get { return gameObject.hingeJoint; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		internal override void OnDestroy()
		{
			base.OnDestroy();
			gameObject.components.Remove(this);
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Routine running = new Routine { body = routine };
			routines.Add(running);
			running.Step();
			return new Coroutine();
		}

		public static void print(object message) { Debug.Log(message); }

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	internal class Routine
	{
		internal IEnumerator body;
		internal double until;
		internal long frame;
		internal bool done;

		internal void Step()
		{
			frame = Host.frameCount;
			if (!body.MoveNext()) { done = true; return; }
			WaitForSeconds wait = body.Current as WaitForSeconds;
			// Anything yielded other than WaitForSeconds, a nested coroutine included, waits one
			// frame here; Unity waits until a yielded coroutine finishes.
			until = wait == null ? 0.0 : Time.now + wait.seconds;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// The position is a plain world position, so moving a parent does not make its children
		/// follow, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		/// <summary>
		/// Find looks only at direct children by exact name; Unity's Find also takes a path such as
		/// a/b.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
	}

	/// <summary>
	/// The host's part (not Unity's API): runs frames of the scene, sends the device's pause, and
	/// starts afresh.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static long frameCount;
		static double fixedBacklog;
		static GameObject pressed;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>A new, empty run: no objects, time 0, timeScale 1, no input, no saves.</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene.ToList()) go.destroyed = true;
			scene.Clear();
			frameCount = 0;
			fixedBacklog = 0;
			pressed = null;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			PlayerPrefs.values.Clear();
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Screen.width = 480;
			Screen.height = 320;
			iPhoneSettings.model = "iPhone";
			MessengerTable.listeners.Clear();
			FacebookAndroid.SessionValid = false;
			TwitterAndroid.LoggedIn = false;
		}

		/// <summary>A game object kept out of the running scene, as a prefab or a scene not yet loaded is.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Loads objects as a scene: they join the running scene, then each component wakes.</summary>
		public static void Load(params GameObject[] objects)
		{
			foreach (GameObject go in objects) { go.inScene = true; scene.Add(go); }
			foreach (GameObject go in objects)
				foreach (Component c in go.components.ToList()) Send(c, "Awake", null);
		}

		/// <summary>Runs one frame that lasts the given real seconds.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			frameCount++;
			Time.Advance(seconds);
			Input.NextFrame();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started) continue;
				b.started = true;
				IEnumerator routine = Call(b, "Start", null) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			fixedBacklog += Time.deltaTime;
			while (fixedBacklog >= Time.fixedDeltaTime - 1e-6)
			{
				fixedBacklog -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			MouseEvents();
			// No LateUpdate is sent in a frame, unlike Unity.
			Each("Update");
			// Disabled behaviours are skipped, so their coroutines pause; in Unity, disabling a
			// behaviour leaves its coroutines running.
			foreach (MonoBehaviour b in Behaviours())
				foreach (Routine r in b.routines.ToList())
				{
					if (!b.destroyed && r.frame < frameCount && Time.now >= r.until - 1e-6) r.Step();
					if (r.done) b.routines.Remove(r);
				}
			Each("OnGUI");
		}

		/// <summary>Runs frames of the given length until that many real seconds have passed.</summary>
		public static void Run(float seconds, float frame = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / frame); i > 0; i--) Frame(frame);
		}

		/// <summary>The device pausing (or resuming) the game: OnApplicationPause to every behaviour.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in Behaviours()) Send(b, "OnApplicationPause", paused);
		}

		internal static IEnumerable<GameObject> Live() { return scene.Where(g => g.active && !g.destroyed).ToList(); }

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && !b.destroyed && b.gameObject.active) Call(b, message, null);
		}

		static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0) && Camera.main)
			{
				RaycastHit hit;
				pressed = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity) ? hit.transform.gameObject : null;
				if (pressed) pressed.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
			else if (Input.GetMouseButtonUp(0) && pressed)
			{
				pressed.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
				pressed = null;
			}
		}

		/// <summary>Calls the named method, public or not, if the component has it; false if it has none.</summary>
		internal static bool Send(Component target, string message, object value)
		{
			MethodInfo method = Method(target.GetType(), message);
			if (method == null || target.destroyed) return false;
			Call(target, message, value);
			return true;
		}

		static object Call(Component target, string message, object value)
		{
			MethodInfo method = Method(target.GetType(), message);
			if (method == null) return null;
			ParameterInfo[] parameters = method.GetParameters();
			object[] arguments = parameters.Length == 0 ? null : new[] { value };
			try { return method.Invoke(target, arguments); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			return method;
		}
	}
}
