/*
 * Splash scene that loads MainMenu 1.5 seconds after Start by using Invoke.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {
	void Start()
	{
		Invoke("LoadingUp", 1.5f);
	}
	void LoadingUp()
	{
		Application.LoadLevel("MainMenu");
	}
}
