using UnityEngine;

/// <summary>
/// Turns this object toward "Parking" on every frame.
/// </summary>
public class lookAt : MonoBehaviour {

    GameObject parking;

	// Use this for initialization
	void Start () {
        parking = GameObject.Find("Parking");
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(parking.transform);
	}
}
