// Stand-in for the Unity engine (the host, not rebuilt here): Object and GameObject, with no hierarchy,
// physics or rendering. Only the members that src/, host/ and the tests call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(Live(a), Live(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static Object Live(Object o) { return (object)o == null || o.destroyed ? null : o; }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// An active copy of the GameObject, or of the given component's GameObject, with copies of its
		/// components; returns the same kind that was given.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var from = original as GameObject ?? ((Component)original).gameObject;
			var go = new GameObject(from.name + "(Clone)") { tag = from.tag };
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (var c in from.components.Where(c => !(c is Transform))) {
				var copy = (Component)c.MemberwiseClone();
				if (copy is MonoBehaviour b)
					b.awoken = b.started = false;
				go.Add(copy);
			}
			return original is GameObject ? go : go.components.First(c => c.GetType() == original.GetType());
		}

		/// <summary>Removes the GameObject at the end of the frame, or after the delay.</summary>
		public static void Destroy(Object obj, float seconds = 0) {
			var go = (GameObject)obj;
			if (seconds > 0)
				Frames.jobs.Add(new Job { owner = go.transform, at = Time.time + seconds });
			else
				Frames.dying.Add(go);
		}

		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
	}

	public class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			Frames.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (activeSelf)
				(c as MonoBehaviour)?.Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>Activating wakes the behaviours; deactivating stops their coroutines.</summary>
		public void SetActive(bool value) {
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (value)
				foreach (var b in components.OfType<MonoBehaviour>().ToList())
					b.Wake();
			else
				Frames.jobs.RemoveAll(j => j.routine != null && ReferenceEquals(j.owner.gameObject, this));
		}

		/// <summary>Calls the method of that name, public or not, on each component that has it.</summary>
		public void SendMessage(string method, object arg = null) {
			foreach (var c in components.ToList())
				c.Send(method, arg);
		}

		internal bool Has(string method) { return components.Any(c => c.Method(method) != null); }

		public static GameObject Find(string name) {
			return Frames.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Frames.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}
}
