// Stand-in for the Unity engine (the host, not rebuilt here): components, behaviours and the transform.
// Messages (Awake, OnEnable, Start, Update, OnCollisionEnter) are found by name, as the engine does.
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		/// <summary>With no hierarchy, the object's own components.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.components.OfType<T>().ToArray(); }

		internal MethodInfo Method(string name) {
			return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal object Send(string name, object arg = null) {
			var m = Method(name);
			var args = m == null || m.GetParameters().Length == 0 ? null : new[] { arg };
			return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken, started;

		internal void Wake() {
			if (!awoken) {
				awoken = true;
				Send("Awake");
			}
			if (enabled)
				Send("OnEnable");
		}

		public void Invoke(string method, float delay) { InvokeRepeating(method, delay, 0); }

		public void InvokeRepeating(string method, float delay, float rate) {
			Frames.jobs.Add(new Job { owner = this, name = method, at = Time.time + delay, every = rate });
		}

		public void CancelInvoke() { Frames.jobs.RemoveAll(j => ReferenceEquals(j.owner, this) && j.routine == null); }

		/// <summary>Runs the coroutine to its first yield now, and on from there as the frames go.</summary>
		public void StartCoroutine(string method) {
			var job = new Job { owner = this, name = method, routine = (IEnumerator)Send(method) };
			Frames.jobs.Add(job);
			job.Fire();
		}

		public void StopCoroutine(string method) {
			Frames.jobs.RemoveAll(j => ReferenceEquals(j.owner, this) && j.routine != null && j.name == method);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>With no parent, the same as position.</summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void Translate(Vector3 v, Space relativeTo = Space.Self) {
			position += relativeTo == Space.Self ? rotation * v : v;
		}

		public void Rotate(Vector3 eulers, Space relativeTo) {
			var q = Quaternion.Euler(eulers);
			rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
		}

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

		public void LookAt(Transform target) {
			if (target.position != position)
				rotation = Quaternion.LookRotation(target.position - position);
		}
	}
}
