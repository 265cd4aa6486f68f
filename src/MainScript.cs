using UnityEngine;

/// <summary>
/// The gameplay scene's manager: clears the per-level state and counts the level's time down.
/// </summary>
public class MainScript : MonoBehaviour {

	/// <summary>
	/// The level's time left; PickSand.success unlocks a level only while it is above 0.
	/// </summary>
	public static float targetTime;
	public float levelTime;

	void Start ()
	{
		StaticVariables.reset ();
		targetTime = levelTime;
	}

	void Update ()
	{
		targetTime -= Time.deltaTime;
		if (targetTime < 0)
			targetTime = 0;
	}
}
