using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ad ids and ad calls shared by every scene. One instance is kept across loads; the ids are the ones
/// LoadXML stored in PlayerPrefs on an earlier run.
/// </summary>
public class IntegrationManager : MonoBehaviour {

	public static IntegrationManager Instance;

	[HideInInspector]
	public string AdmobBannerID, AdmobInterstetialID, HeyzappID, UnityAds;
	public bool UnityTestAds;
	// What a rewarded video pays for, passed on to AllAds.ShowReward.
	[HideInInspector]
	public string rewardHeyzapType = string.Empty;
	public Text statusTxt;

	void Awake () {
		if (Instance != null && Instance != this) {
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);

		AdmobBannerID = PlayerPrefs.GetString("AdmobBannerID", string.Empty);
		AdmobInterstetialID = PlayerPrefs.GetString("AdmobInterstitials", string.Empty);
		HeyzappID = PlayerPrefs.GetString("Heyzap", string.Empty);
		UnityAds = PlayerPrefs.GetString("Unity", string.Empty);
	}

	public void LogScreen (string msg) {
		Debug.Log(msg);
	}

	public void StatusTextChange (string status) {
		// The label may belong to a scene that has been unloaded since.
		if (statusTxt != null) {
			statusTxt.text = status;
		}
	}

	public void ShowStaticAd (string network) {
		if (network == "Admob") {
			AllAds.instance.ShowAdmobInterstetials();
		}
	}

	public void ShowRewardedVideoAds (string network) {
		if (network == "Heyzapp") {
			AllAds.instance.IncentivizedHeyApp(rewardHeyzapType);
		} else if (network == "Unity") {
			AllAds.instance.showUnityAdRewarded();
		}
	}
}
