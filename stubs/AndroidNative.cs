// Stand-in for the Android Native plug-in: SA_Singleton, AdMob (AndroidAdMobController and
// GoogleMobileAdBanner), Google Play sign-in (GooglePlayConnection, GooglePlayConnectionResult,
// GooglePlayManager) and local notifications (AndroidNotificationManager, AndroidNotificationBuilder).
// It is not the plug-in: it keeps state and prints what the device services would do.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The live T, else a new object named after T with a T added, kept across scene loads.
/// (new() because the engine stand-in's AddComponent<T> asks for it.)
/// </summary>
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
	static T _instance = null;

	public static T instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<T>();
				if (_instance == null) {
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	public static T Instance {
		get { return instance; }
	}
}

#region AdMob

public class GoogleMobileAdBanner {
	TextAnchor anchor;
	GADBannerSize size;

	public GoogleMobileAdBanner(TextAnchor anchor, GADBannerSize size) {
		this.anchor = anchor;
		this.size = size;
	}

	public void Show() {
		Debug.Log("AdMob: banner shown (" + size + ", " + anchor + ")");
	}

	public void Hide() {
		Debug.Log("AdMob: banner hidden");
	}
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController> {
	string bannerId = string.Empty;
	string interstitialId = string.Empty;
	bool interstitialLoaded = false;
	bool rewardedVideoLoaded = false;

	public void Init(string bannerId) {
		this.bannerId = bannerId;
		Debug.Log("AdMob: initialized with banner id " + bannerId);
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) {
		Debug.Log("AdMob: banner created");
		return new GoogleMobileAdBanner(anchor, size);
	}

	public void SetInterstisialsUnitID(string unitId) {
		interstitialId = unitId;
		Debug.Log("AdMob: interstitial unit id " + unitId);
	}

	public void LoadInterstitialAd() {
		if (string.IsNullOrEmpty(interstitialId)) {
			Debug.Log("AdMob: interstitial not loaded, no unit id");
			return;
		}
		interstitialLoaded = true;
		Debug.Log("AdMob: interstitial loaded");
	}

	public void ShowInterstitialAd() {
		if (!interstitialLoaded) {
			Debug.Log("AdMob: no interstitial to show");
			return;
		}
		interstitialLoaded = false;
		Debug.Log("AdMob: interstitial shown");
	}

	public void LoadRewardedVideo() {
		if (string.IsNullOrEmpty(bannerId)) {
			Debug.Log("AdMob: rewarded video not loaded, not initialized");
			return;
		}
		rewardedVideoLoaded = true;
		Debug.Log("AdMob: rewarded video loaded");
	}

	public void ShowRewardedVideo() {
		if (!rewardedVideoLoaded) {
			Debug.Log("AdMob: no rewarded video to show");
			return;
		}
		rewardedVideoLoaded = false;
		Debug.Log("AdMob: rewarded video shown");
	}
}

#endregion

#region Google Play sign-in

public class GooglePlayConnectionResult {
	public bool IsSuccess { get; private set; }

	public GooglePlayConnectionResult(bool isSuccess) {
		IsSuccess = isSuccess;
	}
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;
	public static event System.Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	/// <summary>
	/// Signs in with the device's account (GooglePlayManager.deviceAccount).
	/// </summary>
	public void Connect() {
		Debug.Log("Google Play: signing in with the device's account");
		SignIn(GooglePlayManager.deviceAccount);
	}

	public void Connect(string account) {
		Debug.Log("Google Play: signing in with " + account);
		SignIn(account);
	}

	void SignIn(string account) {
		if (State == GPConnectionState.STATE_CONNECTING) {
			Debug.Log("Google Play: already signing in");
			return;
		}
		State = GPConnectionState.STATE_CONNECTING;
		// The result comes on the next frame, as the device answers later.
		Engine.Later(() => {
			bool success = !string.IsNullOrEmpty(account);
			if (success) {
				State = GPConnectionState.STATE_CONNECTED;
				GooglePlayManager.Instance.currentAccount = account;
				Debug.Log("Google Play: signed in as " + account);
			}
			else {
				State = GPConnectionState.STATE_DISCONNECTED;
				Debug.Log("Google Play: sign-in failed, no account on the device");
			}
			if (ActionConnectionResultReceived != null) {
				ActionConnectionResultReceived(new GooglePlayConnectionResult(success));
			}
		});
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	/// <summary>
	/// Set by the host: the Google account on the device, which Connect() signs in with.
	/// Null or empty means the device has none, so that sign-in fails.
	/// </summary>
	public static string deviceAccount = "player@example.com";

	public string currentAccount = null;
}

#endregion

#region Local notifications

public class AndroidNotificationBuilder {
	public int Id { get; private set; }
	public string Title { get; private set; }
	public string Message { get; private set; }
	public int Seconds { get; private set; }
	public string IconName { get; private set; }
	public string SoundName { get; private set; }
	public bool Vibration { get; private set; }

	public AndroidNotificationBuilder(int id, string title, string message, int seconds) {
		Id = id;
		Title = title;
		Message = message;
		Seconds = seconds;
	}

	public void SetIconName(string name) {
		IconName = name;
	}

	public void SetSoundName(string name) {
		SoundName = name;
	}

	public void SetVibration(bool vibration) {
		Vibration = vibration;
	}
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager> {
	/// <summary>
	/// Set by the host: the id of the notification the app was opened from, -1 when it was not.
	/// </summary>
	public static int launchNotificationId = -1;

	public event System.Action<int> OnNotificationIdLoaded;

	/// <summary>
	/// The local notifications waiting to fire.
	/// </summary>
	public List<AndroidNotificationBuilder> scheduled = new List<AndroidNotificationBuilder>();

	public void LocadAppLaunchNotificationId() {
		Debug.Log("Notifications: launch notification id " + launchNotificationId);
		if (OnNotificationIdLoaded != null) {
			OnNotificationIdLoaded(launchNotificationId);
		}
	}

	public void ScheduleLocalNotification(AndroidNotificationBuilder builder) {
		scheduled.RemoveAll(n => n.Id == builder.Id);
		scheduled.Add(builder);
		Debug.Log("Notifications: scheduled " + builder.Id + " \"" + builder.Title + "\" in " + builder.Seconds + " s");
	}

	public void CancelLocalNotification(int id, bool clearFromPrefs) {
		scheduled.RemoveAll(n => n.Id == id);
		Debug.Log("Notifications: cancelled " + id);
	}

	public void CancelAllLocalNotifications() {
		scheduled.Clear();
		Debug.Log("Notifications: cancelled all");
	}
}

#endregion
