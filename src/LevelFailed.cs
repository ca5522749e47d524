/*
 * Runs the level-failed screen. Start resumes the music, fades in the Canvas, logs a failure
 * analytics event for the selected level and shows two interstitials. The buttons play a click,
 * then fade out through FadeManager or open the more-apps page.
 */
using UnityEngine;
using KHD;

public class LevelFailed : MonoBehaviour {

	int level;
	// Use this for initialization
	void Start () {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(GameObject.Find("Canvas"));
        level = PlayerPrefs.GetInt ("selectedLevel");
		FlurryAnalytics.Instance.LogEvent ("Level " + PlayerPrefs.GetInt ("selectedLevel") + " Failed");

        GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
    }

	public void mainMenuClicked(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(GameObject.Find("Canvas"), 1);
	}

	public void moreAppsClicked(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();
	}

	/// <summary>
	/// Passes the same argument 2 as the replay button on the level-cleared screen and leaves
	/// selectedLevel unchanged, so the next scene still reads the failed level.
	/// </summary>
	public void replayClicked(){
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("FadeManager").GetComponent<FadeManager>().FadeTransition(GameObject.Find("Canvas"), 2);
	}
}
