/*
 * Plain holder for RPM, speed and gear, read each frame by RCCUIDashboardDisplay; nothing here
 * sets the values.
 */
using UnityEngine;

public class RCCDashboardInputs : MonoBehaviour {

	public float RPM;
	public float KMH;
	public float Gear;

}
