// Plain stand-in for the Unity engine: what the scripts call, and a frame step for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Ray { public Vector2 origin, direction; }
	public struct RaycastHit { public Transform transform; }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum TouchPhase { Began, Moved }
	public struct Touch { public TouchPhase phase; public Vector2 position; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen { public static int sleepTimeout; }
	public static class AudioListener { public static bool pause; }
	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }
	public static class Time { public static float time, deltaTime, timeScale = 1; }

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector2 mousePosition;
		public static int buttonUp = -1;
		public static bool GetMouseButtonUp (int button) => button == buttonUp;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new ();
		public static int GetInt (string key) => values.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => values [key] = value;
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";

		public static void LoadLevel (string name) {
			GameObject.all.Clear ();
			MonoBehaviour.invokes.Clear ();
			loadedLevelName = name;
			Debug.Log ("Loaded scene " + name);
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var due = MonoBehaviour.invokes.Where (i => i.at <= Time.time).ToList ();
			MonoBehaviour.invokes.RemoveAll (due.Contains);
			due.ForEach (i => GameObject.call (i.target, i.method));
			foreach (GameObject o in GameObject.all.ToArray ())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ())
					if (o.activeSelf && b.enabled) {
						if (!b.started) { b.started = true; GameObject.call (b, "Start"); }
						GameObject.call (b, "Update");
					}
			Input.buttonUp = -1;
			Input.touches = new Touch[0];
		}
	}

	public class GameObject {
		internal static List<GameObject> all = new ();
		internal List<Component> components = new ();
		/// <summary>
		/// Any tag string is accepted here; Unity throws when a tag that is not defined is set.
		/// </summary>
		public string name, tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) => activeSelf = value;
		public static GameObject Find (string name) => all.FirstOrDefault (o => o.activeSelf && o.name == name);
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			// Awake runs here even on an inactive object; Unity delays it until the object is
			// activated.
			call (component, "Awake");
			return component;
		}

		/// <summary>
		/// A message that no component handles is skipped silently here; Unity's default
		/// SendMessage logs an error.
		/// </summary>
		public void SendMessage (string method, object value) {
			foreach (Component c in components.ToArray ())
				call (c, method, value);
		}

		// Private too, and in a base class too.
		internal static void call (object target, string method, params object[] args) {
			for (Type t = target.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) { m.Invoke (target, args); return; }
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => GetComponent<GUITexture> ();
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component { public Vector3 position; }
	public class Behaviour : Component { public bool enabled = true; }
	public class Collider : Component { public Rect rect; }
	public class TextMesh : Component { public string text; }
	public class GUITexture : GUIElement { }

	public class GUIElement : Behaviour {
		public Rect rect;
		public bool HitTest (Vector2 position) => rect.Contains (position);
	}

	public class MonoBehaviour : Behaviour {
		internal static List<(float at, MonoBehaviour target, string method)> invokes = new ();
		internal bool started;
		public void Invoke (string method, float delay) => invokes.Add ((Time.time + delay, this, method));
	}

	public class Camera : Component {
		public Ray ScreenPointToRay (Vector2 position) => new Ray { origin = position };
	}

	public static class Physics {
		public static bool Raycast (Vector2 origin, Vector2 direction, out RaycastHit hit) {
			// Direction is ignored and the first active collider in creation order whose rect
			// holds the point is hit; Unity reports the nearest hit along the ray.
			Collider c = GameObject.all.Where (o => o.activeSelf).Select (o => o.GetComponent<Collider> ()).FirstOrDefault (x => x?.rect.Contains (origin) == true);
			hit = new RaycastHit { transform = c?.transform };
			return c != null;
		}
	}
}
