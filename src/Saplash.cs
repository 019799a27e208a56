using UnityEngine;

/// <summary>
/// Splash scene. It loads scene 1 after one second.
/// </summary>
public class Saplash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("loadMenu", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void loadMenu()
    {
        Application.LoadLevel(1);

    }
}
