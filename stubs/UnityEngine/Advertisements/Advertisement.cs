// Stand-in for the engine's ads service. The engine's built-in service initializes itself at
// start-up when enabled, so this one starts initialized; Initialize only records its arguments.
// Show logs that an ad played and answers Finished, unless a test's own code set testNextResult,
// which answers the next Show once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult? testNextResult;

		public static string gameId { get; private set; }

		public static bool testMode { get; private set; }

		public static bool isInitialized { get; private set; } = true;

		public static void Initialize(string gameId, bool testMode)
		{
			Advertisement.gameId = gameId;
			Advertisement.testMode = testMode;
			isInitialized = true;
		}

		public static bool IsReady()
		{
			return isInitialized;
		}

		public static void Show(ShowOptions options)
		{
			Show(null, options);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = testNextResult ?? ShowResult.Finished;
			testNextResult = null;
			Debug.Log("Advertisement: an ad played" + (placementId != null ? " (" + placementId + ")" : "") + ": " + result);
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
