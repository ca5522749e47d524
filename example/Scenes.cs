// The engine's part: builds each scene's objects under the names that the scripts look up, sets the
// scripts' fields as the scenes would, and wires the buttons.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's object tree under the names the scripts look up, and hands the scripts their
/// fields and button listeners directly.
/// </summary>
public static class Scenes {

	/// <summary>
	/// A new object starts as a root, and SetParent moves it under the parent, so activity and
	/// lookups follow the parent chain. An inactive object, and everything under it, stays
	/// invisible to GameObject.Find until a script activates it.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject (name);
		if (parent != null) {
			g.transform.SetParent (parent.transform);
		}
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// FadeManager reads and writes alpha on the CanvasGroup, so a panel made without one can't be
	/// faded.
	/// </summary>
	static GameObject Panel (string name, GameObject parent = null, bool active = true) {
		GameObject panel = Make (name, parent, active);
		panel.AddComponent<CanvasGroup> ();
		return panel;
	}

	/// <summary>
	/// The listener is attached at build time, so a tap command on this object's name runs the
	/// given method directly.
	/// </summary>
	static GameObject Button (string name, GameObject parent, UnityAction click, bool active = true) {
		GameObject button = Make (name, parent, active);
		button.AddComponent<Button> ().onClick.AddListener (click);
		return button;
	}

	public static void MainMenu () {
		// The managers are children of GlobalGameObject so that they share its root.
		// DontDestroyOnLoad keeps a whole root hierarchy, so keeping that root carries every
		// manager into later scenes.
		GameObject global = Make ("GlobalGameObject");
		global.AddComponent<GlobalGameObject> ();
		GameObject music = Make ("MusicManager", global);
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicManager> ();
		GameObject sound = Make ("SoundManager", global);
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ();
		Make ("FadeManager", global).AddComponent<FadeManager> ();
		Make ("AdsInAppManager", global).AddComponent<AdsInappManager> ();
		Make ("CrossPromotion", global).AddComponent<CrossPromotion> ();

		PopUpManager popUps = Make ("PopupCanvas").AddComponent<PopUpManager> ();
		// Both popups start hidden and their buttons are children, so OkButton, YesButton and
		// NoButton can be tapped only after a script activates the popup.
		popUps.popUp = Make ("PopUp", popUps.gameObject, false);
		popUps.popUpHeadingText = Make ("Heading", popUps.popUp).AddComponent<Text> ();
		popUps.popUpMessageText = Make ("Message", popUps.popUp).AddComponent<Text> ();
		Button ("OkButton", popUps.popUp, popUps.hidePopUp);
		popUps.quitPopUp = Make ("QuitPopUp", popUps.gameObject, false);
		Button ("YesButton", popUps.quitPopUp, popUps.quitApplication);
		Button ("NoButton", popUps.quitPopUp, popUps.hideQuitPopup);

		MainMenu menu = Make ("Canvas").AddComponent<MainMenu> ();
		menu.mainMenu = Panel ("MainMenu", menu.gameObject);
		Button ("PlayButton", menu.mainMenu, menu.Play);
		Button ("RateUsButton", menu.mainMenu, menu.RateUs);
		Button ("MoreGamesButton", menu.mainMenu, menu.MoreGames);
		Button ("PrivacyPolicyButton", menu.mainMenu, menu.PrivacyPolicy);
		menu.SelectLevel = Panel ("SelectLevel", menu.gameObject, false);
		menu.Levels = new GameObject[15];
		menu.Lock = new GameObject[15];
		for (int i = 0; i < 15; i++) {
			// The copy is needed because a for loop has one i for all passes. A lambda capturing i
			// would see the value i has after the loop, 15, on every button. With num, Level7's
			// button (i = 6) calls PlayLevel (7).
			int num = i + 1;
			// Only Level1 to Level5 start active, the first of three five-level pages. Each button
			// gets a Lock child, which is created active.
			menu.Levels [i] = Button ("Level" + num, menu.SelectLevel, () => menu.PlayLevel (num), i < 5);
			menu.Lock [i] = Make ("Lock", menu.Levels [i]);
		}
		menu.RightArrow = Button ("RightArrow", menu.SelectLevel, menu.rightArrowPress);
		menu.LeftArrow = Button ("LeftArrow", menu.SelectLevel, menu.leftArrowPress);
		Button ("BackButton", menu.SelectLevel, menu.BackButton);
	}

