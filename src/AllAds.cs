/*
 * Sets up AdMob, Heyzap and Unity Ads once at startup from the IDs held by
 * IntegrationManager.Instance, and offers show methods for banners, interstitials and videos.
 * Start keeps the first instance alive across scene loads and destroys any later copy, using a
 * static flag. Rewarded Heyzap and Unity videos report their outcome through
 * IntegrationManager.Instance.StatusTextChange. A completed view goes to ShowReward, which credits
 * FreeCashPanel.videoReward when the reward type is "FreeCash".
 */
using UnityEngine;
using Heyzap;
using UnityEngine.Advertisements;

public class AllAds : MonoBehaviour {

    GoogleMobileAdBanner banner;                
    /// <summary>
    /// Static, so it outlives scene reloads; once true, every later AllAds that a scene creates is
    /// destroyed in Start.
    /// </summary>
    static bool ObjCreated = false;
    static System.Action<ShowResult> um;
    public static AllAds instance = null;


    private void Start()
    {
        if (!ObjCreated)
        {            
            instance = this;
            StartAdmob();
            StartHeyzApp();
            StartAnalytics();
            StartUnityAds();

            // Must come after StartAdmob, because banner is only assigned there; with an empty
            // banner ID it stays null and ShowBanner does nothing.
            ShowBanner();

            DontDestroyOnLoad(this.gameObject);
            ObjCreated = true;
        }
        else {
            Destroy(this.gameObject);
        }
    }


    // initializing admob
    public void StartAdmob()
    {
        // Each AdMob part is skipped when its ID is empty, so leaving an ID blank turns that ad
        // type off.
        if (IntegrationManager.Instance.AdmobBannerID != string.Empty)
        {            
            AndroidAdMobController.instance.Init(IntegrationManager.Instance.AdmobBannerID);
            banner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerLeft, GADBannerSize.SMART_BANNER);
        }

