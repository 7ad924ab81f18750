// Stand-in for the GameAnalytics SDK, which no registry serves: it prints each event instead of sending it.
namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Undefined, Start }
	public static class GameAnalytics
	{
		public static void Initialize() { }
		public static void NewProgressionEvent(GAProgressionStatus status, params string[] names) =>
			System.Console.WriteLine("analytics " + status + " " + string.Join(" ", names));
	}
}
