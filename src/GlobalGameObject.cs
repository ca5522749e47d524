/*
 * Keeps one object alive across scenes and, on the first run only, seeds PlayerPrefs with each
 * level's time limit and lock flag. Awake keeps the first instance and removes later copies, so
 * only the surviving one seeds the defaults.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour
{
	private static GlobalGameObject instance = null;

	/// <summary>
	/// A duplicate is destroyed immediately, before its Start can run, so only the first instance
	/// ever writes the defaults.
	/// </summary>
	void Awake()
	{
		if (instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
	}

	void Start()
    {
        // The presence of settingsDone558 marks the seeding as done; the value stored under it is
        // never read.
        if (PlayerPrefs.HasKey("settingsDone558"))
        {
            //If Prefs found, we don't wanna change the values!
        }
        else
        {
            //	Now we HAVE to save all the vales into PlayerPrefs
            //Level Times
            PlayerPrefs.SetInt("settingsDone558", 2000);
            PlayerPrefs.SetFloat("level1Time", 15f);
            PlayerPrefs.SetFloat("level2Time", 20f);
            PlayerPrefs.SetFloat("level3Time", 25f);
            PlayerPrefs.SetFloat("level4Time", 30f);
            PlayerPrefs.SetFloat("level5Time", 30f);
            PlayerPrefs.SetFloat("level6Time", 40f);
            PlayerPrefs.SetFloat("level7Time", 40f);
            PlayerPrefs.SetFloat("level8Time", 45f);
            PlayerPrefs.SetFloat("level9Time", 55f);
            PlayerPrefs.SetFloat("level10Time", 60f);
            PlayerPrefs.SetFloat("level11Time", 70f);
            PlayerPrefs.SetFloat("level12Time", 70f);
            PlayerPrefs.SetFloat("level13Time", 80f);
            PlayerPrefs.SetFloat("level14Time", 90f);
            PlayerPrefs.SetFloat("level15Time", 100f);

            //Level Locked MArk
            PlayerPrefs.SetInt("Level1Lock", 0);
            // A lock value of 1 marks a level as locked and 0 as unlocked. Only level 1 starts
            // unlocked, and LevelCompleted clears the flag of the next level.
            PlayerPrefs.SetInt("Level2Lock", 1);
            PlayerPrefs.SetInt("Level3Lock", 1);
            PlayerPrefs.SetInt("Level4Lock", 1);
            PlayerPrefs.SetInt("Level5Lock", 1);
            PlayerPrefs.SetInt("Level6Lock", 1);
            PlayerPrefs.SetInt("Level7Lock", 1);
            PlayerPrefs.SetInt("Level8Lock", 1);
            PlayerPrefs.SetInt("Level9Lock", 1);
            PlayerPrefs.SetInt("Level10Lock", 1);
            PlayerPrefs.SetInt("Level11Lock", 1);
            PlayerPrefs.SetInt("Level12Lock", 1);
            PlayerPrefs.SetInt("Level13Lock", 1);
            PlayerPrefs.SetInt("Level14Lock", 1);
            PlayerPrefs.SetInt("Level15Lock", 1);

            PlayerPrefs.Save();
        }

        DontDestroyOnLoad(gameObject);
    }

	void OnDestroy()
	{
		// Only the registered instance clears the static field, so destroying a rejected copy
		// leaves the live instance registered.
		if (instance == this) {
			instance = null;
		}
	}
}