        if (IntegrationManager.Instance.AdmobInterstetialID != string.Empty)
        {                        
            AndroidAdMobController.instance.SetInterstisialsUnitID(IntegrationManager.Instance.AdmobInterstetialID);
            AndroidAdMobController.instance.LoadInterstitialAd();
        }        
    }

    // initializng heyzapp
	public void StartHeyzApp()
    {
        if (IntegrationManager.Instance.HeyzappID != string.Empty)
        {
            
            HeyzapAds.Start(IntegrationManager.Instance.HeyzappID, HeyzapAds.FLAG_NO_OPTIONS);
            HeyzappFetch();
        }
    }

    public void StartAnalytics()
    {
    }
	

    public void LogEvents()
    {
    }

    // initialing unity ad network
    public void StartUnityAds()
    {

        // With test ads on, initialization needs a non-empty ID and passes the test flag; with
        // test ads off, Initialize is called with whatever ID is set, even an empty one.
        if (IntegrationManager.Instance.UnityTestAds)
        {
            if (IntegrationManager.Instance.UnityAds != string.Empty)
            {
                Advertisement.Initialize(IntegrationManager.Instance.UnityAds, IntegrationManager.Instance.UnityTestAds);
            }
        }
        else
        {
            Advertisement.Initialize(IntegrationManager.Instance.UnityAds);
        }
        
    }

    // admob banner show  from begining    
    public void ShowBanner() {

        if (banner != null)
        {
            banner.Show();
        }
	}

    // hide banner
    public void HideBanner()
    {
        if (banner != null)
        {
            banner.Hide();
        }
    }

    // show admob interstetials
    public void ShowAdmobInterstetials()
    {        
        // The next interstitial is requested right after showing, so a later call can find one
        // loaded; the rewarded video below follows the same show-then-load order.
        AndroidAdMobController.Instance.ShowInterstitialAd();
        AndroidAdMobController.instance.LoadInterstitialAd();
    }

    // show admob video ad
    public void ShowAdmobRewardedVideo()
    { 
        AndroidAdMobController.Instance.ShowRewardedVideo();
        AndroidAdMobController.instance.LoadRewardedVideo();
    }

    // show unity video
    public void ShowUnityVideo() {    
        Advertisement.Show();
    }

    // show unity rewarded video 
    public void ShowUnityRewardedVideo()
    {
        Advertisement.Show();
    }

    // fetch Heyzap fetch ad
    public void HeyzappFetch(){
		// Preloads video and incentivized ads so the show methods have content; StartHeyzApp calls
		// it right after starting Heyzap.
		HZVideoAd.Fetch();
		HZIncentivizedAd.Fetch();
	}

    // show heyzap inetrstetials
    public void ShowHeyzAppInterstetials()
    {
        HZInterstitialAd.Show();
    }

    // show heyzap video ads
    public void ShowHeyzAppVideo(){
		HZVideoAd.Show ();
	}
    #region Heyzap Show video Rewards
    
    public void ShowHeyzAppRewardsVideo(){
		HZIncentivizedAd.Show ();
	}
    #endregion

    #region Heyzap Analytics

    public void LogAnalytics()
    {
    }

    #endregion

    #region Heyzap video reward
    /// <summary>
    /// Shows an incentivized ad only when one is loaded, then registers a listener keyed on
    /// Heyzap's state strings; only "incentivized_result_complete" pays, through ShowReward with
    /// the given rewardType. The fetch at the end runs in both branches, so a later call may find
    /// an ad ready.
    /// </summary>
    public void IncentivizedHeyApp(string rewardType)
    {
        if (HZIncentivizedAd.isAvailable())
        {
            HZIncentivizedAd.show();
            HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
            {
                if (adState.Equals("fetched_failed"))
                {
                    IntegrationManager.Instance.StatusTextChange("HZ FAiled");                   
                }
                if (adState.Equals("incentivized_result_complete"))
                {
                    IntegrationManager.Instance.StatusTextChange("HZ Complete");                    
                    ShowReward(rewardType);
                }
                if (adState.Equals("incentivized_result_incomplete"))
                {
                    IntegrationManager.Instance.StatusTextChange("HZ incomplete");                    
                }
            };
            HZIncentivizedAd.setDisplayListener(listener);
        }
        else
        {
            IntegrationManager.Instance.StatusTextChange("hz not initialise");           
        }
        HZIncentivizedAd.fetch();
    }
    
    /// <summary>
    /// Pays only when rewardType is "FreeCash" and a FreeCashPanel is in the scene; once that panel
    /// has been closed and destroyed, a finished video credits nothing.
    /// </summary>
    void ShowReward(string rewardType) {
		FreeCashPanel freeCashPanel = FindObjectOfType<FreeCashPanel>();
		if (rewardType == "FreeCash" && freeCashPanel != null) {
			Constants.SetTotalCash(freeCashPanel.videoReward);
			FindObjectOfType<UIController>().UpdateTotalCashUI();
		}
	} 

    #endregion

    #region Unity Rewarded video
    public void showUnityAdRewarded()
    {
        // Results are compared by enum name; a finished video also pays its reward through ShowReward.
        Advertisement.Show("rewardedVideoZone", new ShowOptions
        {
            resultCallback = result =>
            {
                if (result.ToString() == "Finished") {
                    IntegrationManager.Instance.StatusTextChange("U Finish");                     
                    // The reward type comes from IntegrationManager, and
                    // FreeCashPanel.VideoRewards sets it to "FreeCash" before starting the video.
                    ShowReward(IntegrationManager.Instance.rewardHeyzapType);
                } if (result.ToString() =="Skipped") {
                    IntegrationManager.Instance.StatusTextChange("U skip");
                }
                if (result.ToString() =="Failed") {
                    IntegrationManager.Instance.StatusTextChange("U Fail");
                }
            }
        });
    }

    #endregion
}
