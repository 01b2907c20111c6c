/*
 * Runs a free-cash panel with a countdown reward that keeps counting while the game is closed,
 * plus entry points for rewarded videos and an offer panel. The remaining seconds and the moment
 * they were saved live in PlayerPrefs under "RewardTimer" and "LastGameTime". Start subtracts the
 * real time that has passed, Update counts down each frame, and CollectTimerReward restarts the
 * interval. ClosePanel on "MainPanel" saves the state and destroys the object. Child panels are
 * switched by GameObject name through OpenPanel, which types each title one character at a time.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class FreeCashPanel : MonoBehaviour {


    #region Panel Settings
   
     [System.Serializable]
    public class PanelSystem
    {
        public GameObject panel;
        public Text TitleMsg;
        public float msgSpeed = 0.2f;
        public void Enable (){ panel.SetActive (true); }
		public void Disable (){ panel.SetActive (false);}
		/// <summary>
		/// Clears the title, then adds one character every msgSpeed seconds, so "Free Cash" at 0.2
		/// s takes 1.8 s to appear.
		/// </summary>
		public  IEnumerator typeMessage(string message){

			TitleMsg.text=string.Empty;
			foreach(char letter in message) {
				yield return new WaitForSeconds (msgSpeed);
				TitleMsg.text += letter;
			}

		}
    }
    private Animator anim;
    #endregion
    #region Rewards
    public enum rewards { Cash, Gold };
    public rewards RewardType;
    #endregion

    #region UI and System
    public Text FreeCashTimeTxt;                    // Description Text in Panel
    public float TimeInSecondsToRewardAfter = 1800;	// time in seconds to reward after every event
    #endregion

    #region TapJoy Panel Details
    public enum tapjoycontents { Offerwall, Video, Interstitial };
    public tapjoycontents tapjoytype;
    public GameObject TapJoyPanel;
    #endregion

    #region Timer Reward Details
    private float rewardTime;   // inner reward timer counter ...  it is time to earn the reward after
    public System.DateTime CurrentTime;
    public int TimerReward = 100;                  // reward value for timer
    public System.DateTime PreviousTime;

    #endregion


    #region Video Reward Details
    public enum videos { UnityRewardVideo, HeyzappRewardVideo };
    public videos VideoType;
    public int videoReward = 100;
    #endregion


    private DateTime OldDate;   
    private DateTime currentDate;
    private TimeSpan Difference;
    /// <summary>
    /// While false, Update counts rewardTime down; it turns true when rewardTime reaches zero, and
    /// CollectTimerReward pays only then.
    /// </summary>
    private bool canCollectReward;
    public PanelSystem[] Panels;
    private string tempMsg;


    #region TapJoy Rewards
    public void TapJoyRewards()
    {
        
    }

    // function to open Tapjoy Panel
    public void TJPanel(bool enable){

		if (TapJoyPanel!=null) {
			TapJoyPanel.SetActive(enable);		
		}

	}
    #endregion

    // function called when you want to play video and want to be awarded for that
    public void VideoRewards()
    {
		IntegrationManager.Instance.rewardHeyzapType = "FreeCash";	// ShowReward pays videoReward for this type
		if (VideoType == videos.HeyzappRewardVideo) {
			IntegrationManager.Instance.ShowRewardedVideoAds ("Heyzapp");	//  if Heyzap is enabled .. show heyzapp video
		} else if (VideoType == videos.UnityRewardVideo) {
			IntegrationManager.Instance.ShowRewardedVideoAds ("Unity");		// if Unity Ads then Show Unity Video
		}
    }

    // Timer class methods

    public void CollectTimerReward()
    {
        // Both reward types pass TimerReward to Constants.SetTotalCash, so Gold is credited the
        // same way as Cash.
        if(canCollectReward==true)
        {
            if (RewardType == rewards.Cash) {
				Constants.SetTotalCash(TimerReward);
			} else if (RewardType == rewards.Gold) {
                Constants.SetTotalCash(TimerReward);
            }
            FindObjectOfType<UIController>().UpdateTotalCashUI();
            canCollectReward = false;
            // Restarts the full interval in memory and in PlayerPrefs; LastGameTime is only
            // rewritten when the main panel is closed.
            PlayerPrefs.SetFloat("RewardTimer", TimeInSecondsToRewardAfter);            
            rewardTime = PlayerPrefs.GetFloat("RewardTimer");
            // The "30m 00s" in this panel's title is fixed text; it equals the default interval of
            // 1800 seconds.
            OpenPanel("TimerRewardPanel_No_Timer");
        }
        else
        {
            OpenPanel("TimerRewardPanel_timer_running");
        }
    }

    // Initialize the class variables ...   and calculations to give rewards
    void Start () 
    {

        if (GetComponentInChildren<Animator>())
        {
            anim = GetComponentInChildren<Animator>();
        }

        // With no saved timer this is a first run, so the reward is available at once and the full
        // interval is stored for later.
        if (!PlayerPrefs.HasKey("RewardTimer"))
        {
            PlayerPrefs.SetFloat("RewardTimer", TimeInSecondsToRewardAfter);            
            canCollectReward = true;
            rewardTime = 0;
            FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " " + RewardType.ToString();
        }
        else
        {
            currentDate = System.DateTime.Now;
            long lastGameTimeBinary = Convert.ToInt64(PlayerPrefs.GetString("LastGameTime"));
            DateTime lastGameTime = DateTime.FromBinary(lastGameTimeBinary);
            Difference = currentDate.Subtract(lastGameTime);
            // Time left is the saved remainder minus real time since the last save; for example, a
            // saved 1800 with 600 s passed leaves 1200, while 2000 s passed gives -200, which
            // makes the reward collectable.
            rewardTime = PlayerPrefs.GetFloat("RewardTimer") - Convert.ToSingle(Difference.TotalSeconds);

            if(rewardTime>0)
            {
                canCollectReward = false;
            }
            else
            {
                canCollectReward = true;
                rewardTime = 0;
                FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " " + RewardType.ToString();
            }
        }


        // Written only when absent; later updates happen in ClosePanel, so the elapsed time counts
        // from the last close of the main panel.
        if (!PlayerPrefs.HasKey("LastGameTime"))
        {
            PlayerPrefs.SetString("LastGameTime", System.DateTime.Now.ToBinary().ToString()); 
        }

        print("================================================================");
        print("reward time : " + rewardTime.ToString());
        print("Last game time : " + PlayerPrefs.GetString("LastGameTime"));
        print("Difference : " + Convert.ToSingle(Difference.TotalSeconds));
        print("Reward Time Pref : " + PlayerPrefs.GetFloat("RewardTimer"));
        print("================================================================");
        

        OpenPanel("MainPanel");
    }

    
    // Display the countdown timer ...
	void Update () 
    {
        // Runs only while waiting; once the reward is collectable the text stays on "Collect!"
        // until CollectTimerReward restarts the countdown.
        if(canCollectReward==false)
        {
            if(rewardTime>0)
            {
                rewardTime = rewardTime - Time.deltaTime;
                // For example, 1200 s left shows "Collect In: 00h 20m 00s".
                TimeSpan ts = TimeSpan.FromSeconds(rewardTime);                                
                FreeCashTimeTxt.text = "Collect In:\n" + string.Format("{0:D2}h {1:D2}m {2:D2}s",
                ts.Hours,
                ts.Minutes,
                ts.Seconds);
            }
            else
            {
                rewardTime = 0;
                FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " "+ RewardType.ToString();
                canCollectReward = true;
            }
        }
    }

    /// <summary>
    /// Enables the panel whose GameObject name matches and disables every other one except
    /// "MainPanel", which stays open underneath. An unknown name enables nothing but still closes
    /// the others. The matched panel's title is then typed from a message chosen by name.
    /// </summary>
    public void OpenPanel(string name)
    {
        tempMsg = string.Empty;
        foreach (PanelSystem p in Panels)
        {
            if (p.panel.name.Equals(name))
			{
                p.Enable();                

                if(name.Equals("TapjoyPanel"))
                {                    
                    tempMsg = "Complete offers to earn \n Free Gold";
                }
                else if(name.Equals("VideoCashPanel"))
                {
                    tempMsg = "Watch video to earn \n" + videoReward.ToString() + " " + RewardType.ToString();
                }
                else if(name.Equals("TimerRewardPanel_timer_running"))
                {                    
                    // Includes the current countdown text, so the message shows the time left at
                    // the moment it opens.
                    tempMsg = "Earn " + TimerReward.ToString() + " " + RewardType.ToString() + " FREE! \n" + FreeCashTimeTxt.text + "\n \n Watch Video or Complete offer to earn more Gold";
                }
                else if(name.Equals("TimerRewardPanel_No_Timer"))
                {
                    tempMsg = "Congratulations!\n You have earned " + TimerReward.ToString() + " " + RewardType.ToString() + "\nCome back in: \n 30m 00s";
                }
                else if(name.Equals("MainPanel"))
                {
                    tempMsg = "Free Cash";
                }
                setTitleMessage(p, tempMsg);
            }
            else
            {
                if (p.panel.name != "MainPanel")
                { p.Disable(); }
            }
        }
    }
    /// <summary>
    /// Disables the named panel and stops all coroutines, which halts any title still being typed.
    /// </summary>
    public void ClosePanel(string name)
    {
            foreach (PanelSystem p in Panels)
            {
                if (p.panel.name.Equals(name))
                {
                    p.Disable();
                    StopAllCoroutines();

                    if (name.Equals("MainPanel"))
                    {
                        if (anim != null)
                        {
                            anim.SetTrigger("In");                            
                        }

                    // Saves the remaining seconds and the current time only while the countdown
                    // runs, so the next Start can subtract the time spent away.
                    if (canCollectReward == false)
                    {
                        PlayerPrefs.SetString("LastGameTime", System.DateTime.Now.ToBinary().ToString());
                        PlayerPrefs.SetFloat("RewardTimer", rewardTime);
                    }

                    // Removes the whole free-cash object, so later ShowReward calls find no
                    // FreeCashPanel.
                    Destroy(gameObject);               
                   }
                }
            }
		}
    // coroutine call used to type text characters one by one on message text
    
    void setTitleMessage(PanelSystem CurrentPanel,string TitleMessage)
    {
        // The coroutine runs on this MonoBehaviour, so StopAllCoroutines in ClosePanel can stop
        // it.
        StartCoroutine(CurrentPanel.typeMessage(TitleMessage));        
    }
}
