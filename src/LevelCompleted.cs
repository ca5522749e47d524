/*
 * Runs the level-cleared screen. Start resumes the music, fades in the Canvas, logs an analytics
 * event, unlocks the next level and shows two interstitials. The button handlers play a click,
 * then pass control to FadeManager or the ads manager.
 */
using UnityEngine;
using KHD;

public class LevelCompleted : MonoBehaviour {

	private int levelCleared;
	// Use this for initialization
	void Start () {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(GameObject.Find("Canvas"));
		levelCleared = PlayerPrefs.GetInt ("selectedLevel");
		FlurryAnalytics.Instance.LogEvent ("Level " + PlayerPrefs.GetInt("selectedLevel")  + " Cleared");
		// Clearing level n writes key Level(n+1)Lock, so clearing level 4 sets Level5Lock to 0 and
		// clearing 15 writes Level16Lock.
		levelCleared++;
		PlayerPrefs.SetInt("Level" + levelCleared + "Lock", 0);
		PlayerPrefs.Save();

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();

    }

	public void mainMenuClicked(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(GameObject.Find("Canvas"),1);
	}

	public void replayClicked(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(GameObject.Find("Canvas"),2);
	}

	public void moreAppsClicked(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();
	}

	public void nextMissionClicked(){
		// Clamps the next level to 15, so after the final level the player replays level 15. The
		// handler then uses the same fade argument as replay and differs from it only in the
		// stored selectedLevel.
		if (levelCleared > 15) {
			levelCleared = 15;
		}
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        PlayerPrefs.SetInt("selectedLevel", levelCleared);
		PlayerPrefs.Save ();
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(GameObject.Find("Canvas"),2);
	}
}
