/*
 * Ends the run when this car collides with an object tagged Obstacle while its RCC_CarControllerV3
 * reports the engine running: it calls KillOrStartEngine and, after a three-second wait, loads
 * scene index 5.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(5);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Obstacle" && gameObject.GetComponent<RCC_CarControllerV3>().engineRunning)
        {
            StartCoroutine(GameOver());
            gameObject.GetComponent<RCC_CarControllerV3>().KillOrStartEngine();
            Debug.Log("Game Over");
        }
    }
}
