// Stand-in for the Unity engine (UnityEngine.dll): vectors, rotations and the maths helpers that the
// game's scripts call. Rotations follow Unity's conventions: left-handed, Euler angles in degrees
// applied in Z, X, Y order.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		/// <summary>
		/// Any index other than 0 or 1 gives z, and there is no setter; Unity's indexer also sets
		/// and throws for indices outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:0.####}, {1:0.####}, {2:0.####})", x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		static Quaternion Turn (float degrees, Vector3 axis) {
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin (half);
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) =>
			Turn (y, new Vector3 (0, 1, 0)) * Turn (x, new Vector3 (1, 0, 0)) * Turn (z, new Vector3 (0, 0, 1));

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		/// Normalised blend, taking the shorter way round.
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp (t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
			Quaternion q = new Quaternion (a.x + (b.x * s - a.x * t), a.y + (b.y * s - a.y * t), a.z + (b.z * s - a.z * t), a.w + (b.w * s - a.w * t));
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		/// Angles from 0 to 360 that Euler turns back into this rotation.
		public Vector3 eulerAngles {
			get {
				float pitch = (float)(Math.Asin (Mathf.Clamp (2 * (w * x - y * z), -1, 1)) * 180 / Math.PI);
				float yaw = Mathf.Angle (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float roll = Mathf.Angle (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Mathf.Repeat (pitch), Mathf.Repeat (yaw), Mathf.Repeat (roll));
			}
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct LayerMask {
		public int value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0, 1);
		public static int RoundToInt (float f) => (int)Math.Round (f);
		internal static float Angle (float y, float x) => (float)(Math.Atan2 (y, x) * 180 / Math.PI);
		internal static float Repeat (float degrees) => (degrees % 360 + 360) % 360;

		/// Eases an angle toward target the shorter way round, as a critically damped spring that
		/// takes about smoothTime to get there.
		public static float SmoothDampAngle (float current, float target, ref float currentVelocity, float smoothTime) {
			// Unlike Unity's SmoothDampAngle, there is no maxSpeed argument or clamp and no check
			// that stops the result overshooting the target.
			target = current + (Repeat (target - current + 180) - 180);
			float omega = 2 / smoothTime;
			float x = omega * Time.deltaTime;
			float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float pull = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * pull) * decay;
			return target + (change + pull) * decay;
		}
	}
}
