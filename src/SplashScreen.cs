using UnityEngine;
using System.Collections;
public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // The scene loads after 1.5 seconds without waiting for the ad network.
        StartCoroutine(WaitAndStartGame());

        // Resets time scale in case an earlier scene left the game paused, otherwise
        // WaitForSeconds would never finish.
        Time.timeScale = 1;
        AdNetwork.loadAdNetwork();
	}
    IEnumerator WaitAndStartGame() {
      
       yield return new WaitForSeconds(1.5f);
       
        Application.LoadLevel("MainMenu");
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
