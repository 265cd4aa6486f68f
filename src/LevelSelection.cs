/*
 * Level select screen. Start plays the background music, reads the unlocked count from
 * PlayerPrefs, hides that many locks and enables that many buttons. Each LevelX handler checks the
 * stored count again and returns if the level is locked. Otherwise it saves SelectedLevel, sets
 * StaticVariables.LevelCounter (which CraneScript reads), shows the loading image and loads
 * GamePlay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour {

	/// <summary>
	/// Found on the "Main Camera" object in Start; every handler uses it, so that object must exist
	/// in this scene.
	/// </summary>
	private AudioScript mAudioScript;
	public GameObject[] LevelButtons;
	public GameObject[] Locks;
	private int unlockedLevels;
	public GameObject loadingIMG;
	// Use this for initialization
	void Start () 
	{
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
		
		// WaitForSeconds uses scaled time, so the loading coroutine would never finish with a time
		// scale of 0.
		Time.timeScale = 1;
		
		// GetInt returns 0 if the key is missing, leaving every level locked;
		// MainMenuClickListeners seeds it to 1.
		unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		// Locks must hold at least unlockedLevels entries; a count of 3 hides Locks[0] to
		// Locks[2].
		for(int i = 0 ; i < unlockedLevels ; i++)
		{
			if(i<unlockedLevels)
			{
				Locks[i].SetActive(false);
			}
		}
		// LevelButtons needs MaxLevels entries; a count of 3 enables indices 0–2, which are levels
		// 1–3.
		for(int j = 0 ; j < StaticVariables.MaxLevels ; j++)
		{
			if(j < unlockedLevels)
			{
				LevelButtons[j].GetComponent<Button>().enabled = true;
			}
			else
			{
				LevelButtons[j].GetComponent<Button>().enabled = false;
			}
		}
		
		
		
	}
	/// <summary>
	/// Yields once before loading, so the loading image set active beforehand can be drawn.
	/// </summary>
	IEnumerator Loading()
	{
		yield return new WaitForSeconds(0.0f);
		Application.LoadLevel("GamePlay");
	}
	/// <summary>
	/// Level n opens only when the stored count is at least n; here the click plays even when the
	/// level is locked.
	/// </summary>
	public void LevelOne()
	{
		mAudioScript.playButtonClickSound ();
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<1)
			return;
		
		PlayerPrefs.SetInt("SelectedLevel",1);
		StaticVariables.LevelCounter = 1;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	public void LevelTwo()
	{
		mAudioScript.playButtonClickSound ();
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<2)
			return;
		PlayerPrefs.SetInt("SelectedLevel",2);
		StaticVariables.LevelCounter = 2;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	
	/// <summary>
	/// LevelThree and LevelFour play the click only after passing the lock check, so tapping them
	/// while locked is silent.
	/// </summary>
	public void LevelThree()
	{
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<3)
			return;
		mAudioScript.playButtonClickSound ();
		PlayerPrefs.SetInt("SelectedLevel",3);
		StaticVariables.LevelCounter = 3;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	
	public void LevelFour()
	{
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<4)
			return;
		mAudioScript.playButtonClickSound ();
		PlayerPrefs.SetInt("SelectedLevel",4);
		StaticVariables.LevelCounter = 4;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	public void LevelFive()
	{
		mAudioScript.playButtonClickSound ();
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<5)
			return;
		PlayerPrefs.SetInt("SelectedLevel",5);
		StaticVariables.LevelCounter = 5;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	public void LevelSix()
	{
		mAudioScript.playButtonClickSound ();
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<6)
			return;
		PlayerPrefs.SetInt("SelectedLevel",6);
		StaticVariables.LevelCounter = 6;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	public void LevelSeven()
	{
		mAudioScript.playButtonClickSound ();
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<7)
			return;
		PlayerPrefs.SetInt("SelectedLevel",7);
		StaticVariables.LevelCounter = 7;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	public void LevelEight()
	{
		mAudioScript.playButtonClickSound ();
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<8)
			return;
		PlayerPrefs.SetInt("SelectedLevel",8);
		StaticVariables.LevelCounter = 8;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	public void LevelNine()
	{
		mAudioScript.playButtonClickSound ();
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<9)
			return;
		PlayerPrefs.SetInt("SelectedLevel",9);
		StaticVariables.LevelCounter = 9;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	public void LevelTen()
	{
		mAudioScript.playButtonClickSound ();
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(unlockedLevels<10)
			return;
		PlayerPrefs.SetInt("SelectedLevel",10);
		StaticVariables.LevelCounter = 10;
		loadingIMG.SetActive (true);
		StartCoroutine(Loading());
	}
	IEnumerator LoadingBack()
	{
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("MainMenu");
	}
	/// <summary>
	/// Goes straight back to MainMenu with no delay.
	/// </summary>
	public void backbtnfun()
	{
		mAudioScript.playButtonClickSound ();
		Application.LoadLevel("MainMenu");
	}
}
