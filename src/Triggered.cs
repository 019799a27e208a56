using UnityEngine;

/// <summary>
/// Moves the camera to the fork while the "lifter" is inside this trigger, and back to the forklift
/// when it leaves.
/// </summary>
public class Triggered : MonoBehaviour {

    bool changeLook;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (changeLook)
        {
            // Stops as soon as PickUp or dropDown has set shiftControl, so the truck camera is not
            // overwritten.
            if ((!PickUp.shiftControl) && (!dropDown.shiftControl))
            {
                GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(GameObject.Find("lookToFork").transform);
                GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = 2;
            }
            
        }
        else
        {
            if ((!PickUp.shiftControl) && (!dropDown.shiftControl))
            {
                GameObject.Find("Main Camera").GetComponent<SmoothFollow>().SetTarget(GameObject.Find("forklifter").transform);
                GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance = 2.5f;
            }
        }
    }

    void OnTriggerEnter(Collider entered)
    {
        if (entered.collider.tag == "lifter")
        {
            changeLook = true;
           
        }
    }

    void OnTriggerExit(Collider left)
    {

        if (left.collider.tag == "lifter")
            changeLook = false;
        
    }
}
