/*
 * Runs the pause menu in a gameplay scene: Start fades in the canvas and logs the level taken from
 * "selectedLevel", Escape or Pause stops time and shows the pause panel, and Resume, Menu or
 * Replay set time back to normal speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using KHD;

public class UIScript : MonoBehaviour {

	public GameObject PauseCont;
	public bool Paused;

	void Start () {
		GameObject.Find ("FadeManager").GetComponent <FadeManager> ().FadeTransition (GameObject.Find ("RCCCanvas"));
		FlurryAnalytics.Instance.LogEvent ("Level "+ PlayerPrefs.GetInt("selectedLevel") + " Started");	
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape does nothing while the panel is already open, so pressing it repeatedly
			// cannot call Pause again and request another ad.
			if (PauseCont.activeInHierarchy == false) {
				Pause ();
			}
}

		}




	public void Pause(){
			Paused = true;
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		PauseCont.SetActive (true);
		Time.timeScale = 0;
		GameObject.Find ("AdsInAppManager").GetComponent <AdsInappManager> ().showInterstitialAd ();
	}


	private IEnumerator EndPause(){
		// WaitForSeconds counts scaled time, so this wait only runs once Resume sets timeScale to
		// 1, which leaves Paused true for half a second after resuming.
		yield return new WaitForSeconds (0.5f);
		Paused = false;
	}
	public void Resume(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		StartCoroutine (EndPause ());
		PauseCont.SetActive (false);
		Time.timeScale = 1;
	}
	public void Menu(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		// Time.timeScale is global and carries over scene loads, so it is reset first or the
		// loaded scene would start frozen.
		Time.timeScale = 1;
		 SceneManager.LoadScene (1);
	}
	public void Replay(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		Time.timeScale = 1;
		SceneManager.LoadScene (2);
	}
}
