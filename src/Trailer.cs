using UnityEngine;

public class Trailer : MonoBehaviour {

	public Vector3 center_mass;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied every frame, so changes to center_mass take effect while running.
		rigidbody.centerOfMass = center_mass;
	}
}
