/*
 * Plays a click on mouse press, and on release shows the loading object, then loads scene 3. Start
 * adds the AudioSource and AudioListener that the click plays through.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

    public AudioClip clickSound;
    public GameObject loading;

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
        loading.SetActive(true);
        Application.LoadLevel(3);
    }

}
