using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message popup, whose texts the caller fills, and the quit popup.
/// </summary>
public class PopUpManager : MonoBehaviour {

	public GameObject popUp; // message popup
	public GameObject quitPopUp; // asks whether to quit the application
	public Text popUpHeadingText;
	public Text popUpMessageText;

	public void DisplayPopUp(){
		popUp.SetActive (true);
	}

	public void displayApplicationQuitPopup(){
		quitPopUp.SetActive (true);
	}

	public void hidePopUp(){ // OkButton of the message popup
		popUp.SetActive (false);
	}

	public void hideQuitPopup(){ // NoButton of the quit popup
		quitPopUp.SetActive (false);
	}

	public void quitApplication(){ // YesButton of the quit popup
		Application.Quit ();
	}
}
