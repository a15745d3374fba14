// Stand-in for the Unity engine: values, time, chance, the log, the player's preferences, the
// application and the input, whose state the host program sets.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion ();
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static System.Random azar = new System.Random ();

		// The upper bound is excluded.
		public static int Range (int min, int max) {
			return azar.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)azar.NextDouble () * (max - min);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> valores = new Dictionary<string, object> ();

		public static void SetInt (string key, int value) {
			valores [key] = value;
		}

		public static int GetInt (string key) {
			return valores.TryGetValue (key, out object v) ? (int)v : 0;
		}

		public static void SetString (string key, string value) {
			valores [key] = value;
		}

		public static string GetString (string key) {
			return valores.TryGetValue (key, out object v) ? (string)v : "";
		}

		public static bool HasKey (string key) {
			return valores.ContainsKey (key);
		}

		// A fresh player.
		public static void DeleteAll () {
			valores.Clear ();
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application {
		public static RuntimePlatform platform;
		public static int loadedLevel;
		// Read by the host's loop, which stops.
		public static bool quitRequested;

		public static void Quit () {
			quitRequested = true;
		}
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch {
		public TouchPhase phase;
		public Vector3 position;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static string keyDown;
		public static Touch[] touches = new Touch [0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}

		public static bool GetKeyDown (string name) {
			return name == keyDown;
		}
	}

	// The stand-in's screen is measured in world units.
	public class Camera {
		public static Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}
}
