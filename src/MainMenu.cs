using UnityEngine;
using UnityEngine.SceneManagement; // for managing scenes
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {


	public GameObject mainMenu; // main menu gameobject
	public GameObject SelectLevel; // level selecting menu gameobject

	public GameObject[] Levels; // collection of all level buttons

	public GameObject RightArrow;
	public GameObject LeftArrow;
	/// <summary>
	/// Page index: page p shows Levels[5p] to Levels[5p+4], so page 1 shows Levels[5] to Levels[9].
	/// </summary>
	int levelPage; // show which panel (0-2)

	public GameObject[] Lock; // lock image on every level(15)

	void Start () {
		
		GameObject.Find("MusicManager").GetComponent<MusicManager> ().resumeMusic(); // when main scene start it will auto resume the music
		GameObject.Find ("FadeManager").GetComponent <FadeManager> ().FadeTransition (mainMenu); // start the panel transition effect
	}


	/// <summary>
	/// Hiding the arrow at each end is what keeps levelPage within 0 to 2, because the arrow presses
	/// never clamp it.
	/// </summary>
	void Update () {

		if (levelPage == 0) {
			RightArrow.SetActive (true);
			LeftArrow.SetActive (false);
		}
		if (levelPage == 1) {
			RightArrow.SetActive (true);
			LeftArrow.SetActive (true);
		}
		if (levelPage == 2) {
			RightArrow.SetActive (false);
			LeftArrow.SetActive (true);
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape does nothing while the level selection panel is showing.
			if (mainMenu.activeInHierarchy== true ) {
				GameObject.Find ("PopupCanvas").GetComponent <PopUpManager> ().displayApplicationQuitPopup ();
			}
		} // show the quit popup if escape key is pressed and the main menu panel is active
	
	
	}



	public void Play (){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent <CrossPromotion> ().hideCPIcon (); // if click on playbutton then hide the Cross promotion icon
		LeftArrow.SetActive (false);
		// Lock images are refreshed from PlayerPrefs each time the level picker opens.
		CheckLock ();
		GameObject.Find ("FadeManager").GetComponent <FadeManager> ().FadeTransition (mainMenu, SelectLevel);
		GameObject.Find ("AdsInAppManager").GetComponent <AdsInappManager> ().showInterstitialAd ();
	}

	public void RateUs(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent <AdsInappManager> ().showRateUs ();
	}

	public void MoreGames(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent <AdsInappManager> ().showMoreApps ();
	}

	public void PrivacyPolicy(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent <AdsInappManager> ().ShowPrivacyPolicy ();
	}

	public void leftArrowPress(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();

		// Going back from page levelPage+1 hides that page's buttons; page 2 has no later page to hide.
		levelPage -= 1;
		if (levelPage == 0) {
			Levels [0].SetActive (true);
			Levels [1].SetActive (true);
			Levels [2].SetActive (true);
			Levels [3].SetActive (true);
			Levels [4].SetActive (true);
			Levels [5].SetActive (false);
			Levels [6].SetActive (false);
			Levels [7].SetActive (false);
			Levels [8].SetActive (false);
			Levels [9].SetActive (false);
		}
		if (levelPage == 1) {
			Levels [5].SetActive (true);
			Levels [6].SetActive (true);
			Levels [7].SetActive (true);
			Levels [8].SetActive (true);
			Levels [9].SetActive (true);
			Levels [10].SetActive (false);
			Levels [11].SetActive (false);
			Levels [12].SetActive (false);
			Levels [13].SetActive (false);
			Levels [14].SetActive (false);
		}

		if (levelPage == 2) {
			Levels [10].SetActive (true);
			Levels [11].SetActive (true);
			Levels [12].SetActive (true);
			Levels [13].SetActive (true);
			Levels [14].SetActive (true);
		}
	}

	public void rightArrowPress(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		// Going forward hides the previous page's buttons.
		levelPage += 1;
		if (levelPage == 0) {
			Levels [0].SetActive (true);
			Levels [1].SetActive (true);
			Levels [2].SetActive (true);
			Levels [3].SetActive (true);
			Levels [4].SetActive (true);
		}
		if (levelPage == 1) {
			Levels [5].SetActive (true);
			Levels [6].SetActive (true);
			Levels [7].SetActive (true);
			Levels [8].SetActive (true);
			Levels [9].SetActive (true);
			Levels [0].SetActive (false);
			Levels [1].SetActive (false);
			Levels [2].SetActive (false);
			Levels [3].SetActive (false);
			Levels [4].SetActive (false);
		}

		if (levelPage == 2) {
			Levels [10].SetActive (true);
			Levels [11].SetActive (true);
			Levels [12].SetActive (true);
			Levels [13].SetActive (true);
			Levels [14].SetActive (true);
			Levels [5].SetActive (false);
			Levels [6].SetActive (false);
			Levels [7].SetActive (false);
			Levels [8].SetActive (false);
			Levels [9].SetActive (false);
		}
	}

	public void BackButton(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		GameObject.Find ("CrossPromotion").GetComponent <CrossPromotion> ().showCPIcon ();
		GameObject.Find ("FadeManager").GetComponent <FadeManager> ().FadeTransition (SelectLevel, mainMenu);
		GameObject.Find ("AdsInAppManager").GetComponent <AdsInappManager> ().showInterstitialAd ();
	}

	public void PlayLevel(int num){  // check level
		GameObject.Find ("SoundManager").GetComponent <SoundManager> ().playSound ();
		// GetInt returns 0 for a missing key, so a level with no stored lock flag counts as
		// unlocked.
		if (PlayerPrefs.GetInt ("Level" + num + "Lock") == 0) {  // if level unlock then save that level to gameplay and go to gameplay

			// Saved before the switch to scene 2, where UIScript reads selectedLevel at start.
			PlayerPrefs.SetInt ("selectedLevel", num);
			PlayerPrefs.Save ();
            GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(SelectLevel, 2);  // go to gameplay level
		} else {
			GameObject.Find ("PopupCanvas").GetComponent <PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent <PopUpManager> ().popUpHeadingText.text = "Sorry";
			GameObject.Find ("PopupCanvas").GetComponent <PopUpManager> ().popUpMessageText.text = "Play Previous Levels To Unlock This Level";
		}
	}

	public void CheckLock(){  // if level lock is 0 then hide lock image otherwise show lock image
		// Lock is 0-based but the level keys are 1-based, so Lock[0] follows "Level1Lock".
		for (int i = 0; i < Lock.Length; i++) {
			if (PlayerPrefs.GetInt ("Level" + (i + 1) + "Lock") == 0)
				Lock [i].SetActive (false);
			else
				Lock [i].SetActive (true);
		}
	}
}
