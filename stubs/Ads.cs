// Stand-in for the ad services: each call prints what would be shown. No ad is shown and nothing is
// sold.
using UnityEngine;

public class AdsInappManager : MonoBehaviour {

	public void showInterstitialAd () {
		System.Console.WriteLine ("[ads] interstitial ad");
	}

	public void showMoreApps () {
		System.Console.WriteLine ("[ads] more apps");
	}

	public void showRateUs () {
		System.Console.WriteLine ("[ads] rate us");
	}

	public void ShowPrivacyPolicy () {
		System.Console.WriteLine ("[ads] privacy policy");
	}
}

public class CrossPromotion : MonoBehaviour {

	public void showCPInterstatial () {
		System.Console.WriteLine ("[cross promotion] interstitial");
	}

	public void hideCPIcon () {
		System.Console.WriteLine ("[cross promotion] hide icon");
	}

	public void showCPIcon () {
		System.Console.WriteLine ("[cross promotion] show icon");
	}
}
