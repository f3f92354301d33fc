// A stand-in for the Unity engine, which these machines lack: not Unity itself, only the members that src/ and
// example/ call, doing their work in plain C#. Engine, at the end, is the host's side: the scene and the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public static readonly Vector3 zero = new Vector3(0, 0, 0), left = new Vector3(-1, 0, 0), right = new Vector3(1, 0, 0);
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
	internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
	public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.n * f); }
	public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Quaternion {
	const float Degree = MathF.PI / 180;
	N.Quaternion q;
	Quaternion(N.Quaternion q) { this.q = q; }
	public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
	// Unity's order: z, then x, then y, in degrees.
	public static Quaternion Euler(Vector3 e) { return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * Degree, e.x * Degree, e.z * Degree)); }
	public static Quaternion LookRotation(Vector3 forward) { return Euler(new Vector3(-MathF.Asin(forward.y / forward.n.Length()) / Degree, MathF.Atan2(forward.x, forward.z) / Degree, 0)); }
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1))); }
	public Vector3 eulerAngles
	{
		get {
			float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
			float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
			float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
			return new Vector3(Angle(x), Angle(y), Angle(z));
		}
	}
	static float Angle(float radians) { return (radians / Degree % 360 + 360) % 360; }
	public static Vector3 operator *(Quaternion r, Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, r.q)); }
}

public struct Rect {
	/// <summary>
	/// This stub drops all four arguments, unlike Unity's Rect, which stores position and size.
	/// </summary>
	public Rect(float x, float y, float width, float height) { }
}

public class Object {
	public string name;

	public static Object Instantiate(Object original)
	{
		var t = ((GameObject)original).transform;
		return Instantiate(original, t.position, t.rotation);
	}
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		var map = new Dictionary<object, object>();
		var g = Copy((GameObject)original, map);
		g.name += "(Clone)";
		g.transform.position = position;
		g.transform.rotation = rotation;
		foreach (var c in map.Values.OfType<Component>()) {
			for (var type = c.GetType(); type != typeof(Component); type = type.BaseType) {
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var v = f.GetValue(c);
					if (v is IList list && v.GetType().IsGenericType) {
						var copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (var item in list)
							copy.Add(map.GetValueOrDefault(item, item));
						f.SetValue(c, copy);
					} else if (v != null && map.TryGetValue(v, out var mapped)) {
						f.SetValue(c, mapped);
					}
				}
			}
		}
		foreach (var b in map.Values.OfType<MonoBehaviour>())
			b.Wake();
		return g;
	}
	static GameObject Copy(GameObject o, Dictionary<object, object> map)
	{
		var g = new GameObject(o.name) { tag = o.tag };
		map[o] = g;
		map[o.transform] = g.transform;
		g.transform.position = o.transform.position;
		g.transform.rotation = o.transform.rotation;
		foreach (var c in o.components) {
			// MemberwiseClone copies the started flag too, so cloning a started behaviour skips
			// its Start, unlike Unity, which starts each instantiated behaviour.
			var copy = (Component)c.MemberwiseClone();
			copy.gameObject = g;
			g.components.Add(copy);
			map[c] = copy;
		}
		foreach (var kid in o.transform.kids)
			Copy(kid.gameObject, map).transform.parent = g.transform;
		return g;
	}
	/// <summary>
	/// A destroyed object here is only unhooked from the scene or its object, and references to it
	/// never compare equal to null, unlike Unity, whose destroyed objects do.
	/// </summary>
	public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
	public static void DestroyImmediate(Object obj)
	{
		if (obj is Component c)
			c.gameObject.components.Remove(c);
		else
			((GameObject)obj).transform.Detach();
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component>();

	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform { gameObject = this };
		Engine.roots.Add(this);
	}
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public static GameObject Find(string name) { return Engine.All().FirstOrDefault(g => g.name == name); }
	public static GameObject FindGameObjectWithTag(string tag) { return Engine.All().FirstOrDefault(g => g.tag == tag); }
	/// <summary>
	/// A message with no receiver throws in this stub, while Unity only logs an error and carries
	/// on.
	/// </summary>
	public void SendMessage(string method, object value = null)
	{
		if (!Message(method, value))
			throw new MissingMethodException("SendMessage " + method + " has no receiver!");
	}
	internal bool Message(string method, object value)
	{
		bool received = false;
		foreach (var b in components.OfType<MonoBehaviour>().ToList())
			received |= b.Call(method, value);
		return received;
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
}

public class MonoBehaviour : Component {
	internal bool awoken, started;

	public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, steps = routine }); }
	internal void Wake()
	{
		awoken = true;
		Call("Awake", null);
	}
	// Runs a message by name, public or not, handing value to a method that takes a parameter.
	internal bool Call(string method, object value)
	{
		var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null)
			return false;
		if (m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
			StartCoroutine(routine);
		return true;
	}
}

public class Transform {
	public GameObject gameObject;
	public Quaternion rotation = Quaternion.identity;
	internal List<Transform> kids = new List<Transform>();
	Transform above;
	Vector3 offset;

	public Vector3 position
	{
		// Position is the parent's position plus an offset, ignoring the parent's rotation, and
		// rotation is never inherited, unlike Unity's Transform, which composes both.
		get { return above == null ? offset : above.position + offset; }
		set { offset = above == null ? value : value - above.position; }
	}
	public Transform parent
	{
		get { return above; }
		set {
			var world = position;
			Detach();
			above = value;
			if (above == null)
				Engine.roots.Add(gameObject);
			else
				above.kids.Add(this);
			position = world;
		}
	}
	internal void Detach()
	{
		if (above == null)
			Engine.roots.Remove(gameObject);
		else
			above.kids.Remove(this);
		above = null;
	}
}

