// Stand-ins for the CarController and Rotation scripts of the vehicle kit that drives the forklift
// and the truck: the game only switches them on and off.
using UnityEngine;

public class CarController : MonoBehaviour { }

public class Rotation : MonoBehaviour { }
