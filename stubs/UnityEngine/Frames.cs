// Stand-in for the Unity engine's player loop (the host, not rebuilt here): runs fixed frames of 1/30 s
// for the start (host/) and the tests, and holds the objects, the pending invokes and the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Frames {

		public const float Frame = 1f / 30f;

		/// <summary>What builds each scene, by name; the start registers them.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Job> jobs = new List<Job>();
		internal static readonly List<GameObject> dying = new List<GameObject>();
		internal static string nextScene;

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Frame); i > 0 && !Application.quitRequested; i--)
				Step();
		}

		/// <summary>Due invokes and coroutines, then Start and Update, then removals, a load, and keys up.</summary>
		public static void Step() {
			Time.deltaTime = Frame * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var job in jobs.ToList())
				if (job.at <= Time.time && jobs.Contains(job))
					job.Fire();
			foreach (var go in objects.ToList())
				foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
					if (go.activeSelf && !go.destroyed && b.enabled) {
						if (!b.started) {
							b.started = true;
							b.Send("Start");
						}
						b.Send("Update");
					}
			foreach (var go in dying.ToList())
				Remove(go);
			dying.Clear();
			if (nextScene != null) {
				Load(nextScene);
				nextScene = null;
			}
			Input.keys.Clear();
		}

		/// <summary>Removes every object not kept by DontDestroyOnLoad and builds the scene.</summary>
		public static void Load(string scene) {
			foreach (var go in objects.Where(o => !o.kept).ToList())
				Remove(go);
			Scenes[scene]();
		}

		/// <summary>A new run: no objects, time 0, no input.</summary>
		public static void Reset() {
			foreach (var go in objects.ToList())
				Remove(go);
			dying.Clear();
			nextScene = null;
			Time.time = 0;
			Time.timeScale = 1f;
			Input.keys.Clear();
			Input.axes.Clear();
			Application.quitRequested = false;
		}

		static void Remove(GameObject go) {
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			objects.Remove(go);
			jobs.RemoveAll(j => ReferenceEquals(j.owner.gameObject, go));
		}
	}

	/// <summary>An invoke, a coroutine, or a delayed Destroy of the owner's object.</summary>
	class Job {

		public Component owner;
		public string name;
		public float at, every;
		public IEnumerator routine;

		public void Fire() {
			if (routine != null) {
				if (routine.MoveNext()) {
					at = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
					return;
				}
			} else if (name == null) {
				Object.Destroy(owner.gameObject);
			} else {
				owner.Send(name);
				if (every > 0) {
					at += every;
					return;
				}
			}
			Frames.jobs.Remove(this);
		}
	}
}
