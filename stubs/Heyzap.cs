// Stand-in for the Heyzap ads SDK (namespace Heyzap): HeyzapAds, HZVideoAd, HZInterstitialAd and
// HZIncentivizedAd. It is not the SDK: it keeps whether ads are started and fetched, prints what it
// does, and answers a shown incentivized ad on the next frame.
using UnityEngine;

namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		internal static bool started = false;

		public static void Start(string publisherId, int flags) {
			if (string.IsNullOrEmpty(publisherId)) {
				Debug.Log("Heyzap: not started, no publisher id");
				return;
			}
			started = true;
			Debug.Log("Heyzap: started with id " + publisherId);
		}
	}

	public static class HZVideoAd {
		static bool available = false;

		public static void Fetch() {
			if (!HeyzapAds.started) {
				Debug.Log("Heyzap: video fetch failed, not started");
				return;
			}
			available = true;
			Debug.Log("Heyzap: video fetched");
		}

		public static void Show() {
			if (!available) {
				Debug.Log("Heyzap: no video to show");
				return;
			}
			available = false;
			Debug.Log("Heyzap: video shown");
		}
	}

	public static class HZInterstitialAd {
		public static void Show() {
			if (!HeyzapAds.started) {
				Debug.Log("Heyzap: no interstitial to show, not started");
				return;
			}
			Debug.Log("Heyzap: interstitial shown");
		}
	}

	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener(string state, string tag);

		/// <summary>
		/// Set by a test: the viewer of the next shown incentivized ad closes it early, so the
		/// listener hears "incentivized_result_incomplete". Reset when that ad is shown.
		/// </summary>
		public static bool viewerClosesEarly = false;

		static bool available = false;
		static AdDisplayListener listener = null;

		public static void Fetch() {
			if (!HeyzapAds.started) {
				Debug.Log("Heyzap: incentivized fetch failed, not started");
				return;
			}
			available = true;
			Debug.Log("Heyzap: incentivized ad fetched");
		}

		public static void fetch() {
			Fetch();
		}

		public static bool IsAvailable() {
			return available;
		}

		public static bool isAvailable() {
			return IsAvailable();
		}

		public static void setDisplayListener(AdDisplayListener newListener) {
			listener = newListener;
		}

		public static void Show() {
			if (!available) {
				Debug.Log("Heyzap: no incentivized ad to show");
				return;
			}
			available = false;
			bool closedEarly = viewerClosesEarly;
			viewerClosesEarly = false;
			Debug.Log("Heyzap: incentivized ad shown");
			// The listener is read on the next frame: the callers set it just after show().
			Engine.Later(() => {
				string result = closedEarly ? "incentivized_result_incomplete" : "incentivized_result_complete";
				Debug.Log("Heyzap: " + result);
				AdDisplayListener current = listener;
				if (current != null) {
					current(result, "default");
					current("hide", "default");
				}
			});
		}

		public static void show() {
			Show();
		}
	}
}
