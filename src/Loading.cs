using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Loads only once scene 3 is fully streamed. Time is reset to normal speed first.
		if (Application.GetStreamProgressForLevel (3) == 1) {
			Time.timeScale = 1;
			SceneManager.LoadScene(3);
		}
	}
}
