// Stand-in for the VehicleControl script of the vehicle kit that drives the short forklift: the
// fields that the chase camera reads, nothing driven.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public float speed;
	public float curTorque;
	public CarSetting carSetting = new CarSetting ();

	public class CarSetting {
		public float shiftPower;
	}
}
