// A stand-in for the Unity engine: only what the game's scripts and the example call. RunFrames, TypeKey and ClearScene are its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		/// <summary>
		/// Destroy marks the object at once, so Find stops returning it in the same frame; Unity
		/// delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (Object thing) { thing.Remove (); }
		internal virtual void Remove () { destroyed = true; }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public bool activeSelf = true;
		public Transform transform;
		public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); scene.Add (this); }
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new () { T component = new T { gameObject = this, transform = transform }; components.Add (component); return component; }
		public T GetComponent<T> () where T : Component { return components.Find (component => component is T) as T; }
		public static GameObject Find (string name) { return scene.Find (thing => thing.name == name && thing.activeSelf && !thing.destroyed); }
		/// <summary>
		/// A message that no component answers is ignored silently here, whereas Unity's
		/// SendMessage logs an error when it has no receiver by default.
		/// </summary>
		public void SendMessage (string methodName) { foreach (Component component in components.ToArray ()) { (component as MonoBehaviour)?.Call (methodName); } }
		internal override void Remove () { destroyed = true; components.ForEach (component => component.destroyed = true); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform;
		internal override void Remove () { destroyed = true; gameObject.components.Remove (this); }
	}

	public class MonoBehaviour : Component
	{
		static List<(MonoBehaviour owner, IEnumerator routine, float until)> waiting = new List<(MonoBehaviour, IEnumerator, float)> ();
		static int frame;
		bool started;

		public void StartCoroutine (string methodName) { Resume (this, (IEnumerator) Call (methodName)); }

		internal object Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return destroyed || gameObject.destroyed || method == null ? null : method.Invoke (this, null);
		}

		static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.destroyed && routine.MoveNext ())
			{
				waiting.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		static void Each (Action<MonoBehaviour> action)
		{
			foreach (GameObject thing in GameObject.scene.ToArray ())
			{
				foreach (Component component in thing.components.ToArray ())
				{
					if (component is MonoBehaviour behaviour && thing.activeSelf && !behaviour.destroyed)
					{
						action (behaviour);
					}
				}
			}
		}

		// Frames of a tenth of a second: Start before a behaviour's first Update, then Update, then the coroutines whose wait is over.
		public static void RunFrames (float seconds)
		{
			for (int count = (int) Math.Round (seconds * 10); count > 0; count--)
			{
				Time.time = ++frame / 10f;
				Each (behaviour => { if (!behaviour.started) { behaviour.started = true; behaviour.Call ("Start"); } });
				Each (behaviour => behaviour.Call ("Update"));
				foreach (var wait in waiting.ToArray ())
				{
					if (Time.time >= wait.until - 0.001f)
					{
						waiting.Remove (wait);
						Resume (wait.owner, wait.routine);
					}
				}
			}
		}

		public static void TypeKey (KeyCode key)
		{
			Event.current = new Event { isKey = true, keyCode = key };
			Each (behaviour => behaviour.Call ("OnGUI"));
			Event.current = new Event ();
		}

		public static void ClearScene ()
		{
			GameObject.scene.Clear ();
			waiting.Clear ();
			frame = 0;
			Time.time = 0;
			Application.loadedLevelName = null;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 right = new Vector3 (1, 0, 0);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance (Vector3 a, Vector3 b) { return (float) Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion (0, 0, 0, 1);
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			float length = Vector3.Distance (axis, new Vector3 ()), half = angle * (float) Math.PI / 360, sin = (float) Math.Sin (half) / length;
			return new Quaternion (axis.x * sin, axis.y * sin, axis.z * sin, (float) Math.Cos (half));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public static class Mathf { public static float Sin (float f) { return (float) Math.Sin (f); } }
	public static class Random { static System.Random random = new System.Random (); public static float Range (float min, float max) { return min + (float) random.NextDouble () * (max - min); } }
	public static class Time { public static float time; }
	public static class Debug { public static void Log (object message) { Console.WriteLine (message); } }
	/// <summary>
	/// LoadLevel only records and prints the name; Unity would replace the scene.
	/// </summary>
	public static class Application { public static string loadedLevelName; public static void LoadLevel (string name) { loadedLevelName = name; Console.WriteLine ("Loaded level " + name); } }
	public class WaitForSeconds { public float seconds; public WaitForSeconds (float seconds) { this.seconds = seconds; } }
	public class Material : Object { public Texture mainTexture; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	/// <summary>
	/// Only prints the clip's name; Unity plays the clip through a temporary audio source.
	/// </summary>
	public static class AudioSource { public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine ("Playing " + clip.name); } }
	public class Renderer : Component { public bool enabled = true; }
	/// <summary>
	/// Play sets isPlaying for good; in Unity it returns to false when the animation ends.
	/// </summary>
	public class Animation : Component { public bool isPlaying; public void Play () { isPlaying = true; } }
	public class Event { public static Event current = new Event (); public bool isKey; public KeyCode keyCode; }
	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }
}
