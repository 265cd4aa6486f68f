/*
 * Checks the scripts' behaviour by loading the example's scenes and driving frames and input by
 * hand. Engine state, the clock and PlayerPrefs are static, so tests run one at a time and the
 * constructor resets what each test depends on. Objects from one test last until the next scene
 * load clears them. Time.time keeps running across tests, so checks use relative frames rather
 * than absolute times.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scenes into the engine stand-in and plays the scripts as the
/// example joins them.
/// </summary>
public class GameTests {

	const float FrameTime = 1f / 30;
	static readonly PointerEventData Touch = new PointerEventData ();

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with no saved progress, a
	/// time scale of 1 and sounds on.
	/// </summary>
	public GameTests ()
	{
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		StaticVariables.soundsEnabled = true;
	}

	/// <summary>
	/// Loads the scene afresh and runs its first frame.
	/// </summary>
	static void Load (string scene, int level = 1)
	{
		// The GamePlay builder reads LevelCounter, so it must be set before the load.
		StaticVariables.LevelCounter = level;
		Application.LoadLevel (scene);
		// The first zero-length frame builds the pending scene at its end. The second gives the
		// new behaviours Awake, Start and one Update without moving the clock.
		Engine.Frame (0);
		Engine.Frame (0);
	}

	static void Run (int frames)
	{
		for (int frame = 0; frame < frames; frame++)
			Engine.Frame (FrameTime);
	}

	/// <summary>
	/// Find sees only active objects, so an inactive or missing name throws here.
	/// </summary>
	static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// The message goes to every MonoBehaviour on the crane, and the collider is that of the first
	/// active object with the tag.
	/// </summary>
	static void Enter (string tag)
	{
		GameObject.FindWithTag ("Crane").SendMessage ("OnTriggerEnter", GameObject.FindWithTag (tag).GetComponent<Collider> ());
	}

	static void Exit (string tag)
	{
		GameObject.Find ("CraneHand").SendMessage ("OnTriggerExit", GameObject.FindWithTag (tag).GetComponent<Collider> ());
	}

	/// <summary>
	/// Only standard output is captured. print writes to standard error, so it never appears in the
	/// result.
	/// </summary>
	static string[] Played (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			// Restoring in finally keeps later tests from writing into a dead buffer if the action
			// throws.
			Console.SetOut (console);
		}
		// Empty entries are dropped, so no output gives an empty array.
		return output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	[Theory]
	[InlineData ("Splash")]
	[InlineData ("Loading")]
	public void TheMainMenuLoadsAfterOneAndAHalfSeconds (string scene)
	{
		// Starting from zero-length frames, 1.4 s keeps the scene and 0.2 s more loads the menu by
		// the end of that frame.
		Load (scene);
		Engine.Frame (1.4f);
		Assert.Equal (scene, Application.loadedLevelName);
		Engine.Frame (0.2f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuSeedsProgressPlaysAndRates ()
	{
		Load ("MainMenu");
		// PlayerPrefs was cleared, so the menu seeds 1. The next load shows that a stored 4 is
		// kept.
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevels"));
		PlayerPrefs.SetInt ("UnlockedLevels", 4);
		Load ("MainMenu");
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevels"));

		Application.identifier = "com.example.tests";
		MainMenuClickListeners menu = Find<MainMenuClickListeners> ("MainMenu");
		Assert.Contains ("open " + AdNetwork.rateUsLink (), Played (menu.RateUs));
		menu.Play ();
		Engine.Frame (FrameTime);
		Assert.Equal ("Levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionOpensOnlyUnlockedLevels ()
	{
		// With 3 unlocked, indices 0 to 2 are open and have enabled buttons, and every later level
		// is locked.
		PlayerPrefs.SetInt ("UnlockedLevels", 3);
		Load ("Levelselection");
		LevelSelection selection = Find<LevelSelection> ("LevelSelection");
		for (int i = 0; i < StaticVariables.MaxLevels; i++) {
			Assert.Equal (i >= 3, selection.Locks[i].activeInHierarchy);
			Assert.Equal (i < 3, selection.LevelButtons[i].GetComponent<Button> ().enabled);
		}

		// A locked level stores nothing, shows no loading image and stays on the selection.
		selection.LevelFour ();
		Engine.Frame (FrameTime);
		Assert.False (PlayerPrefs.HasKey ("SelectedLevel"));
		Assert.False (selection.loadingIMG.activeInHierarchy);
		Assert.Equal ("Levelselection", Application.loadedLevelName);

		// The choice is stored before any frame runs, and the load follows at the end of the next
		// frame.
		selection.LevelTwo ();
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.Equal (2, StaticVariables.LevelCounter);
		Assert.True (selection.loadingIMG.activeInHierarchy);
		Engine.Frame (FrameTime);
		Assert.Equal ("GamePlay", Application.loadedLevelName);

		Load ("Levelselection");
		Find<LevelSelection> ("LevelSelection").backbtnfun ();
		Engine.Frame (FrameTime);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SoundsFollowTheirGuardsAndTheSoundSetting ()
	{
		Load ("MainMenu");
		AudioScript audio = Find<AudioScript> ("Main Camera");
		AudioSource music = audio.GetComponent<AudioSource> ();
		// Sound 0 prints once across two calls, while sound 3 prints on each call.
		Assert.Equal (new[] { "play pony" }, Played (() => { audio.playMusic (0); audio.playMusic (0); }));
		Assert.Equal (new[] { "play kick", "play kick" }, Played (() => { audio.playMusic (3); audio.playMusic (3); }));
		audio.playMusic (-2);
		Assert.True (music.isPlaying);

		// With sounds off nothing prints, not even the button click, and -2 stops the music.
		StaticVariables.soundsEnabled = false;
		Assert.Empty (Played (() => { audio.playMusic (3); audio.playMusic (-1); audio.playButtonClickSound (); }));
		audio.playMusic (-2);
		Assert.False (music.isPlaying);

		StaticVariables.soundsEnabled = true;
		audio.playMusic (5);
		audio.playMusic (6);
		audio.playMusic (7);
		AudioSource[] footsteps = audio.gameObject.GetComponents<AudioSource> ().Where (s => new[] { "trot", "walk", "run" }.Contains (s.clip.name)).ToArray ();
		Assert.All (footsteps, s => Assert.True (s.isPlaying));
		audio.stopWalkingSound ();
		Assert.All (footsteps, s => Assert.False (s.isPlaying));
	}

	[Fact]
	public void CraneBodyTurnsWithinItsLimits ()
	{
		Load ("GamePlay", 2);
		CraneBodyRotate left = Find<CraneBodyRotate> ("Left");
		CraneBodyRotate right = Find<CraneBodyRotate> ("Right");
		Transform body = left.body.transform;
		left.OnPointerDown (Touch);
		Engine.Frame (FrameTime);
		// One frame turns the body 2 degrees from 0, wrapping to 358.
		Assert.Equal (358, body.localEulerAngles.y);
		Run (60);
		// Without a stop, 61 frames would reach 238; the left turn halts at 284.
		Assert.Equal (284, body.localEulerAngles.y);
		left.OnPointerUp (Touch);

		right.OnPointerDown (Touch);
		// From 284, 100 frames at 2 degrees reach 124, and the remaining 20 frames don't move past
		// it.
		Run (120);
		Assert.Equal (124, body.localEulerAngles.y);
		right.OnPointerUp (Touch);
		left.OnPointerDown (Touch);
		// A press released before any frame runs turns the body nothing.
		left.OnPointerUp (Touch);
		Run (2);
		Assert.Equal (124, body.localEulerAngles.y);
	}

	[Fact]
	public void CraneArmStepsAcrossTheWrap ()
	{
		Load ("GamePlay", 2);
		CraneHandleRotation down = Find<CraneHandleRotation> ("Down");
		CraneHandleRotation up = Find<CraneHandleRotation> ("Up");
		Transform handle = down.handle.transform;
		handle.localEulerAngles = new Vector3 (357, 0, 0);
		down.OnPointerDown (Touch);
		Engine.Frame (FrameTime);
		// One frame down from 357 crosses the wrap to 4, and the hand moves from 0 to 0.2.
		Assert.Equal (4, handle.localEulerAngles.x);
		Assert.Equal (0.2f, down.hand.transform.localEulerAngles.x, 3);
		down.Up = true;
		down.OnPointerUp (Touch);
		// Release clears Down but leaves an Up that was set by hand.
		Assert.False (down.Down);
		Assert.True (down.Up);
		down.Up = false;

		handle.localEulerAngles = new Vector3 (0.5f, 0, 0);
		up.OnPointerDown (Touch);
		Engine.Frame (FrameTime);
		// Up from 0.5 crosses the wrap the other way to 358.9.
		Assert.Equal (358.9f, handle.localEulerAngles.x, 3);
		up.OnPointerUp (Touch);

		handle.localEulerAngles = new Vector3 (302, 0, 0);
		up.OnPointerDown (Touch);
		Run (2);
		// Two frames up from 302 stop at 300, and one frame down returns to 302.
		Assert.Equal (300, handle.localEulerAngles.x);
		up.OnPointerUp (Touch);
		down.OnPointerDown (Touch);
		Engine.Frame (FrameTime);
		Assert.Equal (302, handle.localEulerAngles.x);
	}

	[Fact]
	public void DumperBedTipsAndComesBackToRest ()
	{
		Load ("GamePlay", 2);
		DumperTruck up = Find<DumperTruck> ("UpButton");
		DumperTruck down = Find<DumperTruck> ("DownButton");
		Transform bed = up.dumper.transform;
		// The bed rests at 359 after the load, not at the 0 the scene built.
		Assert.Equal (359, bed.localEulerAngles.x);
		up.OnPointerDown (Touch);
		Run (60);
		Assert.InRange (bed.localEulerAngles.x, 327.2f, 328);
		up.OnPointerUp (Touch);
		down.OnPointerDown (Touch);
		Run (60);
		Assert.InRange (bed.localEulerAngles.x, 359, 359.8f);
	}

	[Fact]
	public void ParkingLocksTheCraneAtTheLevelsMarker ()
	{
		Load ("GamePlay", 2);
		GameObject crane = GameObject.FindWithTag ("Crane");
		CraneScript script = crane.GetComponent<CraneScript> ();
		GameObject point = GameObject.FindWithTag ("Parking");
		// Level 2 parks on the Level2 marker, turns driving off, hides the used point and leaves
		// the dumper arrow hidden.
		Enter ("Parking");
		Assert.Equal (script.Level2.transform.position, crane.transform.position);
		Assert.Equal (script.Level2.transform.rotation, crane.transform.rotation);
		Assert.False (crane.GetComponent<RCCCarControllerV2> ().enabled);
		Assert.Equal (1000, crane.GetComponent<Rigidbody> ().drag);
		Assert.False (point.activeInHierarchy);
		Assert.False (script.DumperArrow.activeInHierarchy);

		// Level 8 parks on cube instead and swaps the crane arrow for the dumper arrow.
		Load ("GamePlay", 8);
		crane = GameObject.FindWithTag ("Crane");
		script = crane.GetComponent<CraneScript> ();
		Enter ("Parking");
		Assert.Equal (script.cube.transform.position, crane.transform.position);
		Assert.Equal (script.cube.transform.rotation, crane.transform.rotation);
		Assert.True (script.DumperArrow.activeInHierarchy);
		Assert.False (script.craneArrow.activeInHierarchy);

		// At level 3 a parking point, and at level 2 a sand pile, leave the crane at the origin,
		// driveable, at its usual drag, with the point still active.
		foreach (int level in new[] { 3, 2 }) {
			Load ("GamePlay", level);
			crane = GameObject.FindWithTag ("Crane");
			Enter (level == 3 ? "Parking" : "Sand");
			Assert.Equal (new Vector3 (0, 0, 0), crane.transform.position);
			Assert.True (crane.GetComponent<RCCCarControllerV2> ().enabled);
			Assert.Equal (0.15f, crane.GetComponent<Rigidbody> ().drag);
			Assert.NotNull (GameObject.FindWithTag ("Parking"));
		}
	}

	[Fact]
	public void LevelTwoDigsLoadsTheTruckAndUnlocksTheNextLevel ()
	{
		PlayerPrefs.SetInt ("UnlockedLevels", 2);
		Load ("GamePlay", 2);
		PickSand hand = Find<PickSand> ("CraneHand");
		GameObject crane = GameObject.FindWithTag ("Crane");
		GameObject sand = GameObject.FindWithTag ("Sand");
		// Digging before parking leaves the pile at 25 and the bucket empty.
		Exit ("Sand");
		Assert.Equal (25, sand.transform.localScale.x);
		Assert.False (hand.CraneSand.activeInHierarchy);

		Enter ("Parking");
		Exit ("Sand");
		Assert.Equal (new Vector3 (15, 15, 15), sand.transform.localScale);
		Assert.True (hand.CraneSand.activeInHierarchy);
		Assert.Equal (0.15f, crane.GetComponent<Rigidbody> ().drag);
		Assert.True (crane.GetComponent<RCCCarControllerV2> ().enabled);

		Exit ("Dumper");
		Assert.False (hand.CraneSand.activeInHierarchy);
		Assert.True (hand.TruckSand.activeInHierarchy);
		Assert.True (crane.GetComponent<Rigidbody> ().isKinematic);
		// The success screen comes up after more than 55 frames and within 65, and the 2 unlocked
		// levels become 3.
		Run (55);
		Assert.False (hand.SuccessScreen.activeInHierarchy);
		Run (10);
		Assert.True (hand.SuccessScreen.activeInHierarchy);
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevels"));

		foreach (bool replay in new[] { true, false }) {
			PlayerPrefs.SetInt ("UnlockedLevels", replay ? 5 : 2);
			Load ("GamePlay", 2);
			// Load already ran Start, so this overrides the fresh 120. The success screen still
			// shows, but nothing is unlocked.
			if (!replay)
				MainScript.targetTime = 0;
			Enter ("Parking");
			Exit ("Sand");
			Exit ("Dumper");
			Run (65);
			Assert.True (Find<PickSand> ("CraneHand").SuccessScreen.activeInHierarchy);
			Assert.Equal (replay ? 5 : 2, PlayerPrefs.GetInt ("UnlockedLevels"));
		}
	}

	[Fact]
	public void LevelFiveMovesSandFromPileToPile ()
	{
		PlayerPrefs.SetInt ("UnlockedLevels", 5);
		Load ("GamePlay", 5);
		// Level 5 needs no parking: one pile shrinks from 25 to 15 and the other grows from 25 to
		// 35, and level 6 unlocks.
		Exit ("Sand");
		Exit ("Sand1");
		Assert.Equal (15, GameObject.FindWithTag ("Sand").transform.localScale.x);
		Assert.Equal (35, GameObject.FindWithTag ("Sand1").transform.localScale.x);
		Run (65);
		Assert.True (Find<PickSand> ("CraneHand").SuccessScreen.activeInHierarchy);
		Assert.Equal (6, PlayerPrefs.GetInt ("UnlockedLevels"));
	}

	[Theory]
	[InlineData (8)]
	[InlineData (9)]
	[InlineData (10)]
	public void TheDumpHandsControlToTheTruck (int level)
	{
		StaticVariables.ControlCheck = true;
		Load ("GamePlay", level);
		PickSand hand = Find<PickSand> ("CraneHand");
		GameObject crane = GameObject.FindWithTag ("Crane");
		GameObject truck = GameObject.FindWithTag ("Truck");
		// Level 9 digs the Sand pile into CraneSand and TruckSand. Levels 8 and 10 dig
		// OriginalSand into the objects ending in 1.
		bool second = level != 9;
		string pile = second ? "OriginalSand" : "Sand";
		Enter ("Parking");
		Exit (pile);
		Assert.Equal (15, GameObject.FindWithTag (pile).transform.localScale.x);
		Assert.True ((second ? hand.CraneSand1 : hand.CraneSand).activeInHierarchy);

		// At these levels the dump turns the crane off, hands driving, pivot and controls to the
		// truck, and shows no success screen.
		Exit ("Dumper");
		Assert.False ((second ? hand.CraneSand1 : hand.CraneSand).activeInHierarchy);
		Assert.True ((second ? hand.TruckSand1 : hand.TruckSand).activeInHierarchy);
		Assert.True (hand.obj.activeInHierarchy);
		Assert.Equal ("Unload the Truck", hand.objtext.text);
		Assert.True (StaticVariables.ControlDisable);
		Assert.False (StaticVariables.ControlCheck);
		Assert.True (truck.GetComponent<RCCCarControllerV2> ().enabled);
		Assert.False (crane.GetComponent<RCCCarControllerV2> ().enabled);
		Assert.True (crane.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (hand.truckPivot.activeInHierarchy);
		Assert.False (hand.cranePivot.activeInHierarchy);
		Assert.True (hand.TruckControls.activeInHierarchy);
		Assert.False (hand.CraneControls.activeInHierarchy);
		Run (65);
		Assert.False (hand.SuccessScreen.activeInHierarchy);
	}

	[Fact]
	public void GasPedalRampsWhileHeld ()
	{
		Load ("GamePlay", 2);
		RCCUIController pedal = Find<RCCUIController> ("GasPedal");
		pedal.OnPointerDown (Touch);
		Run (5);
		// Five frames at 0.1 a frame give 0.5, further frames stop at 1, and after release the
		// input falls back to 0 in 11 frames.
		Assert.Equal (0.5f, pedal.input, 3);
		Run (6);
		Assert.Equal (1, pedal.input);
		pedal.OnPointerUp (Touch);
		Run (11);
		Assert.Equal (0, pedal.input);
	}

	[Fact]
	public void DashboardShowsRoundedValuesAndGears ()
	{
		Load ("GamePlay", 2);
		RCCUIDashboardDisplay dashboard = Find<RCCUIDashboardDisplay> ("Dashboard");
		RCCDashboardInputs inputs = dashboard.GetComponent<RCCDashboardInputs> ();
		inputs.RPM = 2480.6f;
		inputs.KMH = 11.4f;
		Engine.Frame (FrameTime);
		// Labels update in the dashboard's Update, so one frame is needed. The values are rounded,
		// gear 0 reads 1 and gear -1 reads R.
		Assert.Equal (new[] { "2481", "11", "1" }, new[] { dashboard.RPMLabel.text, dashboard.KMHLabel.text, dashboard.GearLabel.text });
		inputs.Gear = -1;
		Engine.Frame (FrameTime);
		Assert.Equal ("R", dashboard.GearLabel.text);
	}

	[Fact]
	public void LevelTimerStartsAfreshAndCountsDown ()
	{
		// Both flags are set true beforehand to show that the level's start clears them.
		StaticVariables.ControlDisable = true;
		StaticVariables.GameSuccess = true;
		Load ("GamePlay", 2);
		Assert.False (StaticVariables.ControlDisable);
		Assert.False (StaticVariables.GameSuccess);
		float levelTime = Find<MainScript> ("MainScript").levelTime;
		Assert.Equal (levelTime, MainScript.targetTime);
		Run (30);
		Assert.Equal (levelTime - 1, MainScript.targetTime, 2);
		// A single frame as long as the level drops the time to 0 and the clamp keeps it there,
		// even if float error carries it below 0.
		Engine.Frame (levelTime);
		Assert.Equal (0, MainScript.targetTime);
	}
}
