using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Fades panels through their CanvasGroup. It sits on the kept FadeManager object, so a fade that
/// ends in a scene load outlives the scene it leaves.
/// </summary>
public class FadeManager : MonoBehaviour {

	public float fadeTime = 0.5f;

	public void FadeTransition(GameObject panel){ // fade the panel in
		StartCoroutine (Fade (panel, 0, 1));
	}

	public void FadeTransition(GameObject from, GameObject to){ // fade out one panel, then fade in the other
		StartCoroutine (Switch (from, to));
	}

	public void FadeTransition(GameObject panel, int scene){ // fade out the panel, then load the scene
		StartCoroutine (Leave (panel, scene));
	}

	IEnumerator Fade(GameObject panel, float from, float to){
		CanvasGroup group = panel.GetComponent<CanvasGroup> ();
		for (float t = 0; t < fadeTime; t += Time.deltaTime) {
			group.alpha = Mathf.Lerp (from, to, t / fadeTime);
			yield return null;
		}
		group.alpha = to;
	}

	IEnumerator Switch(GameObject from, GameObject to){
		yield return StartCoroutine (Fade (from, 1, 0));
		from.SetActive (false);
		to.SetActive (true);
		StartCoroutine (Fade (to, 0, 1));
	}

	IEnumerator Leave(GameObject panel, int scene){
		yield return StartCoroutine (Fade (panel, 1, 0));
		SceneManager.LoadScene (scene);
	}
}
