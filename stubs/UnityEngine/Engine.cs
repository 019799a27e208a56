// Stand-in for the Unity engine (UnityEngine.dll): the frame that the player runs, time, input,
// scene loading, saved settings, resources, the GUI and the log. Engine is not Unity's: it is the
// part that the example calls to play the player's part. What has no screen or speaker here writes
// one console line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// Every object of the scene, active or not.
		public static readonly List<GameObject> objects = new List<GameObject> ();
		/// Builds a scene's objects when it loads.
		public static Action<int> BuildScene;
		public static bool quit;
		internal static int frames, pending = -1;
		static readonly List<(MonoBehaviour target, string method, int due)> invokes = new List<(MonoBehaviour, string, int)> ();
		static GameObject pressed;

		/// All objects and pending Invokes go, then the scene is built.
		public static void Load (int level) {
			objects.Clear ();
			invokes.Clear ();
			pressed = null;
			frames = 0;
			pending = -1;
			Application.loadedLevel = level;
			Console.WriteLine ("Loaded scene " + level);
			BuildScene?.Invoke (level);
		}

		static IEnumerable<Behaviour> Live () =>
			objects.ToList ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.ToList ()).OfType<Behaviour> ().Where (b => b.enabled);

		/// The first enabled camera: the mouse points through it.
		public static Camera PointerCamera () => Live ().OfType<Camera> ().FirstOrDefault ();

		/// One frame of 1/60 s, with the mouse button held or not through it and key down in it. As in
		/// Unity, Start comes before the frame's mouse messages.
		public static void Frame (bool mouseHeld, KeyCode key = KeyCode.None) {
			frames++;
			Input.down = mouseHeld && !Input.held;
			Input.up = Input.held && !mouseHeld;
			Input.held = mouseHeld;
			Input.key = key;
			foreach (Behaviour b in Live ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			if (Input.down && PointerCamera () is Camera camera && Physics.Raycast (camera.ScreenPointToRay (Input.mousePosition), out RaycastHit hit)) {
				pressed = hit.collider.gameObject;
				Send (pressed, "OnMouseDown");
			}
			if (Input.up && pressed != null) {
				Send (pressed, "OnMouseUp");
				pressed = null;
			}
			Phase ("Update");
			var due = invokes.Where (i => i.due <= frames).ToList ();
			invokes.RemoveAll (i => i.due <= frames);
			foreach (var i in due) Call (i.target, i.method);
			Phase ("LateUpdate");
			Phase ("OnGUI");
			Input.down = Input.up = false;
			Input.key = KeyCode.None;
			if (pending >= 0) Load (pending);
		}

		static void Phase (string message) {
			foreach (Behaviour b in Live ().Where (b => b.started)) Call (b, message);
		}

		internal static void Invoke (MonoBehaviour target, string method, float time) =>
			invokes.Add ((target, method, frames + (int)Math.Ceiling (time * 60 - 0.001)));

		/// Sends a message to every component of target that has a method of that name, private
		/// ones too; false when none has.
		public static bool Send (GameObject target, string message, object value = null) {
			bool received = false;
			foreach (Component c in target.components.ToList ()) received |= Call (c, message, value);
			return received;
		}

		/// An exception is logged and the frame goes on, as in Unity.
		static bool Call (Component target, string message, object value = null) {
			MethodInfo method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try {
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
			return true;
		}
	}

	public static class Time {
		public static float deltaTime => 1f / 60;
		public static float timeSinceLevelLoad => Engine.frames / 60f;
	}

	public enum KeyCode { None, C, R }

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool held, down, up;
		internal static KeyCode key;
		public static bool GetMouseButton (int button) => held;
		public static bool GetMouseButtonDown (int button) => down;
		public static bool GetMouseButtonUp (int button) => up;
		public static bool GetKeyDown (KeyCode k) => k == key;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// Takes effect at the end of the frame.
		public static void LoadLevel (int index) => Engine.pending = index;

		public static void Quit () {
			Console.WriteLine ("Quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url) => Console.WriteLine ("Open " + url);
	}

	/// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => ints[key] = value;
	}

	/// A blank placeholder of the asked type, named by the path.
	public static class Resources {
		public static Object Load (string path, Type systemTypeInstance) {
			Object asset = (Object)Activator.CreateInstance (systemTypeInstance);
			asset.name = path;
			return asset;
		}

		public static T Load<T> (string path) where T : Object => (T)Load (path, typeof (T));
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public class GUISkin : Object { }

	/// Draws nothing. A button is pressed on the frame the mouse button goes down inside it.
	public static class GUI {
		public static GUISkin skin;

		public static bool Button (Rect position, string text) {
			Vector3 m = Input.mousePosition;
			return Input.down && m.x >= position.x && m.x < position.x + position.width && m.y >= position.y && m.y < position.y + position.height;
		}

		public static void Box (Rect position, string text) { }
		public static void Label (Rect position, string text) { }
	}
}
