/*
 * Plays a click on mouse press, and on release loads the scene whose index is stored under
 * selectedLevel in PlayerPrefs, or scene 0 if that key was never set.
 */
using UnityEngine;

public class Select : MonoBehaviour {

    public AudioClip clickSound;

	// Use this for initialization
	void Start () {

        transform.gameObject.AddComponent<AudioSource>();
        transform.gameObject.AddComponent<AudioListener>();
        clickSound = Resources.Load<AudioClip>("Sounds/click");
	}
	
	// Update is called once per frame
	void Update () {

       
	}

   
    void OnMouseDown()
    {
        audio.PlayOneShot(clickSound);
    }

    void OnMouseUp()
    {
        Application.LoadLevel(PlayerPrefs.GetInt("selectedLevel"));
    }

}
