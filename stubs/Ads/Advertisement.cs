// Stand-in for the ad service (a rewarded video and a banner). A video always reports Finished;
// only a test may set nextResult to make the next one report Skipped or Failed.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Finished, Skipped, Failed }

	public static class Advertisement {
		public static ShowResult nextResult = ShowResult.Finished;

		public static void Show(string placementId, Action<ShowResult> resultCallback) {
			ShowResult result = nextResult;
			nextResult = ShowResult.Finished;
			Console.WriteLine("[ads] video " + placementId + ": " + result);
			resultCallback(result);
		}

		public static void ShowBanner(int bannerType) { Console.WriteLine("[ads] banner type " + (bannerType + 1)); }
		public static void HideBanner() { Console.WriteLine("[ads] banner removed"); }
	}
}
