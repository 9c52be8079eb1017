// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown; Show prints the placement and
// hands the result that the host set (Finished unless told otherwise) to the callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static string GameId;
		public static bool TestMode;
		/// <summary>Set by the host: how the next ads end.</summary>
		public static ShowResult NextResult = ShowResult.Finished;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId, bool testMode)
		{
			GameId = gameId;
			TestMode = testMode;
			Console.WriteLine("Ads: initialized " + gameId + (testMode ? " in test mode" : ""));
		}

		/// <summary>Fails while ads are not initialized.</summary>
		public static void Show(string placementId, ShowOptions options)
		{
			var result = GameId == null ? ShowResult.Failed : NextResult;
			Console.WriteLine("Ads: " + placementId + " " + result);
			options.resultCallback?.Invoke(result);
		}
	}
}