public enum ForceMode { VelocityChange }

public class Rigidbody : Component {
	/// <summary>
	/// Velocity changes only through AddRelativeForce here, with no gravity, drag or mass, unlike a
	/// default Unity Rigidbody, which falls under gravity.
	/// </summary>
	internal Vector3 velocity;

	public void AddRelativeForce(Vector3 force, ForceMode mode) { velocity += transform.rotation * force; }
	public void AddRelativeForce(float x, float y, float z, ForceMode mode) { AddRelativeForce(new Vector3(x, y, z), mode); }
}

// A box of the given size on its object, in the x-y plane; always a trigger.
public class Collider : Component {
	public Vector3 size;

	internal bool Overlaps(Collider o)
	{
		var d = transform.position - o.transform.position;
		return Math.Abs(d.x) * 2 < size.x + o.size.x && Math.Abs(d.y) * 2 < size.y + o.size.y;
	}
}

public class Material : Object { }
public class GUISkin : Object { }

public class Renderer : Component {
	public Material material;
}

public static class Resources {
	public static Object Load(string path)
	{
		bool there = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".mat"));
		return there ? new Material { name = Path.GetFileName(path) } : null;
	}
}

public static class Random {
	static System.Random numbers = new System.Random();
	public static int Range(int min, int max) { return numbers.Next(min, max); }
}

public static class Time {
	public static float timeScale = 1;
	/// <summary>
	/// A fixed sixtieth of a second times timeScale, where Unity measures the real length of each
	/// frame.
	/// </summary>
	public static float deltaTime { get { return timeScale / 60; } }
}

public static class Screen {
	public const int width = 960, height = 600;
}

public enum KeyCode { A, D, Escape }

public static class Input {
	public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
	public static bool GetKey(KeyCode key) { return held.Contains(key); }
	public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
}

public static class GUI {
	public static GUISkin skin;
	// What this frame drew, and the button that the host clicks in it.
	public static List<string> shown = new List<string>();
	public static string click;
	public static void Label(Rect position, string text) { shown.Add(text); }
	public static bool Button(Rect position, string text)
	{
		shown.Add("[" + text + "]");
		return text == click;
	}
}

public static class Application {
	public static void LoadLevel(int index) { Engine.level = index; }
	public static void Quit() { Engine.quit = true; }
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
public class WaitForEndOfFrame { }

public static class Engine {
	// The host's builders of the scenes, by index; the scene's top objects; whether Quit was called.
	public static Action[] levels;
	public static List<GameObject> roots = new List<GameObject>();
	public static bool quit;
	internal static int? level;
	internal static List<Object> doomed = new List<Object>();
	internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public float wait; }
	static List<Routine> routines = new List<Routine>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	public static List<GameObject> All()
	{
		var all = new List<GameObject>();
		foreach (var g in roots.ToList())
			Add(all, g.transform);
		return all;
	}
	static void Add(List<GameObject> all, Transform t)
	{
		all.Add(t.gameObject);
		foreach (var kid in t.kids)
			Add(all, kid);
	}
	static List<T> Live<T>() { return All().SelectMany(g => g.components.OfType<T>()).ToList(); }
	static bool IsLive(Component c)
	{
		var t = c.transform;
		while (t.parent != null)
			t = t.parent;
		return c.gameObject.components.Contains(c) && roots.Contains(t.gameObject);
	}
	static void Each(string message)
	{
		foreach (var b in Live<MonoBehaviour>())
			if (IsLive(b))
				b.Call(message, null);
	}
	internal static void Step(Routine r)
	{
		if (r.steps.MoveNext()) {
			// Any other yield, WaitForEndOfFrame included, resumes on the next frame, unlike
			// Unity, which resumes WaitForEndOfFrame at the end of the same frame.
			r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add(r);
		}
	}

	public static void Frame()
	{
		foreach (var b in Live<MonoBehaviour>())
			if (!b.awoken)
				b.Wake();
		foreach (var b in Live<MonoBehaviour>())
			if (!b.started && IsLive(b)) {
				b.started = true;
				b.Call("Start", null);
			}
		// Update runs before movement and trigger messages here, while Unity runs physics and
		// OnTriggerEnter ahead of Update.
		Each("Update");
		foreach (var r in Live<Rigidbody>())
			r.transform.position += r.velocity * Time.deltaTime;
		var colliders = Live<Collider>();
		var now = new HashSet<(Collider, Collider)>();
		foreach (var a in colliders)
			foreach (var b in colliders)
				if (a != b && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
					a.gameObject.Message("OnTriggerEnter", b);
		touching = now;
		foreach (var r in routines.ToList()) {
			if (!IsLive(r.owner)) {
				routines.Remove(r);
			} else if ((r.wait -= Time.deltaTime) <= 0) {
				routines.Remove(r);
				Step(r);
			}
		}
		GUI.shown.Clear();
		Each("OnGUI");
		foreach (var o in doomed)
			Object.DestroyImmediate(o);
		doomed.Clear();
		if (level != null) {
			roots.Clear();
			routines.Clear();
			GUI.shown.Clear();
			levels[level.Value]();
			level = null;
		}
	}
}

}
