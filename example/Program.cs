/*
 * Plays one session through the engine's frame loop. It registers the scene builders and opens
 * levels 1 and 2. It then alternates direct calls on scene components with runs of 1/30 s frames
 * and prints what each step left behind. Lookups by name or tag need an earlier frame to have
 * loaded the scene that holds them, so the order of Run calls matters.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Plays Unity's part at 30 frames a second: a player who has cleared level 1 goes from the
/// splash screen through the menus and plays level 2, digging sand and loading the truck.
/// </summary>
public static class Program {

	/// <summary>
	/// Run and Hold turn seconds into whole frames of this length: 1.7 s is 51 frames, 0.5 s is 15.
	/// </summary>
	const float FrameTime = 1f / 30;

	public static void Main ()
	{
		Application.identifier = "com.example.cranesand";
		Application.companyName = "Example Games";
		Scenes.Register ();
		// The menu test shows that an existing value is kept, so this 2 survives the menu.
		PlayerPrefs.SetInt ("UnlockedLevels", 2);

		// LoadLevel only marks the scene as pending. The first frame of the run builds it, and the
		// menu loads between 1.4 and 1.6 s later.
		Application.LoadLevel ("Splash");
		Run (1.7f);
		MainMenuClickListeners menu = GameObject.Find ("MainMenu").GetComponent<MainMenuClickListeners> ();
		menu.RateUs ();
		menu.Play ();
		Run (0.1f);

		LevelSelection selection = GameObject.Find ("LevelSelection").GetComponent<LevelSelection> ();
		Console.WriteLine ("levels open: " + Levels (selection, false) + "; locked: " + Levels (selection, true));
		selection.LevelThree ();
		Run (0.1f);
		Console.WriteLine ("level 3 pressed: still on " + Application.loadedLevelName);
		// LevelTwo sets LevelCounter before the load, and the GamePlay builder reads it to pick
		// the active parking point. Of the three frames, the first builds the scene and the second
		// starts MainScript's timer.
		selection.LevelTwo ();
		Run (0.1f);

		RCCUIDashboardDisplay dashboard = GameObject.Find ("Dashboard").GetComponent<RCCUIDashboardDisplay> ();
		RCCDashboardInputs vehicle = dashboard.GetComponent<RCCDashboardInputs> ();
		vehicle.RPM = 2480.6f;
		vehicle.KMH = 11.7f;
		vehicle.Gear = 0;
		// The pedal rises 0.1 a frame and stops at 1. Release comes after the last of the 15
		// frames, so the printed input is still 1.
		Hold ("GasPedal", 0.5f);
		Console.WriteLine ("gas pedal input " + GameObject.Find ("GasPedal").GetComponent<RCCUIController> ().input
			+ "; dashboard " + dashboard.RPMLabel.text + " rpm, " + dashboard.KMHLabel.text + " km/h, gear " + dashboard.GearLabel.text);

		GameObject crane = GameObject.FindWithTag ("Crane");
		PickSand hand = GameObject.Find ("CraneHand").GetComponent<PickSand> ();
		// With LevelCounter 2 this is parking point 1, so the crane snaps to the Level2 marker
		// (20, 0, 5) heading 45, with its controller off and drag 1000.
		crane.SendMessage ("OnTriggerEnter", hand.parkingPoints[StaticVariables.LevelCounter - 1].GetComponent<Collider> ());
		Console.WriteLine ("crane parked at " + crane.transform.position + " heading " + crane.transform.localEulerAngles.y
			+ "; controller on: " + crane.GetComponent<RCCCarControllerV2> ().enabled + ", drag " + crane.GetComponent<Rigidbody> ().drag);

		// 30 frames at 2 degrees a frame take the body from 0 to 300, short of the stop at 284.
		Hold ("Left", 1);
		Console.WriteLine ("crane body turned to " + GameObject.Find ("Left").GetComponent<CraneBodyRotate> ().body.transform.localEulerAngles.y);
		Hold ("Down", 0.5f);
		CraneHandleRotation arm = GameObject.Find ("Down").GetComponent<CraneHandleRotation> ();
		Console.WriteLine ("arm lowered: handle at " + arm.handle.transform.localEulerAngles.x.ToString ("0.#")
			+ ", hand at " + arm.hand.transform.localEulerAngles.x.ToString ("0.#"));
		Hold ("UpButton", 1.5f);
		Console.WriteLine ("truck bed tipped to " + GameObject.Find ("UpButton").GetComponent<DumperTruck> ().dumper.transform.localEulerAngles.x.ToString ("0.#"));

		GameObject sand = GameObject.FindWithTag ("Sand");
		hand.gameObject.SendMessage ("OnTriggerExit", sand.GetComponent<Collider> ());
		Console.WriteLine ("scoop: sand pile at scale " + sand.transform.localScale.x + ", bucket full: " + hand.CraneSand.activeInHierarchy
			+ ", crane free: " + crane.GetComponent<RCCCarControllerV2> ().enabled);
		hand.gameObject.SendMessage ("OnTriggerExit", GameObject.FindWithTag ("Dumper").GetComponent<Collider> ());
		Console.WriteLine ("dumped: truck shows sand: " + hand.TruckSand.activeInHierarchy + ", bucket full: " + hand.CraneSand.activeInHierarchy);
		// Time left is 120 less the frame time for each frame since MainScript started: 2 + 15 +
		// 30 + 15 + 45 + 63 = 170 frames at a time scale of 1.
		Run (2.1f);
		Console.WriteLine ("success screen up: " + hand.SuccessScreen.activeInHierarchy + "; UnlockedLevels " + PlayerPrefs.GetInt ("UnlockedLevels")
			+ "; time left " + MainScript.targetTime.ToString ("0.#") + " s");
	}

	static void Run (float seconds)
	{
		// Rounding absorbs float error, so 0.5 / FrameTime, which comes out just under 15, still
		// gives 15 frames.
		for (int frame = 0; frame < Math.Round (seconds / FrameTime); frame++)
			Engine.Frame (FrameTime);
	}

	/// <summary>
	/// Touches the named button, keeps it held for the given time, then lets it go.
	/// </summary>
	static void Hold (string button, float seconds)
	{
		GameObject target = GameObject.Find (button);
		target.GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
		Run (seconds);
		target.GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
	}

	static string Levels (LevelSelection selection, bool locked)
	{
		// Levels are numbered from 1 over Locks. A level counts as locked while its lock object is
		// active, and the numbers are joined with spaces, as in "1 2".
		return string.Join (" ", Enumerable.Range (1, selection.Locks.Length).Where (level => selection.Locks[level - 1].activeInHierarchy == locked));
	}
}
