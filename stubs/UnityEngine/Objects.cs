// Stand-in for the Unity engine (UnityEngine.dll): objects, components and transforms, with only
// the members that the game's scripts call. Nothing is rendered.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// A component is removed from its object; null is ignored.
		public static void Destroy (Object obj) {
			// Only components are removed here, and at once; Unity also destroys a GameObject
			// passed to it, and it does so after the current Update loop.
			if (obj is Component c) c.gameObject.components.Remove (c);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag not defined in its tag manager is
		/// set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public void SendMessage (string methodName, object value = null) {
			if (!Engine.Send (this, methodName, value)) Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public void SendMessage (string methodName, object value = null) => gameObject.SendMessage (methodName, value);
		public Collider collider => GetComponent<Collider> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public Camera camera => GetComponent<Camera> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) => Engine.Invoke (this, methodName, time);

		/// Runs the routine to its end at once.
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext ()) { }
		}
	}

	/// World position = parent's position + parent's rotation * local position.
	public class Transform : Component {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value.x, value.y, value.z); }

		/// Keeps the world position and rotation, as Unity does.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform GetChild (int index) => children[index];

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler (Mathf.Angle (-d.y, new Vector3 (d.x, 0, d.z).magnitude), Mathf.Angle (d.x, d.z), 0);
		}
	}
}
