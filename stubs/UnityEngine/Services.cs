// Stand-in for the Unity engine's static services (time, input, logging, math, saved settings,
// scene loading, the application), just enough to run this project's scripts without Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public record struct Vector3 (float x, float y, float z) {

		public override string ToString () => "(" + x + ", " + y + ", " + z + ")";
	}

	public static class Mathf {

		public static int RoundToInt (float f) => (int)Math.Round (f);

		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Time {

		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode { None, Escape }

	public static class Input {

		internal static KeyCode down;

		public static bool GetKeyDown (KeyCode key) => key == down;
	}

	public static class Application {

		public static float GetStreamProgressForLevel (int levelIndex) => Engine.scenes.ContainsKey (levelIndex) ? 1 : 0;

		public static void Quit () {
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Saved settings, kept in PlayerPrefs.txt in the working directory as key=value lines. The
	/// first read loads the file, and a missing key gives 0.
	/// </summary>
	public static class PlayerPrefs {

		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, string> ();
				if (File.Exists (path)) {
					foreach (string line in File.ReadAllLines (path)) {
						prefs [line.Split ('=') [0]] = line.Split ('=') [1];
					}
				}
			}
			return prefs;
		}

		public static int GetInt (string key) => Prefs ().TryGetValue (key, out string value) ? int.Parse (value) : 0;

		public static float GetFloat (string key) => Prefs ().TryGetValue (key, out string value) ? float.Parse (value, CultureInfo.InvariantCulture) : 0;

		public static void SetInt (string key, int value) {
			Prefs () [key] = value.ToString ();
		}

		public static void SetFloat (string key, float value) {
			Prefs () [key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static bool HasKey (string key) => Prefs ().ContainsKey (key);

		public static void Save () {
			File.WriteAllLines (path, Prefs ().Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			prefs = new Dictionary<string, string> ();
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		/// <summary>
		/// The load happens at the end of the frame.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) {
			Engine.loading = sceneBuildIndex;
		}
	}
}
