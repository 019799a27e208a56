// Stand-in for the Unity engine (UnityEngine.dll): cameras, colliders, rays, rigidbodies, sound,
// navigation and UI text, with only the members that the game's scripts call. There is no physics
// simulation: a collider is a unit cube around its object's position, and the example sends the
// collision and trigger messages that Unity's physics would.
using System;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public Ray ScreenPointToRay (Vector3 position) =>
			new Ray (transform.position + transform.rotation * new Vector3 (position.x, position.y, 0), transform.rotation * Vector3.forward);
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) =>
			Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1);

		/// The nearest enabled collider of an active object on a layer in layerMask; a ray that
		/// starts inside a collider does not hit it.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (Collider c in Engine.objects.Select (o => o.GetComponent<Collider> ())) {
				if (c == null || !c.enabled || !c.gameObject.activeInHierarchy || (layerMask & 1 << c.gameObject.layer) == 0) continue;
				Vector3 centre = c.transform.position;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float low = (centre[i] - 0.5f - origin[i]) / d[i], high = (centre[i] + 0.5f - origin[i]) / d[i];
					if (float.IsNaN (low) || float.IsNaN (high)) continue;
					enter = Math.Max (enter, Math.Min (low, high));
					exit = Math.Min (exit, Math.Max (low, high));
				}
				if (enter >= 0 && enter <= exit && enter < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = enter };
			}
			return hitInfo.collider != null;
		}
	}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint {
		public Collider thisCollider, otherCollider;
	}

	public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public bool isKinematic;
		public Vector3 centerOfMass;
	}

	public class AudioClip : Object { }
	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("Sound " + clip.name);
	}

	public class Sprite : Object { }
	public struct Touch { }

	/// Moves its object straight to the destination at speed.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 destination;
		bool moving;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return moving = true;
		}

		void Update () {
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			if (moving) transform.position = way.magnitude <= step ? destination : transform.position + way * (step / way.magnitude);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}
