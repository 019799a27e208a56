// Stand-in for the SmoothFollow camera script of Unity's standard assets: the camera stays distance
// behind and height above its target and looks at it, without easing.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;

	public void SetTarget (Transform t) {
		target = t;
	}

	void LateUpdate () {
		if (target == null) return;
		transform.position = target.position + target.rotation * new Vector3 (0, 0, -distance) + new Vector3 (0, height, 0);
		transform.LookAt (target);
	}
}
