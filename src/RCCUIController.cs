/*
 * Turns a held UI button into a smoothed 0–1 axis. The value rises by sensitivity per second while
 * pressed and falls when released. At sensitivity 3, going from 0 to 1 takes about a third of a
 * second.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public float input;
	public float sensitivity = 3f;
	private bool pressing;

	public void OnPointerDown(PointerEventData eventData){
		pressing = true;
	}

	public void OnPointerUp(PointerEventData eventData){
		pressing = false;
	}

	void Update () {

		if(pressing){
			input += Time.deltaTime * sensitivity;
		}else{
			input -= Time.deltaTime * sensitivity;
		}

		if(input < 0)
			input = 0;

		if(input > 1)
			input = 1;
	
	}

}
