// Stand-in for the Unity engine (the host, not rebuilt here): time, input, application, prefs, log,
// collisions and the UI label. The start (host/) sets the input and reads Application.quitRequested.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	/// <summary>Game time: each frame's time times timeScale.</summary>
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Input {

		public static readonly HashSet<string> keys = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(string name) { return keys.Contains(name); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out var v) ? v : 0f; }
	}

	public static class Application {

		public static bool quitRequested;

		public static void Quit() { quitRequested = true; }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Frames.nextScene = name; }
	}

	/// <summary>Kept in a file in the working folder, so that values last between runs.</summary>
	public static class PlayerPrefs {

		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, int> prefs;

		/// <summary>Read from the file once; every SetInt writes it back.</summary>
		static Dictionary<string, int> Load() {
			if (prefs == null)
				prefs = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return prefs;
		}

		public static int GetInt(string key) { return Load().TryGetValue(key, out var v) ? v : 0; }

		public static void SetInt(string key, int value) {
			Load()[key] = value;
			File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() {
			prefs = null;
			File.Delete(FileName);
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public struct ContactPoint {
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
