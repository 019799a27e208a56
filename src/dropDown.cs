/*
 * Counts crates that the forklift lifts and sets down on a body collider, and ends the level once
 * the shared count reaches 6. A crate adds one when raised to local height 6.75 or more and one
 * when dropped, and the green marker moves to position[count]. A lifted crate hitting Stone, or an
 * untagged crate touching a body collider, sends game-over code 3. That sets this crate's gameOver
 * flag, which blocks level completion from it.
 */
using UnityEngine;

public class dropDown : MonoBehaviour
{
    private bool picked;
    public Transform[] position;
    public Transform green;
    /// <summary>
    /// This is static, so every dropDown crate adds to the same tally, and each Start resets it to
    /// 0.
    /// </summary>
    public static int count;
    public static bool shiftControl;
    public GameObject lifter;
    public GameObject fork , up ,down;
    bool gameOver;
    public Transform arrow;
    public static float zz;
    GameObject truck;

    // Use this for initialization
    void Start()
    {
        truck = GameObject.Find("Truck");
        zz = -0.5f;
        gameOver = false;
        shiftControl = false;
        count = 0;
        picked = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The picked flag lets a crate count as lifted only once per lift; a drop clears it, so a
        // new lift counts again.
        if (transform.localPosition.y >= 6.75f && !picked)
        {
            count++;
            gameObject.tag = "picked";
            picked = true;

        }

        if (count < 6)
        {
            green.localPosition = position[count].transform.localPosition;
        }
        
       
        // shiftControl makes levelCompleted get scheduled once.
        if (count == 6 && !gameOver && !shiftControl)
        {
            shiftControl = true;

            Invoke("levelCompleted", 3);
        }
        if (tag == "dropped")
        {
            // This repeats every frame once the crate is dropped, leaving it upright and without
            // physics.
            Destroy(gameObject.GetComponent<Rigidbody>());
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }

    }

    void OnCollisionEnter(Collision collided)
    {
        if (collider.tag == "picked" && picked && collided.collider.tag == "body")
        {
            
            // The fork stops colliding until enableCollider turns its collider back on 5 seconds
            // later. Unlike in PickUp, the crate keeps its own colliders and is not moved onto the
            // truck.
            fork.gameObject.GetComponent<BoxCollider>().enabled = false;
           Invoke("enableCollider", 5);
            gameObject.tag = "dropped";
            picked = false;
            zz = zz + 0.25f;
            count++;
        }

        if (collider.tag == "picked" && collided.collider.tag == "Stone" && !gameOver)
        {
            gameOver = true;
            GameObject.Find("Main Camera").SendMessage("GameOverMessage", 3);
        }
        // An unlifted crate touching a body collider counts as a crash, not a drop.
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

        GameObject.Find("Truck").GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("Truck").GetComponent<CarController>().enabled = true;

        GameObject.Find("Truck").GetComponent<Rotation>().enabled = true;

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

            if (contact.thisCollider.tag == "picked" && contact.otherCollider.tag == "Stone" && !gameOver)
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

    /// <summary>
    /// Sends code 1 once; gameOver stops a later crash message from this crate.
    /// </summary>
    void levelCompleted() {
    
        gameOver = true;
        GameObject.Find("Main Camera").SendMessage("GameOverMessage", 1);
    }

    }
