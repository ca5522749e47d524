/*
 * Sets up and runs one driving level. Start reads the chosen level from PlayerPrefs, activates
 * that level's object, finds its CheckPoints and SpawnPosition children, places the car the camera
 * follows and loads the time limit. Update counts that limit down on screen and loads scene index
 * 5 three seconds after it drops below zero. CheckPoint triggers call ActivateNextCheckpoint,
 * which shows the next checkpoint or, after the last, loads scene index 4 three seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Indexed by level number minus one, so element 0 is level 1; selectedLevel must lie between 1
    /// and Levels.Length.
    /// </summary>
    public GameObject[] Levels;
    int levelSelected;

    /// <summary>
    /// The active level's child named CheckPoints; its children are the checkpoints, in order, that
    /// ActivateNextCheckpoint walks through.
    /// </summary>
    GameObject levelCheckpointsObject;

    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;

    public GameObject camera;
    GameObject CurrentCar;

    /// <summary>
    /// Spawn yaw in degrees for each level, indexed the same way as Levels.
    /// </summary>
    public float[] spwanRotation;

    float LevelTime;
    public Text levelTimer;  

    // Use this for initialization
    void Start () {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().pauseMusic();
        levelSelected = PlayerPrefs.GetInt("selectedLevel");
        // The key is built from the level number, so level 3 reads level3Time, which
        // GlobalGameObject seeds as 25.
        LevelTime = PlayerPrefs.GetFloat("level" + levelSelected + "Time");
        Levels[(levelSelected - 1)].SetActive(true);

        foreach (Transform t in Levels[(levelSelected - 1)].transform)
        {
            if(t.name == "CheckPoints")
            {
                levelCheckpointsObject = t.gameObject;
            }
        }
        
        // Cars cycle through the five by level: level n uses car ((n - 1) mod 5) + 1, so level 7
        // gets car2 and level 15 gets car5. Each branch also points the RCC camera at that car and
        // records it as CurrentCar.
        if(levelSelected == 1)
        {
            car1.SetActive(true);     
            camera.GetComponent<RCC_Camera>().playerCar = car1.transform;
            CurrentCar = car1;
        }
        if (levelSelected == 2)
        {
            car2.SetActive(true);          
            camera.GetComponent<RCC_Camera>().playerCar = car2.transform;
            CurrentCar = car2;
        }
        if (levelSelected == 3)
        {
            car3.SetActive(true);            
            camera.GetComponent<RCC_Camera>().playerCar = car3.transform;
            CurrentCar = car3;
        }
        if (levelSelected == 4)
        {
            car4.SetActive(true);            
            camera.GetComponent<RCC_Camera>().playerCar = car4.transform;
            CurrentCar = car4;
        }
        if (levelSelected == 5)
        {
            car5.SetActive(true);            
            camera.GetComponent<RCC_Camera>().playerCar = car5.transform;
            CurrentCar = car5;
        }

        if (levelSelected == 6)
        {
            car1.SetActive(true);           
            camera.GetComponent<RCC_Camera>().playerCar = car1.transform;
            CurrentCar = car1;
        }
        if (levelSelected == 7)
        {
            car2.SetActive(true);            
            camera.GetComponent<RCC_Camera>().playerCar = car2.transform;
            CurrentCar = car2;
        }
        if (levelSelected == 8)
        {
            car3.SetActive(true);           
            camera.GetComponent<RCC_Camera>().playerCar = car3.transform;
            CurrentCar = car3;
        }
        if (levelSelected == 9)
        {
            car4.SetActive(true);           
            camera.GetComponent<RCC_Camera>().playerCar = car4.transform;
            CurrentCar = car4;
        }
        if (levelSelected == 10)
        {
            car5.SetActive(true);           
            camera.GetComponent<RCC_Camera>().playerCar = car5.transform;
            CurrentCar = car5;
        }

        if (levelSelected == 11)
        {
            car1.SetActive(true);           
            camera.GetComponent<RCC_Camera>().playerCar = car1.transform;
            CurrentCar = car1;
        }
        if (levelSelected == 12)
        {
            car2.SetActive(true);           
            camera.GetComponent<RCC_Camera>().playerCar = car2.transform;
            CurrentCar = car2;
        }
        if (levelSelected == 13)
        {
            car3.SetActive(true);            
            camera.GetComponent<RCC_Camera>().playerCar = car3.transform;
            CurrentCar = car3;
        }
        if (levelSelected == 14)
        {
            car4.SetActive(true);            
            camera.GetComponent<RCC_Camera>().playerCar = car4.transform;
            CurrentCar = car4;
        }
        if (levelSelected == 15)
        {
            car5.SetActive(true);            
            camera.GetComponent<RCC_Camera>().playerCar = car5.transform;
            CurrentCar = car5;
        }

        // Needs CurrentCar set by the branches above. It moves the car to the level's
        // SpawnPosition child and sets only its yaw, from spwanRotation.
        foreach (Transform t in Levels[(levelSelected - 1)].transform)
        {
            if (t.name == "SpawnPosition")
            {
                CurrentCar.transform.position = t.transform.position;
                CurrentCar.transform.localEulerAngles = new Vector3(0, spwanRotation[(levelSelected - 1)], 0);
            }
        }

    }

    //Level Time Management
    void Update() {
        Debug.Log(LevelTime);
        // Counts down in real seconds each frame; the label rounds to the nearest second, so 14.6
        // remaining shows as 15 sec.
        LevelTime -= Time.deltaTime;
        levelTimer.text = "" + Mathf.RoundToInt(LevelTime) + " sec";
        if(LevelTime < 0)
        {
            StartCoroutine(TimeEnd());
        }
    }


    public void ActivateNextCheckpoint()
    {
        //destrpy the cp and activate the next one
        Debug.Log("adf");
        Debug.Log(levelCheckpointsObject.transform.childCount);
        // The checkpoint just touched is still a child here, because Destroy takes effect only
        // after the current frame. A count of 1 therefore means it was the last checkpoint.
        if (levelCheckpointsObject.transform.childCount == 1)
        {
            Debug.Log("Won");
            StartCoroutine(levelComplete());
        }
        else
        {
            // Child 0 is the checkpoint just reached, which is about to be destroyed, so child 1
            // is the next one to show.
            levelCheckpointsObject.transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    IEnumerator TimeEnd()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(5);
    }

    IEnumerator levelComplete()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(4);
    }
}
