/*
 * Main menu. Start resets the time scale, sets UnlockedLevels to 1 on first run and starts the
 * music. Play shows an ad and opens level selection, and the other buttons open links from
 * AdNetwork.
 */
using UnityEngine;

public class MainMenuClickListeners : MonoBehaviour {

	private AudioScript mAudioScript;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		if(!PlayerPrefs.HasKey("UnlockedLevels"))
		{
			PlayerPrefs.SetInt("UnlockedLevels",1);
		}
		
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
	}
	
	
	public void Play()
	{
		AdNetwork.ShowUnityAdd ();
		mAudioScript.playButtonClickSound ();
		Application.LoadLevel ("Levelselection");
	}
	
	public void MoreApps()
	{
		mAudioScript.playButtonClickSound ();
		Application.OpenURL(AdNetwork.moreAppsLink());
	}
	
	public void RateUs()
	{
		mAudioScript.playButtonClickSound ();
		Application.OpenURL(AdNetwork.rateUsLink());
	}

}
