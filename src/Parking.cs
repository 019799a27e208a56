using UnityEngine;

/// <summary>
/// Calls the camera's "GameOverMessage" with 1 two seconds after a collider tagged "body" enters
/// this trigger.
/// </summary>
public class Parking : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnTriggerEnter(Collider entered) {

        if (entered.collider.tag == "body")
        {
            Invoke("levelCompleted",2);    
        }

    }

    /// <summary>
    /// Runs through Invoke, so the string in OnTriggerEnter must match this name.
    /// </summary>
    void levelCompleted() {
    
        GameObject.Find("Main Camera").SendMessage("GameOverMessage", 1);
    }
}