	public static void Loading () {
		Make ("Loading").AddComponent<Loading> ();
	}

	public static void Mission () {
		GameManager manager = Make ("GameManager").AddComponent<GameManager> ();
		manager.Levels = new GameObject[15];
		manager.spwanRotation = new float[15];
		for (int i = 0; i < 15; i++) {
			// Each level is an inactive child of GameManager, with CheckPoints at child index 0,
			// SpawnPosition at 1 and Obstacle at 2. The tests reach the spawn through GetChild
			// (1).
			GameObject level = Make ("Level" + (i + 1), manager.gameObject, false);
			GameObject checkPoints = Make ("CheckPoints", level);
			for (int n = 1; n <= 3; n++) {
				// Only CheckPoint1 starts active, and only CheckPoint3 carries the LastCP tag.
				GameObject checkPoint = Make ("CheckPoint" + n, checkPoints, n == 1);
				checkPoint.AddComponent<CheckPoint> ();
				checkPoint.tag = n == 3 ? "LastCP" : "Untagged";
			}
			// Level i + 1 spawns at (10i + 10, 0, 20i + 20) with rotation 20i + 20. For example,
			// level 12 (i = 11) gives (120, 0, 240) and 240.
			Make ("SpawnPosition", level).transform.position = new Vector3 (10 * i + 10, 0, 20 * i + 20);
			GameObject obstacle = Make ("Obstacle", level);
			obstacle.tag = "Obstacle";
			obstacle.AddComponent<Collider> ();
			manager.Levels [i] = level;
			manager.spwanRotation [i] = 20 * i + 20;
		}
		GameObject[] cars = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// All five cars start as inactive roots tagged Player. The trigger command passes a
			// car's Collider to a checkpoint as the other collider.
			cars [i] = Make ("Car" + (i + 1), null, false);
			cars [i].tag = "Player";
			cars [i].AddComponent<Collider> ();
			cars [i].AddComponent<RCC_CarControllerV3> ();
			cars [i].AddComponent<CollisionDetection> ();
		}
		manager.car1 = cars [0];
		manager.car2 = cars [1];
		manager.car3 = cars [2];
		manager.car4 = cars [3];
		manager.car5 = cars [4];
		manager.camera = Make ("Camera");
		manager.camera.AddComponent<RCC_Camera> ();

		UIScript ui = Panel ("RCCCanvas").AddComponent<UIScript> ();
		// The timer text sits in RCCCanvas rather than under GameManager, and is handed to
		// GameManager through levelTimer.
		manager.levelTimer = Make ("LevelTimer", ui.gameObject).AddComponent<Text> ();
		Button ("PauseButton", ui.gameObject, ui.Pause);
		ui.PauseCont = Make ("PauseMenu", ui.gameObject, false);
		Button ("ResumeButton", ui.PauseCont, ui.Resume);
		Button ("MenuButton", ui.PauseCont, ui.Menu);
		Button ("ReplayButton", ui.PauseCont, ui.Replay);
	}

	public static void LevelCompleted () {
		LevelCompleted screen = Panel ("Canvas").AddComponent<LevelCompleted> ();
		Button ("MainMenuButton", screen.gameObject, screen.mainMenuClicked);
		Button ("ReplayButton", screen.gameObject, screen.replayClicked);
		Button ("MoreAppsButton", screen.gameObject, screen.moreAppsClicked);
		Button ("NextMissionButton", screen.gameObject, screen.nextMissionClicked);
	}

	public static void LevelFailed () {
		LevelFailed screen = Panel ("Canvas").AddComponent<LevelFailed> ();
		Button ("MainMenuButton", screen.gameObject, screen.mainMenuClicked);
		Button ("MoreAppsButton", screen.gameObject, screen.moreAppsClicked);
		Button ("ReplayButton", screen.gameObject, screen.replayClicked);
	}
}
