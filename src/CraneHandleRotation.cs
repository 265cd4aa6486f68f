/*
 * Press-and-hold buttons that tilt the crane handle about its local X axis by 2 degrees per frame.
 * The range runs from about 300 degrees, wraps through 0, and ends near 30. The hand tilts 0.2
 * degrees with each step, but only while the handle is in the 300–359 band. The button's tag
 * ("Down" or "Up") picks the direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CraneHandleRotation : MonoBehaviour , IPointerDownHandler , IPointerUpHandler {
	public bool Down;
	public bool Up;
	public GameObject handle;
	public GameObject hand;
	
	// Use this for initialization
	void Start () 
	{
		// The hand starts level, so its 0.2-degree steps are counted from zero.
		hand.transform.localEulerAngles = new Vector3(0 , 0 , 0);
	}
	// Update is called once per frame
	void Update ()
	{
		if (Down == true) 
		{

			// Upper band: Down raises the angle toward 359 and moves the hand along with it.
			if(handle.transform.localEulerAngles.x>=300)
			{
				if(handle.transform.localEulerAngles.x<359)
				{
					handle.transform.localEulerAngles = new Vector3(handle.transform.localEulerAngles.x+2 , handle.transform.localEulerAngles.y , handle.transform.localEulerAngles.z);
					hand.transform.localEulerAngles = new Vector3(hand.transform.localEulerAngles.x+0.2f , hand.transform.localEulerAngles.y , hand.transform.localEulerAngles.z);
					
				}
				
				
			}
			
			
			if(handle.transform.localEulerAngles.x>340)
			{
				
				// Once past 358.9 the angle is set to 2, which carries it across the wrap point
				// into the lower band.
				if(handle.transform.localEulerAngles.x>358.9)
				{
					handle.transform.localEulerAngles = new Vector3(2, handle.transform.localEulerAngles.y , handle.transform.localEulerAngles.z);
				}
				
				
			}
			
			
			// Lower band: Down keeps adding 2 until the angle reaches 30, and the hand no longer
			// moves.
			if(handle.transform.localEulerAngles.x>0)
			{
				if(handle.transform.localEulerAngles.x<30)
				{
					handle.transform.localEulerAngles = new Vector3(handle.transform.localEulerAngles.x+2 , handle.transform.localEulerAngles.y , handle.transform.localEulerAngles.z);
				}
			}
		}
			if (Up == true) 
			{
				// Up mirrors Down in the upper band, lowering the angle toward 301 and moving the
				// hand back by 0.2 each step.
				if(handle.transform.localEulerAngles.x>301)
				{
					if(handle.transform.localEulerAngles.x<359)
					{
						handle.transform.localEulerAngles = new Vector3(handle.transform.localEulerAngles.x-2 , handle.transform.localEulerAngles.y , handle.transform.localEulerAngles.z);
						hand.transform.localEulerAngles = new Vector3(hand.transform.localEulerAngles.x-0.2f , hand.transform.localEulerAngles.y , hand.transform.localEulerAngles.z);
						
					}
					
					
				}
				if(handle.transform.localEulerAngles.x<31)
				{
					
					// Below 1 degree the angle jumps to 358.9, wrapping back into the upper band.
					if(handle.transform.localEulerAngles.x<1)
					{
						handle.transform.localEulerAngles = new Vector3(358.9f, handle.transform.localEulerAngles.y , handle.transform.localEulerAngles.z);
					}
					
					
				}
				
				
				
				// In the lower band, Up removes 2 degrees per frame on the way down to 0.
				if(handle.transform.localEulerAngles.x>0)
				{
					if(handle.transform.localEulerAngles.x<31)
					{
						handle.transform.localEulerAngles = new Vector3(handle.transform.localEulerAngles.x-2 , handle.transform.localEulerAngles.y , handle.transform.localEulerAngles.z);
					}
				}
			}
		
	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		if (gameObject.tag == "Down") 
		{
			Down = true;
		}
		if (gameObject.tag == "Up")
		{
			Up = true;
		}
	}
	
	/// <summary>
	/// Each button clears only its own flag, so holding one while releasing the other keeps the
	/// first active.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)
	{
		if (gameObject.tag == "Up") 
		{
			Up = false;
		}
		if (gameObject.tag == "Down") 
		{
			Down = false;
		}
	}
}
