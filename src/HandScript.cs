using UnityEngine;

public class HandScript : MonoBehaviour {

	public GameObject TruckSand;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Fires only for non-trigger contacts where at least one side has a Rigidbody.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Dumper") 
		{
		}
	}

}
