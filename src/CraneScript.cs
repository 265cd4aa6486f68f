/*
 * Parks the crane when it enters a trigger tagged "Parking" on levels 2, 6, 8, 9 and 10. The level
 * is read from StaticVariables.LevelCounter. The handler hides the trigger and snaps the crane to
 * that level's target transform. It also disables RCCCarControllerV2 and sets rigidbody drag to
 * 1000 so the crane stays put. Level 8 also switches the guide arrows from crane to dumper.
 */
using UnityEngine;

public class CraneScript : MonoBehaviour {

	/// <summary>
	/// Parking target for level 8; Level2, Level6, Level9 and Level10 are the targets for their own
	/// levels.
	/// </summary>
	public GameObject cube;
	public GameObject crane;
	public GameObject Level2;
	public GameObject Level6;
	public GameObject Level9;
	public GameObject Level10;
	public GameObject craneArrow;
	public GameObject DumperArrow;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Levels other than 2, 6, 8, 9 and 10 match no branch, so a Parking trigger does nothing
	/// there.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (StaticVariables.LevelCounter == 8) 
		{
			if (col.gameObject.tag == "Parking") {
				DumperArrow.SetActive (true);
				craneArrow.SetActive (false);
				// The time scale is set to 0 and back to 1 within the same call, so it is 1 when
				// the handler returns.
				Time.timeScale = 0;
				col.gameObject.SetActive (false);
				Time.timeScale = 1;
				crane.transform.position = cube.transform.position;
				crane.transform.rotation = cube.transform.rotation;
				// With the controller off the crane gets no drive input, and drag 1000 damps any
				// motion left after the snap.
				crane.GetComponent<RCCCarControllerV2> ().enabled = false;
				crane.GetComponent<Rigidbody> ().drag = 1000;
			}
		}


		if (StaticVariables.LevelCounter == 2) 
		{
			if (col.gameObject.tag == "Parking") 
			{
				Time.timeScale = 0;
				col.gameObject.SetActive (false);
				Time.timeScale = 1;
				crane.transform.position = Level2.transform.position;
				crane.transform.rotation = Level2.transform.rotation;
				crane.GetComponent<RCCCarControllerV2> ().enabled = false;
				crane.GetComponent<Rigidbody> ().drag = 1000;
			}
		}

		if (StaticVariables.LevelCounter == 6) 
		{
			if (col.gameObject.tag == "Parking") 
			{
				Time.timeScale = 0;
				col.gameObject.SetActive (false);
				Time.timeScale = 1;
				crane.transform.position = Level6.transform.position;
				crane.transform.rotation = Level6.transform.rotation;
				crane.GetComponent<RCCCarControllerV2> ().enabled = false;
				crane.GetComponent<Rigidbody> ().drag = 1000;
			}
		}
		if (StaticVariables.LevelCounter == 9) 
		{
			if (col.gameObject.tag == "Parking") 
			{
				Time.timeScale = 0;
				col.gameObject.SetActive (false);
				Time.timeScale = 1;
				crane.transform.position = Level9.transform.position;
				crane.transform.rotation = Level9.transform.rotation;
				crane.GetComponent<RCCCarControllerV2> ().enabled = false;
				crane.GetComponent<Rigidbody> ().drag = 1000;
			}
		}
		if (StaticVariables.LevelCounter == 10) 
		{
			if (col.gameObject.tag == "Parking") 
			{
				Time.timeScale = 0;
				col.gameObject.SetActive (false);
				Time.timeScale = 1;
				crane.transform.position = Level10.transform.position;
				crane.transform.rotation = Level10.transform.rotation;
				crane.GetComponent<RCCCarControllerV2> ().enabled = false;
				crane.GetComponent<Rigidbody> ().drag = 1000;
			}
		}
	}
}
