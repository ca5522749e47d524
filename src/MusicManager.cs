using UnityEngine;

/// <summary>
/// Background music, on the kept MusicManager object. It is paused during a mission and resumed
/// by the menu and the result screens.
/// </summary>
public class MusicManager : MonoBehaviour {

	public void pauseMusic(){
		GetComponent<AudioSource> ().Pause ();
	}

	public void resumeMusic(){
		// Only when not playing, so returning to a menu doesn't restart the music.
		if (!GetComponent<AudioSource> ().isPlaying) {
			GetComponent<AudioSource> ().Play ();
		}
	}
}
