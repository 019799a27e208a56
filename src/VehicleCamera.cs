/*
 * Follows the target vehicle either with a chase camera or from one of the fixed views in
 * cameraSwitchView, cycled with the C key. It widens the field of view and motion blur from the
 * target's VehicleControl state. OnGUI draws the help text and buttons that load scenes.
 */
using UnityEngine;

public class VehicleCamera : MonoBehaviour {
	public Transform target;
	public float smooth = 0.3f;
	float yVelocity;
	float xVelocity;
	public float distance = 5.0f;
	public float height = 1.0f;
	
	public float Angle = 20.0f;
	
	public LayerMask lineOfSightMask = 0;
	
	public Transform[] cameraSwitchView;
	
	int Switch;
	
	public GUISkin GUISkin; 
	
	// Update is called once per frame
	void Update () {
		VehicleControl vehicle = target.GetComponent<VehicleControl>();
		
		
		// A speed of 200 gives 80 degrees, while a speed of 400 would give 100 and is clamped to
		// 90.
		camera.fieldOfView = Mathf.Clamp((vehicle.speed/10)+60, 60, 90);
		
		
		// Blur eases toward 1 while torque equals shiftPower and back to 0 otherwise, five times
		// faster on the way up.
		if (vehicle.curTorque == vehicle.carSetting.shiftPower){
			transform.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(transform.GetComponent<MotionBlur>().blurAmount, 1, Time.deltaTime*5.0f); 		
		}else{
			transform.GetComponent<MotionBlur>().blurAmount = Mathf.Lerp(transform.GetComponent<MotionBlur>().blurAmount, 0, Time.deltaTime);
		}
		
		if (Input.GetKeyDown(KeyCode.C)) {
			Switch++;
			// Switch runs from 0 to cameraSwitchView.Length. With two views it cycles 0, 1, 2, 0,
			// and a value of k uses element k-1.
			if(Switch>( cameraSwitchView.Length)){
				Switch =0;
			}
		}
		
		if(Switch ==0){
			float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
			float xAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x+Angle, ref  xVelocity, smooth);
			Vector3 nPos = target.position;
			nPos += Quaternion.Euler(Angle, yAngle, 0) * new Vector3(0, 0, -distance);
			transform.eulerAngles = new Vector3(Angle,yAngle, 0);
			// The camera sits along its own backward axis from a point height above the target.
			// AdjustLineOfSight pulls it in so geometry on lineOfSightMask does not come between
			// it and the target.
			Vector3 relativePos = transform.rotation*-Vector3.forward;			
			float actualDist = AdjustLineOfSight(target.position+new Vector3(0, height, 0), relativePos);
			transform.position = target.position+new Vector3(0, height, 0) + relativePos * actualDist;
		}else{
			transform.position = cameraSwitchView[Switch-1].position;
			transform.rotation = Quaternion.Lerp (transform.rotation, cameraSwitchView[Switch-1].rotation,(Time.deltaTime*5.0f));
		}
	}
	/// <summary>
	/// Casts from target along direction up to distance and returns the hit distance, or the full
	/// distance when nothing is hit.
	/// </summary>
	float AdjustLineOfSight(Vector3 target, Vector3 direction) {
		RaycastHit hit;
		if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value)) {
			return hit.distance;
		} else {
			return distance;
		}
	}
	
	
	
	public void OnGUI(){
		GUI.skin = GUISkin;
		
		if (GUI.Button (new Rect (20, 356, 100, 20), "Police Car")) {
			Application.LoadLevel(0);
		}
		if (GUI.Button (new Rect (120, 356, 100, 20), "Old Car")) {
			Application.LoadLevel(1);
		}
		
		
		GUI.Box(new Rect( 5,5,300,350),string.Empty);
		GUI.Label(new Rect( 10,10,200,50),"RCK (keys to control the car)");
		GUI.Label(new Rect( 10,50,200,50),"'C' key to change view (camera)");
		GUI.Label(new Rect( 10,100,200,50),"'SPACE' key to handbrake");
		GUI.Label(new Rect( 10,150,250,50),"'ARROWS' keys or 'WASD' keys to drive the car");
		GUI.Label(new Rect( 10,200,250,50),"'H' key to trun on police lights");
		GUI.Label(new Rect( 10,250,250,50),"'Shift' key to shift car");
		GUI.Label(new Rect( 10,300,200,50),"'R' key to rest scene");
		
		// Reloads the current scene by its index when R is pressed.
		if (Input.GetKeyDown(KeyCode.R)) {
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
