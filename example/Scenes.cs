/*
 * Builds each scene's objects in code, the way a scene file would. Engine.Frame runs the
 * registered builder after it clears every object for a pending LoadLevel. Buttons of the same
 * kind share one target object, so pressing either moves the same part. Objects built inactive
 * can't be found by name or tag, so scripts reach them only through the fields set here.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as the editor holds them: each builds its objects, tags, components and field values.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Assigning by key replaces any earlier entry, so the tests can call this again for each test.
	/// </summary>
	public static void Register ()
	{
		Engine.scenes["Splash"] = () => new GameObject ("Splash").AddComponent<SplashScreen> ();
		Engine.scenes["Loading"] = () => new GameObject ("Loading").AddComponent<LoadingScene> ();
		Engine.scenes["MainMenu"] = () => {
			Camera ();
			new GameObject ("MainMenu").AddComponent<MainMenuClickListeners> ();
		};
		Engine.scenes["Levelselection"] = Levelselection;
		Engine.scenes["GamePlay"] = GamePlay;
	}

	/// <summary>
	/// AudioSource.isPlaying turns false once a clip's length has passed on the scaled clock, so
	/// these lengths decide how long each sound counts as playing. For example, a pony sound counts
	/// for 2 s and the music for 60 s.
	/// </summary>
	static void Camera ()
	{
		AudioScript audio = new GameObject ("Main Camera").AddComponent<AudioScript> ();
		audio.ElementGetClip = new AudioClip ("element", 1);
		audio.DogSoundClip = new AudioClip ("dog", 1.5f);
		audio.bgMusic = new AudioClip ("music", 60);
		audio.PonySoundClip = new AudioClip ("pony", 2);
		audio.WoodCollisionClip = new AudioClip ("wood", 0.5f);
		audio.kickGroundClip = new AudioClip ("kick", 0.5f);
		audio.lookAroundClip = new AudioClip ("look", 1);
		audio.eatingClip = new AudioClip ("eating", 1);
		audio.buttonClick = new AudioClip ("click", 0.2f);
		audio.trotClip = new AudioClip ("trot", 1);
		audio.walkClip = new AudioClip ("walk", 1);
		audio.runClip = new AudioClip ("run", 1);
		audio.singleWheenClip = new AudioClip ("wheen", 1);
		audio.crashClip = new AudioClip ("crash", 1);
	}

	static void Levelselection ()
	{
		Camera ();
		LevelSelection selection = new GameObject ("LevelSelection").AddComponent<LevelSelection> ();
		// Both arrays have one slot per level and are read by index, with level n at n - 1.
		selection.LevelButtons = new GameObject[StaticVariables.MaxLevels];
		selection.Locks = new GameObject[StaticVariables.MaxLevels];
		for (int i = 0; i < StaticVariables.MaxLevels; i++) {
			selection.LevelButtons[i] = new GameObject ("Level" + (i + 1));
			selection.LevelButtons[i].AddComponent<Button> ();
			// Locks start active. The level-selection test shows that only those past
			// UnlockedLevels stay active after the first frames.
			selection.Locks[i] = new GameObject ("Lock" + (i + 1));
		}
		// The loading image stays hidden until an unlocked level is picked.
		selection.loadingIMG = Inactive ("Loading");
	}

	static void GamePlay ()
	{
		// MainScript copies levelTime into targetTime in Start, so each load of the level starts a
		// 120 s countdown.
		new GameObject ("MainScript").AddComponent<MainScript> ().levelTime = 120;

		GameObject crane = Tagged ("Crane", "Crane");
		// While the crane is parked, drag reads 1000. The tests expect it back at 0.15 once
		// digging releases the crane.
		crane.AddComponent<Rigidbody> ().drag = 0.15f;
		crane.AddComponent<RCCCarControllerV2> ();
		CraneScript parking = crane.AddComponent<CraneScript> ();
		parking.crane = crane;
		// Markers sit at y 0 with a heading about y. At level 2 the crane parks at Level2, and at
		// level 8 it parks at cube.
		parking.cube = Marker ("cube", 40, 12, 90);
		parking.Level2 = Marker ("Level2", 20, 5, 45);
		parking.Level6 = Marker ("Level6", -15, 30, 180);
		parking.Level9 = Marker ("Level9", 60, -8, 270);
		parking.Level10 = Marker ("Level10", -35, -20, 135);
		parking.craneArrow = new GameObject ("CraneArrow");
		// The dumper arrow starts hidden and the crane arrow shown; parking at level 8 swaps them.
		parking.DumperArrow = Inactive ("DumperArrow");

		GameObject truck = Tagged ("Truck", "Truck");
		truck.AddComponent<Rigidbody> ().drag = 0.15f;
		// The truck can't be driven until a dump at levels 8 to 10 hands control to it.
		truck.AddComponent<RCCCarControllerV2> ().enabled = false;
		// The bed is found by the Dumper tag when the hand dumps sand, and both tipping buttons
		// turn it.
		GameObject bed = Trigger ("TruckBed", "Dumper");

		GameObject body = new GameObject ("CraneBody");
		GameObject handle = new GameObject ("CraneHandle");
		handle.transform.localEulerAngles = new Vector3 (358.9f, 0, 0);
		GameObject hand = new GameObject ("CraneHand");
		PickSand pick = hand.AddComponent<PickSand> ();
		pick.CraneSand = Inactive ("CraneSand");
		pick.CraneSand1 = Inactive ("CraneSand1");
		pick.TruckSand = Inactive ("TruckSand");
		pick.TruckSand1 = Inactive ("TruckSand1");
		pick.CraneControls = new GameObject ("CraneControls");
		pick.TruckControls = Inactive ("TruckControls");
		pick.SuccessScreen = Inactive ("SuccessScreen");
		pick.truckPivot = Inactive ("TruckPivot");
		pick.cranePivot = new GameObject ("CranePivot");
		pick.obj = Inactive ("Objective");
		pick.objtext = pick.obj.AddComponent<Text> ();
		pick.parkingPoints = new GameObject[StaticVariables.MaxLevels];
		for (int i = 0; i < StaticVariables.MaxLevels; i++) {
			pick.parkingPoints[i] = Trigger ("Parking" + (i + 1), "Parking");
			// Only the point for LevelCounter is active, so FindWithTag("Parking") returns it.
			// LevelCounter must be set before the load, and a counter outside 1 to MaxLevels
			// leaves no point active.
			pick.parkingPoints[i].SetActive (i + 1 == StaticVariables.LevelCounter);
		}
		// Each pile's tag is its own name, and each starts at scale 25.
		foreach (string pile in new[] { "Sand", "Sand1", "OriginalSand" })
			Trigger (pile, pile).transform.localScale = new Vector3 (25, 25, 25);

		// The button objects are tagged with their own names, and both buttons of a pair drive the
		// same shared object.
		foreach (string button in new[] { "Left", "Right" })
			Tagged (button, button).AddComponent<CraneBodyRotate> ().body = body;
		foreach (string button in new[] { "Up", "Down" }) {
			CraneHandleRotation arm = Tagged (button, button).AddComponent<CraneHandleRotation> ();
			arm.handle = handle;
			arm.hand = hand;
		}
		foreach (string button in new[] { "UpButton", "DownButton" })
			Tagged (button, button).AddComponent<DumperTruck> ().dumper = bed;
		new GameObject ("GasPedal").AddComponent<RCCUIController> ();

		RCCUIDashboardDisplay dashboard = new GameObject ("Dashboard").AddComponent<RCCUIDashboardDisplay> ();
		dashboard.RPMLabel = new GameObject ("RPM").AddComponent<Text> ();
		dashboard.KMHLabel = new GameObject ("KMH").AddComponent<Text> ();
		dashboard.GearLabel = new GameObject ("Gear").AddComponent<Text> ();
	}

	/// <summary>
	/// The object is switched off before any frame runs, so its behaviours get no Awake or Start
	/// until something activates it.
	/// </summary>
	static GameObject Inactive (string name)
	{
		GameObject inactive = new GameObject (name);
		inactive.SetActive (false);
		return inactive;
	}

	static GameObject Tagged (string name, string tag)
	{
		GameObject tagged = new GameObject (name);
		tagged.tag = tag;
		return tagged;
	}

	/// <summary>
	/// The collider is what OnTriggerEnter and OnTriggerExit receive, looked up through the tag.
	/// </summary>
	static GameObject Trigger (string name, string tag)
	{
		GameObject trigger = Tagged (name, tag);
		trigger.AddComponent<Collider> ();
		return trigger;
	}

	/// <summary>
	/// The localEulerAngles setter wraps the heading into [0, 360).
	/// </summary>
	static GameObject Marker (string name, float x, float z, float heading)
	{
		GameObject marker = new GameObject (name);
		marker.transform.position = new Vector3 (x, 0, z);
		marker.transform.localEulerAngles = new Vector3 (0, heading, 0);
		return marker;
	}
}
