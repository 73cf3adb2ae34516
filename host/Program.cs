// The start: stands in for the engine's player. It loads the Loader scene, then reads one command a
// line from standard input (see the README) until its end or Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main() {
		Boot();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Boot() {
		Scenes.Register();
		Frames.Load("Loader");
	}

	public static void Run(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		if (w[0] == "wait" && w.Length == 2 && Number(w[1], out var seconds)) {
			Frames.Run(seconds);
		} else if (w[0] == "click" && w.Length == 3) {
			var go = Find(w[1]);
			if (go != null && go.Has(w[2]))
				go.SendMessage(w[2]);
			else if (go != null)
				Console.WriteLine("unknown method: " + w[2]);
		} else if (w[0] == "hit" && w.Length == 3) {
			var a = Find(w[1]);
			var b = Find(w[2]);
			if (a != null && b != null) {
				a.SendMessage("OnCollisionEnter", Touch(a, b));
				b.SendMessage("OnCollisionEnter", Touch(b, a));
				Frames.Step();
			}
		} else if (w[0] == "key" && w.Length == 2) {
			Input.keys.Add(w[1]);
			Frames.Step();
		} else if (w[0] == "axis" && w.Length == 3 && Number(w[2], out var value)) {
			Input.axes[w[1]] = value;
		} else if (w[0] == "show" && w.Length == 1) {
			Show();
		} else {
			Console.WriteLine("unknown command: " + line);
		}
	}

	static bool Number(string s, out float value) {
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>An active object by name, or else by tag.</summary>
	static GameObject Find(string name) {
		var go = GameObject.Find(name) ?? GameObject.FindGameObjectsWithTag(name).FirstOrDefault();
		if (go == null)
			Console.WriteLine("unknown object: " + name);
		return go;
	}

	/// <summary>What self touches of other: a contact at other's position, facing self.</summary>
	static Collision Touch(GameObject self, GameObject other) {
		var normal = self.transform.position - other.transform.position;
		if (normal == Vector3.zero)
			normal = Vector3.up;
		var contact = new ContactPoint { point = other.transform.position, normal = normal };
		return new Collision { gameObject = other, contacts = new[] { contact } };
	}

	/// <summary>What a screen would show: the scenes' active objects, the labels, and the clones by tag.</summary>
	static void Show() {
		var active = Frames.objects.Where(o => o.activeSelf).ToList();
		var clones = active.Where(o => o.name.EndsWith("(Clone)")).ToList();
		Console.WriteLine("time " + Time.time.ToString("0.0", CultureInfo.InvariantCulture));
		Console.WriteLine("on: " + string.Join(" ", active.Except(clones).Select(o => o.name + At(o.transform.position))));
		foreach (var label in active.Select(o => o.GetComponent<Text>()).Where(t => t != null))
			Console.WriteLine(label.gameObject.name + ": " + label.text);
		Console.WriteLine("clones: " + string.Join(", ", clones.GroupBy(o => o.tag).Select(g => g.Key + " " + g.Count())));
	}

	/// <summary>"@x,y,z" where the object is off the origin.</summary>
	static string At(Vector3 p) {
		return p == Vector3.zero ? "" : FormattableString.Invariant($"@{p.x:0.##},{p.y:0.##},{p.z:0.##}");
	}
}
