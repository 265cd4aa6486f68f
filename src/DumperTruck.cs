/*
 * Press-and-hold buttons that raise or lower the dumper bed about its local X axis by 0.8 degrees
 * per frame, between 328 and 359 degrees. Start puts the bed at 359 (lowered). The button's tag
 * ("UpButton" or "DownButton") sets the direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class DumperTruck : MonoBehaviour , IPointerDownHandler , IPointerUpHandler {
	public bool Down;
	public bool Up;
	public GameObject dumper;
	// Use this for initialization
	void Start () 
	{
		dumper.transform.localEulerAngles = new Vector3(359 , dumper.transform.localEulerAngles.y , dumper.transform.localEulerAngles.z);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Up== true)
		{
			// The last step happens while the angle is still above 328, so the bed stops somewhere
			// between 327.2 and 328.
			if(dumper.transform.localEulerAngles.x>328)
			{
				dumper.transform.localEulerAngles = new Vector3(dumper.transform.localEulerAngles.x-0.8f , dumper.transform.localEulerAngles.y , dumper.transform.localEulerAngles.z);
				
			}
		} 
		if (Down == true)
		{
			// Down raises the angle back until it reaches 359, the starting position.
			if (dumper.transform.localEulerAngles.x < 359) 
			{
				dumper.transform.localEulerAngles = new Vector3(dumper.transform.localEulerAngles.x+0.8f , dumper.transform.localEulerAngles.y , dumper.transform.localEulerAngles.z);
				
			}
		}
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		if (gameObject.tag == "UpButton") 
		{
			Up = true;
		}
		if (gameObject.tag == "DownButton") 
		{
			Down = true;
		}
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		if (gameObject.tag == "DownButton") 
		{
			Down = false;
		}
		if (gameObject.tag == "UpButton") 
		{
			Up = false;
		}
	}
}
