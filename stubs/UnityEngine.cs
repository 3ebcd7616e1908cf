// A plain stand-in for the Unity engine, not Unity: only the members that src/ and example/ call,
// and Engine, a small frame loop that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new(0, 1);
		public static Vector2 right => new(1, 0);
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public static Vector3 up => new(0, 1);
		public static Vector3 right => new(1, 0);
		public static Vector3 forward => new(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDelta ? target : current + d * (maxDelta / d.magnitude);
		}

		/// <summary>
		/// Unlike Unity's SmoothDamp, this one has no maximum speed and no check that stops the
		/// result from overshooting target.
		/// </summary>
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime)
		{
			float o = 2 / smoothTime, t = o * Time.deltaTime, e = 1 / (1 + t + .48f * t * t + .235f * t * t * t);
			Vector3 d = current - target, m = (velocity + o * d) * Time.deltaTime;
			velocity = (velocity - o * m) * e;
			return target + (d + m) * e;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new() { w = 1 };
		static N.Vector3 V(Vector3 v) => new(v.x, v.y, v.z);
		static Quaternion Q(N.Quaternion q) => new() { x = q.X, y = q.Y, z = q.Z, w = q.W };

		public static Quaternion Euler(Vector3 e) =>
			Q(N.Quaternion.CreateFromYawPitchRoll(e.y / Mathf.Rad2Deg, e.x / Mathf.Rad2Deg, e.z / Mathf.Rad2Deg));

		public static Quaternion LookRotation(Vector3 forward, Vector3 up) =>
			Q(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(default, -V(forward), V(up))));

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = N.Vector3.Transform(V(v), new N.Quaternion(q.x, q.y, q.z, q.w));
			return new(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180 / MathF.PI;
		public static float Abs(float f) => MathF.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}

	public static class Time { public static float deltaTime; }

	public static class Input
	{
		public static Dictionary<string, float> axes = new();
		public static string[] keys = { };
		public static Vector3 mousePosition;
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
		public static bool GetKey(string name) => keys.Contains(name);
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Application
	{
		public static int loadedLevel;
		public static bool quit;
		internal static int? next;
		public static void LoadLevel(int index) => next = index;
		public static void Quit() => quit = true;
	}

	// The engine's own part, driven by the host: scenes by build index, and the frame.
	public static class Engine
	{
		public static Action[] Scenes;
		public static List<GameObject> All = new();
		static HashSet<(Collider2D, Collider2D)> touching = new();

		public static void Load(int index)
		{
			All.RemoveAll(g => g.dead = true);
			touching.Clear();
			Application.loadedLevel = index;
			Application.next = null;
			Scenes[index]();
			// Awake reaches every MonoBehaviour here, including those on inactive objects, whereas
			// Unity delays Awake until an object is first active.
			Each<MonoBehaviour>().ForEach(m => m.Call("Awake"));
		}

		static List<T> Each<T>() => All.SelectMany(g => g.components.OfType<T>()).ToList();

		public static void Frame()
		{
			Each<Animator>().ForEach(a => a.triggers.Clear());
			foreach (var m in Each<MonoBehaviour>())
				if (m.gameObject.activeSelf && m.enabled)
				{
					if (!m.started) { m.started = true; m.Call("Start"); }
					m.Call("Update");
				}
			foreach (var b in Each<Rigidbody2D>())
				if (b.gameObject.activeSelf)
				{
					b.transform.position += b.velocity * Time.deltaTime;
					b.velocity *= 1 / (1 + Time.deltaTime * b.drag);
				}
			var cs = Each<Collider2D>().Where(c => c.enabled && c.gameObject.activeSelf);
			// Any overlap that involves a trigger counts here, with no Rigidbody2D needed, while
			// Unity sends trigger messages only when one of the two has a Rigidbody2D. Rotation is
			// also left out of the overlap test.
			var now = (from a in cs from b in cs where a != b && (a.isTrigger || b.isTrigger) && a.Touches(b) select (a, b)).ToHashSet();
			foreach (var (a, b) in now.Except(touching)) a.gameObject.SendMessage("OnTriggerEnter2D", b);
			foreach (var (a, b) in touching.Except(now)) a.gameObject.SendMessage("OnTriggerExit2D", b);
			touching = now;
			All.RemoveAll(g => g.dead);
			if (Application.next is int n) Load(n);
		}
	}

	public class Object
	{
		internal bool dead;
		public static void Destroy(Object o) => o.dead = true;
		public static implicit operator bool(Object o) => o is Component c ? c.gameObject : o is not null && !o.dead;
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.All.Add(this); }

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string name, object value = null) =>
			components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Call(name, value));

		public static GameObject FindWithTag(string tag) => Engine.All.Find(g => g.tag == tag && g.activeSelf);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Messages go by name, private methods included.
		internal void Call(string name, object value = null) =>
			GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, value == null ? null : new[] { value });
	}

	// A child follows its parent's position.
	public class Transform : Component
	{
		Vector3 local;
		Transform up;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 position { get => up ? up.position + local : local; set => local = up ? value - up.position : value; }
		/// <summary>
		/// Only position is inherited, so a child does not turn with its parent as it would in
		/// Unity.
		/// </summary>
		public Transform parent { get => up; set { var p = position; up = value; position = p; } }
	}

	public class Rigidbody2D : Component
	{
		public float drag;
		internal Vector3 velocity;
		public void AddRelativeForce(Vector2 force) => velocity += transform.rotation * force * Time.deltaTime;
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new();
		public List<string> triggers = new();
		public void SetBool(string name, bool value) => bools[name] = value;
		public void SetTrigger(string name) => triggers.Add(name);
	}

	public class BoxCollider2D : Collider2D { }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new(1, 1);

		internal bool Touches(Collider2D o)
		{
			var d = transform.position - o.transform.position;
			return Mathf.Abs(d.x) < (size.x + o.size.x) / 2 && Mathf.Abs(d.y) < (size.y + o.size.y) / 2;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Throws when no active object is tagged MainCamera, where Unity's Camera.main returns
		/// null.
		/// </summary>
		public static Camera main => GameObject.FindWithTag("MainCamera").GetComponent<Camera>();

		// Orthographic: 800 x 600 pixels, 10 units high.
		public Vector3 WorldToScreenPoint(Vector3 p) => (p - transform.position) * 60 + new Vector3(400, 300);
	}

	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class HideInInspector : Attribute { }

	/// <summary>
	/// The required type is ignored and never added, unlike Unity, which adds it together with the
	/// component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { }
}
