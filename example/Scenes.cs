// The game's scenes, built from code when they load: the objects that the scripts look up by name
// or are handed in public fields, with their tags, colliders and components. Scene files are not
// here; every button and crate is a unit cube.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Engine.Load calls this through Engine.BuildScene after clearing every object, so each scene
	/// starts empty; a level number with no case leaves the scene with no objects at all.
	/// </summary>
	public static void Build (int level) {
		switch (level) {
		case 0:
			Make ("Saplash", 0, 0, 0, false).AddComponent<Saplash> ();
			break;
		case 1:
			// As the first enabled camera this carries the pointer: with no rotation, screen point
			// (x, y) casts a ray from (x, y, -10) along +z, so clicking at (-2, 1) hits the Play
			// box 9.5 units ahead.
			Camera camera = Make ("ControllerCamera", 0, 0, -10, false).AddComponent<Camera> ();
			camera.gameObject.AddComponent<AudioSource> ();
			MainMenuScene menu = camera.gameObject.AddComponent<MainMenuScene> ();
			menu.ControllerCamera = camera;
			menu.click = Resources.Load<AudioClip> ("Sounds/click");
			menu.Play = Make ("Play", -2, 1, 0);
			menu.Exit = Make ("Exit", 2, 1, 0);
			menu.More = Make ("More", -2, -1, 0);
			Make ("Rate", 2, -1, 0);
			menu.exitDailog = Make ("exitDialog", 0, 3, 0, false);
			// The positions of yes and no are local to the dialog, so yes sits at world (-1, 3,
			// 0).
			menu.yes = Make ("yes", -1, 0, 0, true, menu.exitDailog);
			menu.no = Make ("no", 1, 0, 0, true, menu.exitDailog);
			// The dialog is hidden only after its children are made. While it is off, raycasts and
			// GameObject.Find skip yes and no, because their activeInHierarchy follows the
			// dialog's.
			menu.exitDailog.SetActive (false);
			break;
		case 2:
			Make ("Camera", 0, 0, -10, false).AddComponent<Camera> ();
			// This is made first so it can be handed to SelectLevel below, and switched off only
			// afterwards.
			GameObject loading = Make ("loading", 0, -1, 0, false);
			Make ("SelectLevel", 0, 1, 0).AddComponent<SelectLevel> ().loading = loading;
			loading.SetActive (false);
			break;
		case 3:
			Make ("Camera", 0, 0, -10, false).AddComponent<Camera> ();
			Make ("Select", 0, 1, 0).AddComponent<Select> ();
			break;
		case 4:
		case 5:
			Level (level);
			break;
		case 6:
			Camera buttons = Forklift (out GameObject lifter, out GameObject fork, out _, out _);
			lifter.AddComponent<VehicleControl> ();
			LiftShort lift = lifter.AddComponent<LiftShort> ();
			lift.hcamera = buttons;
			lift.fork = fork;
			GameObject follower = Make ("Main Camera", 0, 1, -5, false);
			follower.AddComponent<Camera> ();
			follower.AddComponent<MotionBlur> ();
			VehicleCamera chase = follower.AddComponent<VehicleCamera> ();
			chase.target = lifter.transform;
			// Every object stays on layer 0, so mask 1 (1 << 0) lets the line-of-sight cast see
			// all colliders.
			chase.lineOfSightMask = 1;
			chase.cameraSwitchView = new[] { Make ("view1", 5, 3, 0, false).transform, Make ("view2", -5, 3, 0, false).transform };
			break;
		}
	}

	/// <summary>
	/// Setting the parent first makes x, y and z local to it: the parent setter keeps the new
	/// object's world origin, and localPosition then overwrites that. The box flag adds a unit-cube
	/// collider.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, bool box = true, GameObject parent = null) {
		GameObject o = new GameObject (name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3 (x, y, z);
		if (box) o.AddComponent<BoxCollider> ();
		return o;
	}

	/// The up and down buttons before their own camera, far from the yard, and the forklift with
	/// its fork.
	static Camera Forklift (out GameObject lifter, out GameObject fork, out GameObject up, out GameObject down) {
		// This camera is made first, so it is the pointer camera in scenes 4 to 6. Seen from x
		// 100, upButton lies at screen (-1, 0) and downButton at (1, 0).
		Camera buttons = Make ("ButtonCamera", 100, 0, -10, false).AddComponent<Camera> ();
		up = Make ("upButton", 99, 0, 0);
		down = Make ("downButton", 101, 0, 0);
		lifter = Make ("forklifter", 0, 0, 0);
		lifter.tag = "lifter";
		// The fork is a child of the forklift, so it moves and turns with it, 0.6 ahead along
		// local z.
		fork = Make ("fork", 0, 0, 0.6f, true, lifter);
		return buttons;
	}

	/// Scene 4 loads crates onto the truck, scene 5 unloads them.
	static void Level (int level) {
		Camera buttons = Forklift (out GameObject lifter, out GameObject fork, out GameObject up, out GameObject down);
		lifter.AddComponent<Rigidbody> ();
		lifter.AddComponent<CarController> ();
		lifter.AddComponent<Rotation> ();
		GameObject camera = Make ("Main Camera", 0, 1, -3, false);
		camera.AddComponent<Camera> ();
		camera.AddComponent<GameController> ();
		SmoothFollow follow = camera.AddComponent<SmoothFollow> ();
		follow.SetTarget (lifter.transform);
		follow.distance = 2.5f;
		follow.height = 1;
		Lift lift = lifter.AddComponent<Lift> ();
		lift.hcamera = buttons;
		lift.fork = fork;
		lift.lifterCamera = camera;
		lift.upperLimit = 0.025f;

		GameObject truck = Make ("Truck", 10, 0, 0, false);
		// The truck is kinematic and its drive scripts are disabled, so the frame loop never
		// starts or updates them.
		truck.AddComponent<Rigidbody> ().isKinematic = true;
		truck.AddComponent<CarController> ().enabled = false;
		truck.AddComponent<Rotation> ().enabled = false;
		Make ("body", 0, 0.5f, 0, true, truck).tag = "body";
		Make ("Stone", -5, 0, 0).tag = "Stone";
		Make ("Timer", 0, 0, 0, false).AddComponent<Timer> ();
		Make ("TimerText", 0, 0, 0, false).AddComponent<UnityEngine.UI.Text> ();
		Transform green = Make ("green", 9, 1, -0.5f, false).transform;
		Transform[] position = new Transform[6];
		// z = 0.2 i - 0.5 gives -0.5, -0.3, -0.1, 0.1, 0.3 and 0.5 for position1 to position6;
		// green shares position1's spot.
		for (int i = 0; i < 6; i++) position[i] = Make ("position" + (i + 1), 9, 1, 0.2f * i - 0.5f, false).transform;
		GameObject arrow = Make ("arrow", 0, 2, 0, false);
		GameObject truckArrow = Make ("truckArrow", 10, 2, 0, false);
		truckArrow.SetActive (false);

		if (level == 4) {
			arrow.AddComponent<lookAt> ();
			Make ("Parking", 20, 0, 20).AddComponent<Parking> ();
			Make ("zone", 0, 0, 5).AddComponent<Triggered> ();
			Make ("lookToFork", 0, 0.5f, 5, false);
			GameObject car = Make ("car", 30, 0, -10);
			car.AddComponent<NavMeshAgent> ();
			car.AddComponent<Traffic> ().Targets = new[] { Make ("target1", 30, 0, 10, false), Make ("target2", 50, 0, 10, false) };
			GameObject trailer = Make ("trailer", 15, 0, 0);
			trailer.AddComponent<Rigidbody> ();
			trailer.AddComponent<Trailer> ().center_mass = new Vector3 (0, -0.5f, 0);
		}

		// The crates stand at x -3, -2 and -1, each with a collider child crateNbase 0.4 below its
		// centre.
		for (int i = 1; i <= 3; i++) {
			GameObject crate = Make ("crate" + i, i - 4, 0, 3);
			crate.AddComponent<Rigidbody> ();
			Make ("crate" + i + "base", 0, -0.4f, 0, true, crate);
			// PickUp and dropDown share these field names but no type, so dynamic binds each
			// assignment at run time; the Component cast gives the two branches one type.
			dynamic script = level == 4 ? crate.AddComponent<PickUp> () : (Component)crate.AddComponent<dropDown> ();
			script.position = position;
			script.green = green;
			script.lifter = lifter;
			script.fork = fork;
			script.up = up;
			script.down = down;
			script.arrow = arrow.transform;
			if (level == 4) script.truckArrow = truckArrow;
		}
	}
}
