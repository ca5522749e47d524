using UnityEngine;

/// <summary>
/// The click that every button plays.
/// </summary>
public class SoundManager : MonoBehaviour {

	public void playSound(){
		GetComponent<AudioSource> ().Play ();
	}
}
