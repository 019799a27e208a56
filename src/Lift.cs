/*
 * Moves a fork object up or down while the left mouse button is held over a collider named
 * "upButton" or "downButton", found by a ray from hcamera through the pointer. Each frame shifts
 * the fork's local height by 0.0005 within lowerLimit and upperLimit, and those limits are reset
 * from the distance to the object named "Truck".
 */
using UnityEngine;

public class Lift : MonoBehaviour {

	RaycastHit hit;
	Ray ray;

	public Camera hcamera;
	public GameObject fork;

	bool up;
	bool down; 

	public GameObject lifterCamera;

	GameObject upButton;
	GameObject downButton;

	public float upperLimit;
	public float lowerLimit;
	private float dist;


	private Sprite pressed;
	private Sprite upNormal;
	private Sprite downNormal;

	private Touch touch;

	void Start () {
		upButton = GameObject.Find ("upButton");
		downButton = GameObject.Find ("downButton");
		pressed = Resources.Load ("GearAndBreak/pressed", typeof(Sprite)) as Sprite;
		downNormal = Resources.Load ("GearAndBreak/pull-down", typeof(Sprite)) as Sprite; 
		upNormal = Resources.Load ("GearAndBreak/left-up", typeof(Sprite)) as Sprite; 
		lowerLimit = -0.0075f;
		up = false;
		down = false;
	}
	
	// Update is called once per frame
	void Update () {
		ray =  hcamera.ScreenPointToRay(Input.mousePosition);
		dist = Vector3.Distance(transform.position, GameObject.Find("Truck").transform.position);
		if(Physics.Raycast(ray,out hit)){
			// Holding on one button clears the other flag, so only one direction is active at a
			// time. Releasing over a button clears its flag.
			if(Input.GetMouseButton(0)){
				if(hit.collider.name == "upButton"){
					up = true;
					down = false;
				}
				if(hit.collider.name == "downButton"){
					up = false;
					down = true;
				}
			}
			if(Input.GetMouseButtonUp(0)){
				if(hit.collider.name == "upButton"){
					up = false;
				}
				if(hit.collider.name == "downButton"){
					down = false;
				}
			}
			// The fork only moves in frames where the ray hits some collider. Going from -0.0075
			// to 0.018 takes 51 steps of 0.0005.
			if(up){
				if(fork.transform.localPosition.y < upperLimit){
					fork.transform.localPosition = new Vector3(fork.transform.localPosition.x,fork.transform.localPosition.y+ 0.0005f,fork.transform.localPosition.z);
				}
			}
			if(down){
				if(fork.transform.localPosition.y > lowerLimit ){
					fork.transform.localPosition = new Vector3(fork.transform.localPosition.x,fork.transform.localPosition.y - 0.0005f,fork.transform.localPosition.z);
				}
			}
			// Within 0.85 units of the truck the range becomes 0.01745 to 0.04. Farther away,
			// upperLimit is only set on odd level indices and keeps its previous value on even
			// ones.
			if (dist < 0.85f) {
				lowerLimit = 0.01745f;
				upperLimit = 0.04f;
			} else {
				lowerLimit = -0.0075f;
				if(Application.loadedLevel %2 !=0) {	
				upperLimit = 0.018f;
				}
			}
		}
	}


	void OnTriggerEnter(Collider entered) {
		if (entered.collider.tag == "truck") {
		}
	}

	void OnTriggerExit(Collider left) {
		if (left.collider.tag == "truck") {
		}
	}
}
