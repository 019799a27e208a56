/*
 * Tracks crates that the forklift lifts and sets down, then hands control to the truck. A crate
 * raised to local height 6.75 or more counts once as lifted and is tagged picked. Touching a body
 * collider afterwards tags it dropped and counts again, so the shared count grows by two per
 * crate. The green marker follows position[count]. At count 6 on an even-numbered scene, truckSet
 * moves control and camera to the truck. Crashes into Stone send game-over code 3 to the Main
 * Camera.
 */
using UnityEngine;

public class PickUp : MonoBehaviour {
    private bool picked;
    public Transform[] position;
    public Transform green;
    /// <summary>
    /// Every PickUp in the scene shares this one tally, and each Start resets it to 0.
    /// </summary>
    public static int count;
    public static bool shiftControl;
    public GameObject lifter;
    public GameObject fork , up ,down;
    bool gameOver;
    public Transform arrow;
    /// <summary>
    /// Local z for the next crate placed on the truck: it starts at -0.5 and each drop adds 0.25,
    /// so three drops land at -0.25, 0 and 0.25.
    /// </summary>
    public static float zz;
    GameObject truck;
    public GameObject truckArrow;
	public static bool moveForward;

	// Use this for initialization
	void Start () {
		moveForward = false;
        truck = GameObject.Find("Truck");
        zz = -0.5f;
        gameOver = false;
        shiftControl = false;
        count = 0;
        picked = false;
	}
	
	// Update is called once per frame
	void Update () {

     

        if (transform.localPosition.y >= 6.75f && !picked)
        {
            count++;
            gameObject.tag = "picked";
            picked = true;
            
        }

        if (count < 6)
        {
            // Only entries 0 to 5 are read, so position needs at least six elements.
            green.localPosition = position[count].transform.localPosition;
        }
        

        if (count == 6 && !shiftControl && Application.loadedLevel%2==0)
        {
            shiftControl = true;
            
            // shiftControl is set before the Invoke so that later frames with count at 6 don't
            // schedule the handoff again.
            Invoke("truckSet",3);
        }
        if(tag=="dropped")
        {
            // This runs every frame while the crate is tagged dropped, so the crate stays upright
            // and without physics once it rests.
            Destroy(gameObject.GetComponent<Rigidbody>());
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }

    }

    void OnCollisionEnter(Collision collided)
    {
        if (collider.tag == "picked" && picked && collided.collider.tag == "body")
        {
            gameObject.tag = "dropped";
            picked = false;
            // Both this crate's collider and its child's are turned off, so the dropped crate no
            // longer collides.
            transform.GetChild(0).GetComponent<BoxCollider>().enabled=false;

            GetComponent<BoxCollider>().enabled = false;
            
            zz = zz + 0.25f;
            count++;

            if (Application.loadedLevel % 2 == 0)
            {
                transform.parent = truck.transform;
                transform.localPosition = new Vector3(-0.01300049f,0.114f,zz);
            }
        }

        if (collider.tag == "picked" && collided.collider.tag=="Stone" && !gameOver)
        {
            gameOver = true;
            GameObject.Find("Main Camera").SendMessage("GameOverMessage", 3);
        }
        if (collider.tag == "Untagged" && collided.collider.tag == "body" && !gameOver)
        {
            gameOver = true;
            GameObject.Find("Main Camera").SendMessage("GameOverMessage", 3);
            
        }
    }
    void truckSet()
    {
        green.gameObject.SetActive(false);
        Invoke("disableControls", 2);

        lifter.gameObject.GetComponent<CarController>().enabled = false;
        lifter.gameObject.GetComponent<Rotation>().enabled = false;
        lifter.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
        fork.gameObject.GetComponent<BoxCollider>().enabled = false;

        GameObject.Find("Truck").GetComponent<Rigidbody>().isKinematic=false;
        GameObject.Find("Truck").GetComponent<CarController>().enabled = true;

		moveForward = true;

        GameObject.Find("Truck").GetComponent<Rotation>().enabled = true;
        truckArrow.SetActive(true);


        // Triggered stops setting the camera once shiftControl is true, so this truck target stays
        // in place.
        GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(GameObject.Find("Truck").transform);
        GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = 3;
        GameObject.Find("Main Camera").GetComponent<SmoothFollow>().height = 1;
    }
    void disableControls()
    {
        up.SetActive(false);
        down.SetActive(false);
    }

    void OnCollisionStay(Collision collisionInfo)
    {
       foreach (ContactPoint contact in collisionInfo.contacts)
        {
            
            if ( contact.thisCollider.tag=="picked" && contact.otherCollider.tag=="Stone" && !gameOver)
            {
                
                gameOver = true;

                GameObject.Find("Main Camera").SendMessage("GameOverMessage", 3);

                
            }
        }
    }

    void enableCollider()
    {
        fork.gameObject.GetComponent<BoxCollider>().enabled = true;
    }

}
