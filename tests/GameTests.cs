/*
 * Tests drive the whole game through Engine.Command, using the same typed commands Program reads.
 * They judge the game by what gets printed, by the saved PlayerPrefs and by which objects
 * GameObject.Find can see. Start resets saved progress and rebuilds the main menu, and Run returns
 * only what its commands printed. Mission reaches a mission through the level picker, and Clear
 * drives a car through the three checkpoints to the completion screen. The engine and PlayerPrefs
 * are static, so every test begins with Start, directly or through Mission. A wait of s seconds
 * runs s / 0.1 frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as Program does and drives it with the typed commands that a user types.
/// </summary>
public class GameTests {

	/// <summary>
	/// All tests share one writer, and Start and Run clear it first, so each returns only what that
	/// call printed.
	/// </summary>
	static readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// Starts at the main menu, from no saved progress unless told otherwise, and returns what it printed.
	/// </summary>
	static string Start (bool firstStart = true) {
		if (firstStart) {
			// DeleteAll empties the prefs held in memory and leaves PlayerPrefs.txt alone. The
			// file is read only while no prefs are loaded, so after this a first start sees none
			// of it.
			PlayerPrefs.DeleteAll ();
		}
		Console.SetOut (output);
		output.GetStringBuilder ().Clear ();
		Program.Start ();
		// Program.Start loads scene 1 and runs one frame, so the result holds the scene marker and
		// whatever the menu's scripts print on that frame.
		return output.ToString ();
	}

	static string Run (params string[] commands) {
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands) {
			Engine.Command (command);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Unlocks mission n and starts it from the level picker.
	/// </summary>
	static void Mission (int n) {
		Start ();
		// The unlock is set after Start, because the first frame of a first start writes the
		// default locks, which leave Level2 to Level15 locked.
		PlayerPrefs.SetInt ("Level" + n + "Lock", 0);
		Run ("tap PlayButton", "wait 1");
		// (n - 1) / 5 right taps reach n's page. For n = 12 that is two taps, showing Level11 to
		// Level15, and for n = 5 none.
		for (int page = 0; page < (n - 1) / 5; page++) {
			Run ("tap RightArrow");
		}
		Assert.Contains ("[scene 3]", Run ("tap Level" + n, "wait 2"));
	}

	static void Clear (int car) {
		// The car named must be the one the mission spawns. These tests pair mission 1 with Car1,
		// 3 with Car3, 12 with Car2 and 15 with Car5.
		Run ("trigger Car" + car + " CheckPoint1", "trigger Car" + car + " CheckPoint2", "trigger Car" + car + " CheckPoint3");
		// The completion screen comes a little under 3.1 s after the last checkpoint.
		Assert.Contains ("[scene 4]", Run ("wait 3.1"));
	}

	/// <summary>
	/// This throws if the object isn't active, since Find skips inactive objects.
	/// </summary>
	static string Text (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	[Fact]
	public void FirstStartWritesDefaultsOnceAndKeepsOneSetOfManagers () {
		Start ();
		for (int n = 1; n <= 15; n++) {
			Assert.Equal (n == 1 ? 0 : 1, PlayerPrefs.GetInt ("Level" + n + "Lock"));
		}
		Assert.Equal (15f, PlayerPrefs.GetFloat ("level1Time"));
		Assert.Equal (100f, PlayerPrefs.GetFloat ("level15Time"));
		PlayerPrefs.SetInt ("Level2Lock", 0);
		// Without DeleteAll the saved unlock must survive, so the defaults must not overwrite
		// saved locks.
		Start (false);
		Assert.Equal (0, PlayerPrefs.GetInt ("Level2Lock"));

		GameObject music = GameObject.Find ("MusicManager");
		Run ("tap PlayButton", "wait 1", "tap Level1", "wait 2", "key Escape", "tap MenuButton", "wait 0.1");
		Assert.Same (music, GameObject.Find ("MusicManager"));
		// screen prints active objects only. Scene 1 has been rebuilt, and Scenes.MainMenu made a
		// second GlobalGameObject, so this requires that just one active one is left.
		Assert.Single (Run ("screen").Split ('\n'), line => line.StartsWith ("GlobalGameObject"));
	}

	[Fact]
	public void MainMenuOpensWithMusicAndFadesIn () {
		Assert.Contains ("[audio] MusicManager play", Start ());
		CanvasGroup panel = GameObject.Find ("MainMenu").GetComponent<CanvasGroup> ();
		Assert.True (panel.alpha < 1);
		Run ("wait 1");
		// Ten frames of 0.1 s outlast the 0.5 s fade, and the fade's last step sets alpha to
		// exactly 1.
		Assert.Equal (1, panel.alpha);
	}

	[Fact]
	public void PlayOpensThePickerAfterTheFadeWithSavedLocks () {
		Start ();
		PlayerPrefs.SetInt ("Level3Lock", 0);
		Assert.Contains ("[audio] SoundManager play", Run ("tap PlayButton"));
		Assert.Null (GameObject.Find ("SelectLevel"));
		Run ("wait 1");
		Assert.Null (GameObject.Find ("MainMenu"));
		GameObject[] locks = GameObject.Find ("Canvas").GetComponent<MainMenu> ().Lock;
		// Levels 1 and 3 are unlocked and 2 and 4 locked, so the locks are read after the SetInt
		// above, not on the menu's first frame.
		Assert.Equal (new[] { false, true, false, true }, locks.Take (4).Select (l => l.activeSelf));
	}

	[Fact]
	public void ArrowsPageThroughThreePages () {
		Start ();
		Run ("tap PlayButton", "wait 1");
		// Pages show 1-5, 6-10 and 11-15. The left arrow is hidden on the first page and the right
		// arrow on the last.
		Assert.Null (GameObject.Find ("LeftArrow"));
		Run ("tap RightArrow");
		Assert.NotNull (GameObject.Find ("Level10"));
		Assert.Null (GameObject.Find ("Level5"));
		Run ("tap RightArrow");
		Assert.NotNull (GameObject.Find ("Level11"));
		Assert.Null (GameObject.Find ("Level6"));
		Assert.Null (GameObject.Find ("RightArrow"));
		Run ("tap LeftArrow", "tap LeftArrow");
		Assert.NotNull (GameObject.Find ("Level1"));
		Assert.Null (GameObject.Find ("Level6"));
		Assert.Null (GameObject.Find ("LeftArrow"));
	}

	[Fact]
	public void LockedLevelShowsPopupAndUnlockedLevelLoads () {
		Start ();
		Run ("tap PlayButton", "wait 1", "tap Level2");
		Assert.Equal ("Sorry", Text ("Heading"));
		Assert.Equal ("Play Previous Levels To Unlock This Level", Text ("Message"));
		Assert.Equal (0, PlayerPrefs.GetInt ("selectedLevel"));
		Run ("tap OkButton");
		Assert.Null (GameObject.Find ("PopUp"));
		Assert.Contains ("[scene 2]", Run ("tap Level1", "wait 1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("selectedLevel"));
	}

	[Fact]
	public void BackReturnsToTheMainMenu () {
		Start ();
		Run ("tap PlayButton", "wait 1", "tap BackButton", "wait 1");
		Assert.NotNull (GameObject.Find ("PlayButton"));
		Assert.Null (GameObject.Find ("SelectLevel"));
	}

	[Fact]
	public void MenuLinksReachTheAds () {
		Start ();
		string shown = Run ("tap RateUsButton", "tap MoreGamesButton", "tap PrivacyPolicyButton");
		Assert.Contains ("[ads] rate us", shown);
		Assert.Contains ("[ads] more apps", shown);
		Assert.Contains ("[ads] privacy policy", shown);
	}

	[Fact]
	public void EscapeAsksToQuitOnlyOnTheMainMenu () {
		Start ();
		Run ("key Escape", "tap NoButton");
		Assert.Null (GameObject.Find ("QuitPopUp"));
		Run ("key Escape", "tap YesButton");
		Assert.True (Engine.quit);
		Start ();
		Run ("tap PlayButton", "wait 1", "key Escape");
		Assert.Null (GameObject.Find ("QuitPopUp"));
	}

	[Fact]
	public void LoadingStartsTheMissionAtNormalSpeed () {
		Start ();
		Run ("tap PlayButton", "wait 1");
		// Time is slowed on purpose, because the mission must start with timeScale back at 1.
		Time.timeScale = 0.5f;
		Assert.Contains ("[scene 3]", Run ("tap Level1", "wait 3"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void MissionPlacesItsCarAtItsSpawn () {
		Mission (12);
		GameObject car = GameObject.Find ("Car2");
		Transform spawn = GameObject.Find ("Level12").transform.GetChild (1);
		Assert.Equal (spawn.position, car.transform.position);
		Assert.Equal (GameObject.Find ("GameManager").GetComponent<GameManager> ().spwanRotation [11], car.transform.localEulerAngles.y);
		Assert.Same (car.transform, GameObject.Find ("Camera").GetComponent<RCC_Camera> ().playerCar);
		Assert.Null (GameObject.Find ("Car1"));
		Assert.False (GameObject.Find ("MusicManager").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void TimerShowsRoundedSecondsAndRunningOutFails () {
		Mission (1);
		// 13.6 seconds are left here.
		Assert.Equal ("14 sec", Text ("LevelTimer"));
		Run ("wait 13.5");
		// 13.5 + 2.9 = 16.4 s pass without failing, but 16.7 s fail. So the failed screen loads
		// about three seconds after the remaining 13.6 s run out.
		Assert.DoesNotContain ("[scene 5]", Run ("wait 2.9"));
		Assert.Contains ("[scene 5]", Run ("wait 0.3"));
	}

	[Fact]
	public void CheckpointsInOrderClearTheMission () {
		Mission (1);
		Run ("trigger Car1 CheckPoint1");
		Assert.Null (GameObject.Find ("CheckPoint1"));
		Run ("trigger Car1 CheckPoint2");
		Assert.DoesNotContain ("[scene 4]", Run ("trigger Car1 CheckPoint3", "wait 2.8"));
		Assert.Contains ("[flurry] Level 1 Cleared", Run ("wait 0.3"));
	}

	[Fact]
	public void OnlyThePlayerTouchesCheckpointsAndOnlyObstaclesCrash () {
		Mission (1);
		// The obstacle isn't the player, and a checkpoint hit by a collision isn't an obstacle, so
		// neither contact counts.
		Run ("trigger Obstacle CheckPoint1", "collide Car1 CheckPoint1", "wait 4");
		Assert.NotNull (GameObject.Find ("CheckPoint1"));
		Assert.Null (GameObject.Find ("CheckPoint2"));
		Assert.True (GameObject.Find ("Car1").GetComponent<RCC_CarControllerV3> ().engineRunning);
	}

	[Fact]
	public void HittingTheObstacleKillsTheEngineAndFails () {
		Mission (1);
		Assert.Contains ("[car] Car1 engine off", Run ("collide Car1 Obstacle", "wait 1"));
		// The stub's KillOrStartEngine toggles, so the absence of "engine on" means a second hit
		// doesn't call it again. The failed screen follows 3 s after the first hit.
		Assert.DoesNotContain ("[car] Car1 engine on", Run ("collide Car1 Obstacle", "wait 1.7"));
		Assert.Contains ("[scene 5]", Run ("wait 0.3"));
	}

	[Fact]
	public void PauseMenuStopsTimeAndLeaves () {
		Mission (1);
		Run ("key Escape");
		string timer = Text ("LevelTimer");
		Assert.NotNull (GameObject.Find ("PauseMenu"));
		// While paused, the timer text must not change across two seconds of frames.
		Assert.DoesNotContain ("[ads]", Run ("wait 2", "key Escape"));
		Assert.Equal (timer, Text ("LevelTimer"));
		Run ("tap ResumeButton", "wait 1");
		Assert.Null (GameObject.Find ("PauseMenu"));
		Assert.NotEqual (timer, Text ("LevelTimer"));
		Assert.Contains ("[scene 3]", Run ("key Escape", "tap ReplayButton", "wait 0.2"));
		Assert.Contains ("[scene 1]", Run ("key Escape", "tap MenuButton"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void NextMissionStartsTheUnlockedMissionAndStopsAtFifteen () {
		Mission (1);
		Clear (1);
		Assert.Equal (0, PlayerPrefs.GetInt ("Level2Lock"));
		Run ("tap NextMissionButton", "wait 2");
		Assert.NotNull (GameObject.Find ("Car2"));
		Mission (15);
		Clear (5);
		Run ("tap NextMissionButton", "wait 2");
		// There is no sixteenth mission, so Next after the fifteenth stays on Level15.
		Assert.NotNull (GameObject.Find ("Level15"));
	}

	[Fact]
	public void FailedScreenReplaysTheSameMissionOrGoesToTheMenu () {
		Mission (3);
		// Replay from the failed screen must load the same mission, Level3, again.
		Run ("collide Car3 Obstacle", "wait 3.1", "tap ReplayButton", "wait 2");
		Assert.NotNull (GameObject.Find ("Level3"));
		Assert.Contains ("[scene 1]", Run ("collide Car3 Obstacle", "wait 3.1", "tap MainMenuButton", "wait 1"));
	}
}
