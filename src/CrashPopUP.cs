/*
 * Crash popup that offers a rewarded video so the player can continue after the car hits a hurdle.
 * Each time the popup is enabled it records which ad network has a video ready, preferring Heyzap
 * over Unity Ads. WatchVideoToContinue uses that stored choice rather than checking again. A
 * completed video calls RestartGame, which undoes the crash state that PlayerController sets on
 * collision; a skipped, failed or incomplete video only changes the message text. BackBtn hands
 * over to the game-over flow instead.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;

using UnityEngine.Advertisements;
using Heyzap;

public class CrashPopUP : MonoBehaviour {

    private UIManager uiManager = null;

    public Text msg;

    enum AdsType
    {
        heyzap,
        unityAds,
        nul
    }

    private VehicleCamera vehicleCamera = null;

    /// <summary>
    /// Set only in IsVideoAdsAvailable; nul means neither network had a video ready when the popup
    /// opened.
    /// </summary>
    AdsType video_Via;
    void Start()
    {

    }
    void OnEnable()
    {

        IsVideoAdsAvailable();
    }

    void IsVideoAdsAvailable()
    {
        if (HZIncentivizedAd.IsAvailable())
        {
            video_Via = AdsType.heyzap;
        }
        else if (Advertisement.IsReady("rewardedVideoZone"))
        {
            video_Via = AdsType.unityAds;
        }
        else
        {
            video_Via = AdsType.nul;
        }
    }

    public void WatchVideoToContinue()
    {
        if (video_Via == AdsType.heyzap)
        {
            IncentivizedHeyApp();
        }
        else if (video_Via == AdsType.unityAds)
        {
            showUnityAdRewarded();
        }
        else
        {
            MsgChange("Video Not Available");
        }
    }

    public void MsgChange(string val)
    {
        msg.text = val;
        print("Msg Change");

    }

    public void BackBtn()
    {
        uiManager = FindObjectOfType<UIManager>();
        uiManager.GameOver();      
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reverses each step of the crash handling in PlayerController.OnCollisionEnter. It hides the
    /// popup and crash image, lets the camera follow again, returns the car body to physics and
    /// shows the vehicle controls.
    /// </summary>
    void RestartGame()
    {
        uiManager = FindObjectOfType<UIManager>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();

        gameObject.SetActive(false);
        uiManager.crashedImg.SetActive(false);
        vehicleCamera.isEndingPoint = false;
        FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody>().isKinematic = false;
        uiManager.vehiclesBtn.SetActive(true);
    }

    public void IncentivizedHeyApp()

    {

        if (HZIncentivizedAd.isAvailable())
        {
            HZIncentivizedAd.show();
            // The display listener will be called whenever an Incentivized
            // ad is shown and the reward is issued through this callback.
            HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
            {
               // Following are the meanings for HyZap
                /*
                 * hide : ad was closed (this happens independent of whether the user reached the end of the video).
                 * incentivized_result_complete : Granted the incentive, because they watched the video. 
                 * incentivized_result_incomplete: Did not grant the incentive, because the video was dismissed too early
                 */

                if (adState.Equals("incentivized_result_complete")){
                    RestartGame();
                }

                if (adState.Equals("incentivized_result_incomplete"))
                {
                    MsgChange("Watch Full Video To Continue Level");
                }
            };
            // Heyzap keeps the listener and runs it on later ad events. A complete result restarts
            // the level, and an incomplete one asks the player to watch to the end.
            HZIncentivizedAd.setDisplayListener(listener);
        }
        else
        {
            IntegrationManager.Instance.StatusTextChange("hz not initialise");
        }
        // Runs in both branches so another video is requested for the next attempt.
        HZIncentivizedAd.fetch();
    }



    public void showUnityAdRewarded()
    {
        var options = new ShowOptions
        {
            resultCallback = delegate (ShowResult result)
            {
                // The result is matched by its enum name; Skipped and Failed both show the same
                // retry message.
                if (result.ToString().Equals("Finished"))
                {
                    RestartGame();
                }

                if (result.ToString().Equals("Skipped"))
                {
                    MsgChange("Watch Full Video To Continue Level");
                }

                if (result.ToString().Equals("Failed"))
                {
                    MsgChange("Watch Full Video To Continue Level");
                }
            }
        };
        Advertisement.Show("rewardedVideoZone", options);
        
    }

  
}
