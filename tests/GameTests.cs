/*
 * Drives the game through the same text commands a player types, with each line passed to
 * Program.Do and the console text captured for assertions. Scene state is read back from the
 * static Engine.objects list, so each test's earlier Play calls build the scene that later
 * assertions inspect. Because Engine and game classes keep static state across tests, the
 * constructor resets it, and any test that changes Application.platform restores it in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static and global.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// The game played through the example's commands, as a player types them.
public class GameTests {

	// Each test starts as a fresh run that has not quit. dropDown's static outlives its scene, so a
	// completed unloading level earlier in the run would leave it set in the loading level.
	public GameTests () {
		Engine.quit = false;
		dropDown.shiftControl = false;
	}

	/// <summary>
	/// Console.Out is swapped for a StringWriter only while act runs and is restored in finally, so
	/// a throwing action still leaves the console as it was; the captured text is returned only
	/// when act completes.
	/// </summary>
	static string Output (Action act) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			act ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Runs the lines in the given order under one capture, so a single call's output covers all of
	/// its commands.
	/// </summary>
	static string Play (params string[] lines) => Output (() => Array.ForEach (lines, line => Program.Do (line)));
	/// <summary>
	/// First returns the earliest object with exactly this name and throws if none exists, so a
	/// typo fails the test rather than returning null.
	/// </summary>
	static GameObject Get (string name) => Engine.objects.First (o => o.name == name);
	/// <summary>
	/// Splitting on the whole line gives one more piece than there are matches, e.g. "a X b X"
	/// split on "X" gives three pieces, so 2.
	/// </summary>
	static int Count (string output, string line) => output.Split (line).Length - 1;
	/// <summary>
	/// Local y is relative to the fork's parent, so the expected ranges are the lift's own travel,
	/// not world heights.
	/// </summary>
	static float ForkY => Get ("fork").transform.localPosition.y;
	static SmoothFollow Follow => Get ("Main Camera").GetComponent<SmoothFollow> ();

	[Fact]
	public void SplashLoadsTheMenuAfterOneSecond () {
		// The menu must not load at 0.95 s but must load after a further 0.1 s, which is 1.05 s in
		// total.
		Play ("load 0", "wait 0.95");
		Assert.Equal (0, Application.loadedLevel);
		Play ("wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MenuOpensTheStoreAndPlayLoadsSceneTwo () {
		// Off Android, loading the menu requests no AdMob ads.
		Assert.DoesNotContain ("AdMob", Play ("load 1", "wait 0.1"));
		Assert.Contains ("Open https://play.google.com/store/apps/details?id=", Play ("click Rate"));
		Assert.Contains ("Open https://play.google.com/store/apps/developer?id=", Play ("click More"));
		Assert.Contains ("Sound Sounds/click", Play ("click Play"));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ExitOpensTheDialogWhereNoClosesItAndYesQuits () {
		Play ("load 1", "click Exit");
		Assert.True (Get ("exitDialog").activeSelf);
		Play ("click no");
		Assert.False (Get ("exitDialog").activeSelf);
		Assert.Contains ("Quit", Play ("click Exit", "click yes"));
	}

	[Fact]
	public void MenuOnAndroidAsksForAdsAndAlternatesTheVideoNetwork () {
		Application.platform = RuntimePlatform.Android;
		try {
			// The menu is loaded twice; each video network's show line must appear in exactly one
			// of the two outputs, so the choice alternates between loads.
			string first = Play ("load 1", "wait 0.02"), second = Play ("load 1", "wait 0.02");
			foreach (string ask in new[] { "load banner SmartBanner AdLayout_Top", "show banner", "show interstitial", "Unity Ads: initialize", "AdColony: initialize", "Chartboost: initialize" })
				Assert.Contains (ask, first);
			Assert.NotEqual (first.Contains ("Unity Ads: show video"), second.Contains ("Unity Ads: show video"));
			Assert.NotEqual (first.Contains ("AdColony: show video"), second.Contains ("AdColony: show video"));
		} finally {
			// Restored so later tests take the non-Android path.
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}

	[Fact]
	public void SelectLevelClicksOnPressAndShowsLoadingAndLoadsSceneThreeOnRelease () {
		Play ("load 2");
		GameObject loading = Get ("loading");
		// Hold presses without releasing, so the click sound comes on press while the loading
		// screen and scene 3 wait for release.
		Assert.Contains ("Sound Sounds/click", Play ("hold SelectLevel"));
		Play ("release");
		Assert.True (loading.activeSelf);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void SelectClicksOnPressAndLoadsTheStoredSceneOnRelease () {
		// The stored preference picks the scene, and scene 3 stays loaded until the button is
		// released.
		PlayerPrefs.SetInt ("selectedLevel", 5);
		Assert.Contains ("Sound Sounds/click", Play ("load 3", "hold Select"));
		Assert.Equal (3, Application.loadedLevel);
		Play ("release");
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void LiftRaisesTheForkToItsLimit () {
		// One second of holding is enough for the fork to reach its upper limit, about 0.025.
		Play ("load 4", "hold upButton", "wait 1", "release");
		Assert.InRange (ForkY, 0.025f, 0.0256f);
	}

	[Fact]
	public void LiftLimitsNearTheTruckAwayFromItAndInAnOddScene () {
		// Near the truck at x 9.5 the limits shift: up to about 0.04 and down to about 0.017. Back
		// at the origin it goes down to about -0.0075, and scene 5 caps the lift near 0.018.
		Play ("load 4", "move forklifter 9.5 0 0", "hold upButton", "wait 2", "release");
		Assert.InRange (ForkY, 0.04f, 0.0406f);
		Play ("hold downButton", "wait 1", "release");
		Assert.InRange (ForkY, 0.0169f, 0.01745f);
		Play ("move forklifter 0 0 0", "hold downButton", "wait 1", "release");
		Assert.InRange (ForkY, -0.008f, -0.0075f);
		Play ("load 5", "hold upButton", "wait 1", "release");
		Assert.InRange (ForkY, 0.018f, 0.0186f);
	}

	[Fact]
	public void LiftShortMovesTheForkAStepAFrameBetweenItsLimits () {
		// A click presses and releases within one frame, so the fork moves exactly one step of
		// 0.001.
		Play ("load 6", "click upButton");
		Assert.Equal (0.001f, ForkY, 5);
		Play ("hold upButton", "wait 2", "release");
		Assert.InRange (ForkY, 0.06f, 0.0611f);
		Play ("hold downButton", "wait 3", "release");
		Assert.InRange (ForkY, -0.0761f, -0.075f);
	}

	[Fact]
	public void ThreeCratesOnTheTruckHandControlToTheTruck () {
		Play ("load 4");
		for (int i = 1; i <= 3; i++) {
			// Crate i lifted to (0, 7, 3) moves the green marker to position 2i, that is 2, 4 and
			// 6. Hitting the truck body then parents the crate to the Truck at z 0.25i - 0.5,
			// giving -0.25, 0 and 0.25.
			Play ($"move crate{i} 0 7 3", "wait 0.05");
			Assert.Equal (Get ("position" + 2 * i).transform.localPosition, Get ("green").transform.localPosition);
			Play ($"hit crate{i} body");
			Assert.Same (Get ("Truck").transform, Get ("crate" + i).transform.parent);
			Assert.Equal (0.25f * i - 0.5f, Get ("crate" + i).transform.localPosition.z);
		}
		// After the third crate the arrow appears between 2.9 and 3.1 s and the forklifter is
		// frozen. By 4.1 s the camera follows the Truck at distance 3 and height 1, and the up
		// button, still shown then, is gone by 5.2 s.
		Play ("wait 2.9");
		Assert.False (Get ("truckArrow").activeSelf);
		Play ("wait 0.2");
		Assert.True (Get ("truckArrow").activeSelf);
		Assert.Equal (RigidbodyConstraints.FreezePosition, Get ("forklifter").GetComponent<Rigidbody> ().constraints);
		Play ("wait 1");
		Assert.Equal (("Truck", 3f, 1f), (Follow.target.name, Follow.distance, Follow.height));
		Assert.True (Get ("upButton").activeSelf);
		Play ("wait 1.1");
		Assert.False (Get ("upButton").activeSelf);
	}

	[Fact]
	public void ALiftedCrateTouchingStoneCrashesOnce () {
		// The second hit must not print a second crash line.
		Assert.Equal (1, Count (Play ("load 4", "move crate1 0 7 3", "wait 0.05", "hit crate1 Stone", "hit crate1 Stone"), "Game over: crashed"));
	}

	[Fact]
	public void ACrateNeverLiftedHittingTheTruckCrashesInBothLevels () {
		Assert.Contains ("Game over: crashed", Play ("load 4", "wait 0.05", "hit crate2 body"));
		Assert.Contains ("Game over: crashed", Play ("load 5", "wait 0.05", "hit crate2 body"));
	}

	[Fact]
	public void ACrateRestingOnStoneCrashesOnceLifted () {
		// Resting on Stone before the crate is lifted is no crash. Once lifted, a stay contact
		// with Stone, built by hand because no command sends one, ends the game.
		Assert.DoesNotContain ("crashed", Play ("load 5", "wait 0.05", "hit crate1 Stone", "move crate1 10 7 0", "wait 0.05"));
		GameObject crate = Get ("crate1");
		Collider stone = Get ("Stone").GetComponent<Collider> ();
		ContactPoint contact = new ContactPoint { thisCollider = crate.GetComponent<Collider> (), otherCollider = stone };
		Assert.Contains ("Game over: crashed", Output (() => crate.SendMessage ("OnCollisionStay", new Collision { collider = stone, contacts = new[] { contact } })));
	}

	[Fact]
	public void ThreeDropsCompleteTheUnloadingLevelOnce () {
		Play ("load 5");
		BoxCollider fork = Get ("fork").GetComponent<BoxCollider> ();
		// Each crate is lifted, set down at (0, 1, 0) and dropped on the body. After three drops
		// the fork collider is off; completion is printed once between 2.9 and 3.1 s and not again
		// in the next 5 s, and the fork collider is back on by then.
		for (int i = 1; i <= 3; i++) Play ($"move crate{i} 10 7 0", "wait 0.05", $"move crate{i} 0 1 0", $"hit crate{i} body");
		Assert.False (fork.enabled);
		Assert.DoesNotContain ("level completed", Play ("wait 2.9"));
		Assert.Equal (1, Count (Play ("wait 0.2", "wait 5"), "Game over: level completed"));
		Assert.True (fork.enabled);
	}

	[Fact]
	public void TheTruckInTheParkingCompletesTheLevelTwoSecondsLater () {
		// Completion must come between 1.9 and 2.1 s after the truck enters the parking.
		Assert.DoesNotContain ("level completed", Play ("load 4", "wait 0.05", "enter Parking body", "wait 1.9"));
		Assert.Contains ("Game over: level completed", Play ("wait 0.2"));
	}

	[Fact]
	public void TheTimerCountsDownAndTimeIsUpOnceAtTheLimit () {
		Play ("load 5", "wait 1");
		// After one second the text shows 89 whole seconds left. Time is not up at 89.9 s but is
		// reported exactly once by 94.9 s.
		Assert.Equal ("89", Get ("TimerText").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.DoesNotContain ("time is up", Play ("wait 88.9"));
		Assert.Equal (1, Count (Play ("wait 5"), "Game over: time is up"));
	}

	[Fact]
	public void TimerPausesResumesAndResetsWhenShiftedPastNowOrZero () {
		Play ("load 5", "wait 2");
		Timer timer = Get ("Timer").GetComponent<Timer> ();
		float before = timer.GetElapsedSeconds ();
		// While paused, elapsed time does not change; after resume it grows by the waited second.
		timer.pause ();
		Play ("wait 3");
		Assert.Equal (before, timer.GetElapsedSeconds ());
		timer.resume ();
		Play ("wait 1");
		Assert.Equal (before + 1, timer.GetElapsedSeconds (), 3);
		// Increment lowers elapsed by its argument and clamps at 0 when shifted past now.
		// Decrement by 1000 also leaves 0.
		timer.Increment (1);
		Assert.Equal (before, timer.GetElapsedSeconds (), 3);
		timer.Increment (100);
		Assert.Equal (0, timer.GetElapsedSeconds ());
		Play ("wait 1");
		timer.Decrement (1000);
		Assert.Equal (0, timer.GetElapsedSeconds ());
	}

	[Fact]
	public void GameOverIsSetByTheLevelsEndAndClearedByTheNextLevel () {
		// Crashing sets the static game-over flag, which survives the scene change until the next
		// level clears it.
		Play ("load 4", "move crate1 0 7 3", "wait 0.05", "hit crate1 Stone");
		Assert.True (GameController.IsGameOver);
		Play ("load 5", "wait 0.05");
		Assert.False (GameController.IsGameOver);
	}

	[Fact]
	public void TheZoneTurnsTheCameraToTheForkAndBack () {
		// Entering the zone switches the follow target to lookToFork at distance 2, and leaving
		// restores forklifter at 2.5.
		Play ("load 4", "wait 0.05", "enter zone forklifter", "wait 0.05");
		Assert.Equal (("lookToFork", 2f), (Follow.target.name, Follow.distance));
		Play ("leave zone forklifter", "wait 0.05");
		Assert.Equal (("forklifter", 2.5f), (Follow.target.name, Follow.distance));
	}

	[Fact]
	public void TheCarDrivesToItsTargetsInTurnAndStartsAgain () {
		// At 2.5 s the car is heading for target2, and by 5 s it has started again toward target1.
		Play ("load 4", "wait 2.5");
		Traffic traffic = Get ("car").GetComponent<Traffic> ();
		Assert.Equal ("target2", traffic.temp.name);
		Play ("wait 2.5");
		Assert.Equal ("target1", traffic.temp.name);
	}

	[Fact]
	public void TheTrailerAppliesItsCentreOfMassEveryFrame () {
		Play ("load 4", "wait 0.05");
		// Set after loading; one frame later the rigidbody's centre of mass matches it.
		Get ("trailer").GetComponent<Trailer> ().center_mass = new Vector3 (0.5f, 0, 0);
		Play ("wait 0.02");
		Assert.Equal (new Vector3 (0.5f, 0, 0), Get ("trailer").GetComponent<Rigidbody> ().centerOfMass);
	}

	[Fact]
	public void TheArrowTurnsTowardTheParking () {
		// With the parking on the negative x side, the arrow's yaw must read 270 degrees.
		Play ("load 4", "move Parking -20 2 0", "wait 0.05");
		Assert.Equal (270, Get ("arrow").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TheChaseCameraCyclesItsViewsAndItsKeysAndButtonsLoadScenes () {
		Play ("load 6", "wait 0.5");
		Transform camera = Get ("Main Camera").transform;
		// The chase view settles 5 units from (0, 1, 0). C cycles view1, then view2, then back to
		// the chase view. R reloads scene 6, and screen clicks at (130, 360) and (30, 360) load
		// scenes 1 and 0.
		Assert.Equal (5, Vector3.Distance (camera.position, new Vector3 (0, 1, 0)), 3);
		Play ("key C");
		Assert.Equal (Get ("view1").transform.position, camera.position);
		Play ("key C");
		Assert.Equal (Get ("view2").transform.position, camera.position);
		Play ("key C");
		Assert.Equal (5, Vector3.Distance (camera.position, new Vector3 (0, 1, 0)), 3);
		Assert.Contains ("Loaded scene 6", Play ("key R"));
		Play ("click 130 360");
		Assert.Equal (1, Application.loadedLevel);
		Play ("load 6", "click 30 360");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void TheChaseCameraPullsInWhenItsMaskedLayerBlocksTheView () {
		// An object moved between camera and target pulls the camera in to 2–2.2 units. On layer 8
		// the same object no longer does, so the camera returns to 5.
		Play ("load 6", "move downButton 0 2 -2.5", "wait 0.1");
		Transform camera = Get ("Main Camera").transform;
		Assert.InRange (Vector3.Distance (camera.position, new Vector3 (0, 1, 0)), 2, 2.2f);
		Get ("downButton").layer = 8;
		Play ("wait 0.02");
		Assert.Equal (5, Vector3.Distance (camera.position, new Vector3 (0, 1, 0)), 3);
	}

	[Fact]
	public void FieldOfViewFollowsSpeedAndBlurFollowsTorque () {
		Play ("load 6");
		VehicleControl vehicle = Get ("forklifter").GetComponent<VehicleControl> ();
		// At speed 150 the field of view is 75 and, with zero torque, blur is near 1; setting
		// torque to 1 lowers blur to between 0.3 and 0.4.
		vehicle.speed = 150;
		Play ("wait 1");
		Assert.Equal (75, Get ("Main Camera").GetComponent<Camera> ().fieldOfView);
		MotionBlur blur = Get ("Main Camera").GetComponent<MotionBlur> ();
		Assert.InRange (blur.blurAmount, 0.99f, 1);
		vehicle.curTorque = 1;
		Play ("wait 1");
		Assert.InRange (blur.blurAmount, 0.3f, 0.4f);
	}
}
