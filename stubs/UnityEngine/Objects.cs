// Stand-in for the Unity engine: the scene's objects, their components and the frame loop that a
// host program drives. Nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original;
			GameObject copia = new GameObject (o.name + "(Clone)");
			copia.tag = o.tag;
			copia.transform.position = position;
			copia.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components) {
				copia.components.Add (c.copy (copia));
			}
			return copia;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy (Object obj) {
			Engine.destroyed.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		// Like the engine's, a new object joins the loaded scene.
		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method, public or private, on each script of the object.
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.call (b, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (o => o.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		// A copy with the same field values, on another object.
		internal Component copy (GameObject g) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = g;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	// Its box is what its transform's position and localScale span.
	public class Collider2D : Behaviour {
		public bool OverlapPoint (Vector3 point) {
			Vector3 p = transform.position, s = transform.localScale;
			return enabled && Math.Abs (point.x - p.x) <= s.x / 2 && Math.Abs (point.y - p.y) <= s.y / 2;
		}

		internal bool overlaps (Collider2D other) {
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 sa = transform.localScale, sb = other.transform.localScale;
			return Math.Abs (a.x - b.x) < (sa.x + sb.x) / 2 && Math.Abs (a.y - b.y) < (sa.y + sb.y) / 2;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () {
			Console.WriteLine (gameObject.name + " plays its sound");
			isPlaying = true;
		}
	}

	// The engine's frame loop, which the host drives: not part of the engine's own API.
	public static class Engine {
		// The scenes in build order; a scene's index is Application.loadedLevel.
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal static string nextScene;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		public static string loadedScene { get { return scenes [Application.loadedLevel].name; } }

		// Drops the current objects and builds those of the named scene.
		public static void Load (string name) {
			objects.Clear ();
			destroyed.Clear ();
			started.Clear ();
			touching.Clear ();
			nextScene = null;
			Application.loadedLevel = scenes.FindIndex (s => s.name == name);
			scenes [Application.loadedLevel].build ();
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in scripts) {
				if (b.enabled && started.Add (b)) {
					call (b, "Start");
				}
			}
			triggers ();
			foreach (MonoBehaviour b in scripts) {
				if (b.enabled) {
					call (b, "Update");
				}
			}
			objects.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			if (nextScene != null) {
				Load (nextScene);
			}
		}

		// OnTriggerEnter2D to both objects of each pair of enabled colliders that begins to overlap.
		static void triggers () {
			List<Collider2D> cs = objects.SelectMany (o => o.components.OfType<Collider2D> ()).Where (c => c.enabled).ToList ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < cs.Count; i++) {
				for (int j = i + 1; j < cs.Count; j++) {
					if (cs [i].overlaps (cs [j]) && now.Add ((cs [i], cs [j])) && !touching.Contains ((cs [i], cs [j]))) {
						cs [i].gameObject.SendMessage ("OnTriggerEnter2D", cs [j]);
						cs [j].gameObject.SendMessage ("OnTriggerEnter2D", cs [i]);
					}
				}
			}
			touching = now;
		}

		internal static void call (MonoBehaviour b, string method, params object[] args) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (b, args);
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Loaded at the end of the frame; the last scene asked for wins.
		public static void LoadScene (string sceneName) {
			Engine.nextScene = sceneName;
		}
	}
}
