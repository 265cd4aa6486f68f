/*
 * Press-and-hold button that turns the crane body about its local Y axis by 2 degrees per frame.
 * It works between about -75 and 123 degrees, and the button's tag ("Left" or "Right") sets the
 * direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CraneBodyRotate : MonoBehaviour , IPointerDownHandler , IPointerUpHandler {
	public bool left;
	public bool Right;
	public GameObject body;
	// Use this for initialization
	void Start () 
	{
		left = false;
		Right = false;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		float tx = body.transform.localEulerAngles.y;
		// Unity reports angles as 0–360, so values above 180 are made negative for the signed
		// limits; 300 becomes -60.
		tx = tx > 180 ? tx - 360 : tx;
		if (left == true) 
		{
			if(tx>=-75.34006f)
			{
				body.transform.localEulerAngles = new Vector3(body.transform.localEulerAngles.x , body.transform.localEulerAngles.y-2 , body.transform.localEulerAngles.z);
			}
		}
		if (Right == true) {
			if(tx<=122.9581f)
			{
				body.transform.localEulerAngles = new Vector3(body.transform.localEulerAngles.x , body.transform.localEulerAngles.y+2 , body.transform.localEulerAngles.z);
			}	
		}
	
	
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		if (gameObject.tag == "Left")
		{
			left = true;
		}	
		if (gameObject.tag == "Right") 
		{
			Right = true;
		}
	}
	/// <summary>
	/// Releasing clears both flags, whichever button set them.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)
	{
		left = false;
		Right = false;
	}
}
