// Stand-in for the analytics plug-in: an event is printed, and sent nowhere.
namespace KHD {

	public class FlurryAnalytics {

		public static FlurryAnalytics Instance { get; } = new FlurryAnalytics ();

		public void LogEvent (string eventName) {
			System.Console.WriteLine ("[flurry] " + eventName);
		}
	}
}
