// Stand-in for the Unity Ads SDK (namespace UnityEngine.Advertisements). It is not the SDK: it keeps
// whether ads are initialized, prints what it does, and gives a shown video's result on the next frame.
namespace UnityEngine.Advertisements {

	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions {
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		/// <summary>
		/// Set by a test: the viewer skips the next video shown, so its result is Skipped.
		/// Reset when that video is shown.
		/// </summary>
		public static bool viewerSkips = false;

		static bool initialized = false;

		public static void Initialize(string gameId) {
			Initialize(gameId, false);
		}

		public static void Initialize(string gameId, bool testMode) {
			if (string.IsNullOrEmpty(gameId)) {
				Debug.Log("Unity Ads: not initialized, no game id");
				return;
			}
			initialized = true;
			Debug.Log("Unity Ads: initialized with id " + gameId + (testMode ? " (test mode)" : ""));
		}

		public static bool IsReady(string placementId) {
			return initialized;
		}

		public static void Show() {
			Show(null, null);
		}

		public static void Show(string placementId, ShowOptions options) {
			string place = string.IsNullOrEmpty(placementId) ? "default placement" : placementId;
			ShowResult result;
			if (!initialized) {
				result = ShowResult.Failed;
				Debug.Log("Unity Ads: no video ready for " + place);
			}
			else {
				result = viewerSkips ? ShowResult.Skipped : ShowResult.Finished;
				viewerSkips = false;
				Debug.Log("Unity Ads: video shown for " + place);
			}
			Engine.Later(() => {
				Debug.Log("Unity Ads: result " + result);
				if (options != null && options.resultCallback != null) {
					options.resultCallback(result);
				}
			});
		}
	}
}
