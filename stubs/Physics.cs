// Stand-in for the Unity engine (not rebuilt here): colliders and rigidbodies moved by a plain
// physics step (gravity, forces, velocity; no collision response), trigger and collision
// messages from overlapping bounds, raycasts against bounds, and the orthographic main camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Extents() { return Vector3.zero; }
		internal virtual Vector3 Center() { return Vector3.zero; }
		internal Vector3 Min() { return transform.position + Vector3.Scale(Center(), transform.localScale) - Extents(); }
		internal Vector3 Max() { return transform.position + Vector3.Scale(Center(), transform.localScale) + Extents(); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		internal override Vector3 Center() { return center; }
		internal override Vector3 Extents()
		{
			Vector3 e = Vector3.Scale(size, transform.localScale) / 2f;
			return new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal override Vector3 Center() { return center; }
		internal override Vector3 Extents()
		{
			Vector3 s = transform.localScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			return new Vector3(r, r, r);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		internal Vector3 force, torque;

		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { this.force += force; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddTorque(float x, float y, float z) { torque += new Vector3(x, y, z); }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		static Dictionary<Tuple<Collider, Collider>, bool> touching = new Dictionary<Tuple<Collider, Collider>, bool>();

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (ignore) { ignored.Add(Tuple.Create(collider1, collider2)); ignored.Add(Tuple.Create(collider2, collider1)); }
			else { ignored.Remove(Tuple.Create(collider1, collider2)); ignored.Remove(Tuple.Create(collider2, collider1)); }
		}

		static List<Collider> Colliders()
		{
			return Host.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Host.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				if (!body.isKinematic)
				{
					if (body.useGravity) body.velocity += gravity * dt;
					body.velocity += body.force / body.mass * dt;
					// Torque is divided by mass alone here, whereas Unity divides it by the body's
					// inertia tensor.
					body.angularVelocity += body.torque / body.mass * dt;
					body.transform.position += body.velocity * dt;
					Vector3 turn = body.angularVelocity * (dt * 180f / Mathf.PI);
					body.transform.rotation = Quaternion.Euler(turn) * body.transform.rotation;
				}
				body.force = body.torque = Vector3.zero;
			}
			List<Collider> colliders = Colliders();
			Dictionary<Tuple<Collider, Collider>, bool> now = new Dictionary<Tuple<Collider, Collider>, bool>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					if ((!a.rigidbody && !b.rigidbody) || ignored.Contains(pair) || !Overlap(a, b)) continue;
					bool wasTouching;
					now[pair] = touching.TryGetValue(pair, out wasTouching) ? wasTouching : a.isTrigger || b.isTrigger;
					if (touching.ContainsKey(pair)) continue;
					if (now[pair]) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
					else { Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject }); Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject }); }
				}
			// Only trigger pairs get an exit message; no OnCollisionExit or any Stay message is
			// sent, unlike Unity.
			foreach (KeyValuePair<Tuple<Collider, Collider>, bool> ended in touching.Where(p => p.Value && !now.ContainsKey(p.Key)).ToList())
			{
				Send(ended.Key.Item1, "OnTriggerExit", ended.Key.Item2);
				Send(ended.Key.Item2, "OnTriggerExit", ended.Key.Item1);
			}
			touching = now;
		}

		static void Send(Collider to, string message, object other)
		{
			if (to) to.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// Overlap and Raycast both use axis-aligned bounds that ignore rotation, so a sphere
		/// counts as its enclosing cube; Unity tests the real shapes.
		/// </summary>
		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min(), amax = a.Max(), bmin = b.Min(), bmax = b.Max();
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		/// <summary>The nearest collider whose bounds the ray passes within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (Collider c in Colliders())
			{
				float t;
				if (Enter(ray, c.Min(), c.Max(), out t) && t <= nearest)
				{
					nearest = t;
					hitInfo.transform = c.transform;
					hitInfo.point = ray.origin + ray.direction * t;
				}
			}
			return hitInfo.transform;
		}

		static bool Enter(Ray ray, Vector3 min, Vector3 max, out float enter)
		{
			float near = 0f, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { enter = 0f; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			enter = near;
			return near <= far;
		}
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}

		public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

		/// <summary>
		/// The ray is always orthographic and ignores the camera's rotation; a Unity camera is
		/// perspective unless it is set to orthographic.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0f);
			return new Ray(transform.position + offset, new Vector3(0f, 0f, 1f));
		}
	}

	public class GUILayer : Behaviour
	{
		/// <summary>The topmost active GUITexture whose pixel rect holds the point, else null.</summary>
		public GUIElement HitTest(Vector3 screenPosition)
		{
			return Host.Live().SelectMany(g => g.components.OfType<GUITexture>()).Where(t => t.enabled && Area(t).Contains(screenPosition))
				.OrderByDescending(t => t.transform.position.z).FirstOrDefault();
		}

		static Rect Area(GUITexture t)
		{
			Vector3 p = t.transform.position;
			return new Rect(p.x * Screen.width + t.pixelInset.x, p.y * Screen.height + t.pixelInset.y, t.pixelInset.width, t.pixelInset.height);
		}
	}
}
