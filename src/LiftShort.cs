/*
 * Raises or lowers a fork by 0.001 local units per frame while the left button is held over a
 * collider named "upButton" or "downButton" under the pointer. Its height stays between -0.075 and
 * 0.06.
 */
using UnityEngine;

public class LiftShort : MonoBehaviour {
	
	RaycastHit hit;
	Ray ray;
	
	public Camera hcamera;
	public GameObject fork;
	
	bool up;
	bool down; 
	
	// Use this for initialization
	void Start () {
		up = false;
		down = false;
	}
	
	// Update is called once per frame
	void Update () {
		ray =  hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit)){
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
		}
		// The flags stay set after the pointer leaves the button, so the fork keeps moving until a
		// release over that button or a limit. The full range is 135 steps.
		if(up){
			if(fork.transform.localPosition.y < 0.06f){
				fork.transform.localPosition = new Vector3(fork.transform.localPosition.x,fork.transform.localPosition.y+ 0.001f,fork.transform.localPosition.z);
			}
		}
		if(down){
			if(fork.transform.localPosition.y > -0.075f ){
				fork.transform.localPosition = new Vector3(fork.transform.localPosition.x,fork.transform.localPosition.y - 0.001f,fork.transform.localPosition.z);
			}
		}
		
	}
}
