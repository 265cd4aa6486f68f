// A stand-in for the vehicle-controller asset, not the controller: no vehicle physics. The project
// switches it on and off through enabled.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
}
