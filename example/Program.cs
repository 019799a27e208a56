// The start: plays Unity's part. It opens scene 0, reads one command a line from standard input,
// feeds the input, runs the frames and sends the collision and trigger messages that Unity's
// physics would. The commands are listed in the README.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	static bool held;

	static Program () {
		Engine.BuildScene = Scenes.Build;
	}

	public static void Main () {
		Engine.Load (0);
		string line;
		while ((line = Console.ReadLine ()) != null && Do (line)) { }
	}

	/// Runs one command; false once the game has quit.
	public static bool Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.Length == 0 ? "" : w[0]) {
			case "": break;
			case "wait":
				for (int i = (int)Math.Round (Number (w[1]) * 60); i > 0 && !Engine.quit; i--) Engine.Frame (held);
				break;
			case "click":
				Point (w);
				Engine.Frame (true);
				Engine.Frame (held = false);
				break;
			case "hold":
				Point (w);
				Engine.Frame (held = true);
				break;
			case "release":
				Engine.Frame (held = false);
				break;
			case "key":
				Engine.Frame (held, Enum.Parse<KeyCode> (w[1]));
				break;
			case "load":
				Engine.Load (int.Parse (w[1]));
				break;
			case "move":
				Get (string.Join (' ', w[1..^3])).transform.position = new Vector3 (Number (w[^3]), Number (w[^2]), Number (w[^1]));
				break;
			case "hit":
				Collide (Get (w[1]), Get (w[2]));
				Collide (Get (w[2]), Get (w[1]));
				break;
			case "enter":
			case "leave":
				string message = w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
				Engine.Send (Get (w[1]), message, Get (w[2]).GetComponent<Collider> ());
				Engine.Send (Get (w[2]), message, Get (w[1]).GetComponent<Collider> ());
				break;
			case "show":
				Show (Get (string.Join (' ', w[1..])));
				break;
			default:
				throw new FormatException ();
			}
		} catch (Exception) {
			Console.WriteLine ("Cannot do: " + line);
		}
		return !Engine.quit;
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static GameObject Get (string name) => Engine.objects.First (o => o.name == name);

	/// The mouse goes to a screen point, or over a named object as the first enabled camera sees it.
	static void Point (string[] w) {
		if (float.TryParse (w[1], CultureInfo.InvariantCulture, out float x)) {
			Input.mousePosition = new Vector3 (x, Number (w[2]), 0);
			return;
		}
		Transform view = Engine.PointerCamera ().transform;
		Vector3 p = Quaternion.Inverse (view.rotation) * (Get (string.Join (' ', w[1..])).transform.position - view.position);
		Input.mousePosition = new Vector3 (p.x, p.y, 0);
	}

	/// a touches b: OnCollisionEnter, then OnCollisionStay.
	static void Collide (GameObject a, GameObject b) {
		Collider mine = a.GetComponent<Collider> (), other = b.GetComponent<Collider> ();
		Collision collision = new Collision { collider = other, contacts = new[] { new ContactPoint { thisCollider = mine, otherCollider = other } } };
		Engine.Send (a, "OnCollisionEnter", collision);
		Engine.Send (a, "OnCollisionStay", collision);
	}

	static void Show (GameObject o) {
		string s = o.name + " position " + o.transform.position + " rotation " + o.transform.eulerAngles + " tag " + o.tag + " active " + o.activeSelf;
		if (o.GetComponent<UnityEngine.UI.Text> () is UnityEngine.UI.Text text) s += " text " + text.text;
		if (o.GetComponent<Camera> () is Camera camera) s += " fieldOfView " + camera.fieldOfView.ToString (CultureInfo.InvariantCulture);
		if (o.GetComponent<MotionBlur> () is MotionBlur blur) s += " blurAmount " + blur.blurAmount.ToString ("0.###", CultureInfo.InvariantCulture);
		if (o.GetComponent<Rigidbody> () is Rigidbody body) s += " centerOfMass " + body.centerOfMass;
		Console.WriteLine (s);
	}
}
