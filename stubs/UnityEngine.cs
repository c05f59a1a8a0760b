// Stand-in for the Unity engine: only the types and members that the scripts in src/ and the
// player call. It draws nothing; what the engine does between frames is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied here, and with no parent the clone is always active;
			// Unity also clones a component's whole object and keeps the original's active state.
			var copy = Engine.Copy(original as GameObject, null);
			copy.name = original.name + "(Clone)";
			return copy as T;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.Components().OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.Wait(new Engine.Waiting { owner = this, invoke = methodName }, time);
		}

		public object StartCoroutine(IEnumerator routine)
		{
			var waiting = new Engine.Waiting { owner = this, routine = routine };
			Engine.Resume(waiting);
			return waiting;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes here and Awake waits for the next Engine.Frame, while Unity wakes
		/// a first-activated object inside SetActive.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			// The new script is not woken here; Unity calls Awake inside AddComponent when the
			// object is active.
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			// Only exact names match, while Unity also reads a name with slashes as a path.
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Each object keeps its own world position, so moving a parent does not move its children,
		/// unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4 { rotation = rotation, position = position }; } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);
		public static readonly Vector3 up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : zero; } }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var toTarget = target - current;
			return toTarget.magnitude <= maxDistanceDelta ? target : current + toTarget.normalized * maxDistanceDelta;
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var axis = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}

		/// <summary>The rotation whose forward is `forward` and whose up lies toward `upwards`.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			var f = forward.normalized;
			if (f.magnitude == 0)
				return identity;
			var r = Vector3.Cross(upwards, f).normalized;
			var u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (r.y + u.x) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((r.y + u.x) / s, s / 4, (u.z + f.y) / s, (f.x - r.z) / s);
			}
			float k = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / k, (u.z + f.y) / k, k / 4, (r.y - u.x) / k);
		}

		public static float Angle(Quaternion a, Quaternion b)
		{
			float dot = Math.Min(Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w), 1);
			return (float)(Math.Acos(dot) * 2 * 180 / Math.PI);
		}

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle(from, to);
			if (angle <= maxDegreesDelta)
				return to;
			// Spherical interpolation by the share of the angle that may be turned this step.
			float t = maxDegreesDelta / angle, dot = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w;
			if (dot < 0) {
				to = new Quaternion(-to.x, -to.y, -to.z, -to.w);
				dot = -dot;
			}
			double theta = Math.Acos(Math.Min(dot, 1)), a = Math.Sin((1 - t) * theta) / Math.Sin(theta), b = Math.Sin(t * theta) / Math.Sin(theta);
			return new Quaternion((float)(a * from.x + b * to.x), (float)(a * from.y + b * to.y), (float)(a * from.z + b * to.z), (float)(a * from.w + b * to.w));
		}
	}

	/// <summary>A rigid transform (rotation, then translation), which is all that a Transform here holds.</summary>
	public struct Matrix4x4
	{
		public Quaternion rotation;
		public Vector3 position;
		public static readonly Matrix4x4 identity = new Matrix4x4 { rotation = Quaternion.identity };
		public Vector3 MultiplyPoint3x4(Vector3 point) { return rotation * point + position; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public enum KeyCode { R }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return Engine.released == key; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// A fixed 1/60 s per frame scaled by timeScale, where Unity measures the real frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.frame * timeScale; } }
	}

	public static class Application
	{
		public static string bundleIdentifier;
		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.quit = true; }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>Every saved value by key; the player keeps them in a file between starts.</summary>
		public static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Sprite : Object { }

	/// <summary>
	/// Load never gives null here, while Unity gives null for a path with no asset.
	/// </summary>
	public static class Resources
	{
		/// <summary>There is no art: a blank asset named after its path.</summary>
		public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color;

		/// <summary>There is no scene view: the cube is printed, its centre in world space.</summary>
		public static void DrawCube(Vector3 center, Vector3 size)
		{
			Console.WriteLine("Gizmos.DrawCube at " + matrix.MultiplyPoint3x4(center) + " size " + size + " " + color);
		}
	}
}
