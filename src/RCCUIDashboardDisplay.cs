/*
 * Each frame, writes the values from the required RCCDashboardInputs into three Text labels,
 * rounded to whole numbers.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RCCDashboardInputs))]
public class RCCUIDashboardDisplay : MonoBehaviour {

	private RCCDashboardInputs inputs;
	public Text RPMLabel;
	public Text KMHLabel;
	public Text GearLabel;

	void Start () {
		inputs = GetComponent<RCCDashboardInputs>();
	}
	
	void Update () {
		
		RPMLabel.text = inputs.RPM.ToString("0");
		KMHLabel.text = inputs.KMH.ToString("0");

		// The gear is shown counting from 1: a value of 0 displays "1", and any negative value
		// displays "R".
		GearLabel.text = inputs.Gear >= 0 ? (inputs.Gear + 1).ToString("0") : "R";

	}
}
