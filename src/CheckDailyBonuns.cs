/*
 * Decides at startup whether to offer a daily bonus, and records collections in PlayerPrefs. Start
 * shows the bonus popup and its reward button one second later when there is no "HasLogin" key, or
 * when more than 24 hours have passed since the stored "LoginDayTime". RewardCollected sets
 * "HasLogin", advances the gift counter, adds the reward to "TotalCash", restarts the 24-hour
 * window and refreshes the cash display.
 */
using UnityEngine;

public class CheckDailyBonuns : MonoBehaviour {

    public GameObject DailyBonus;


    DailyBonusUiController refDailyBonusUIController;
    UIController uiController;

    // Use this for initialization
    void Start () {


        System.DateTime timeNow = System.DateTime.Now;

        if (!PlayerPrefs.HasKey("HasLogin"))
        {
            print("user has login first time");
            // The time is stored as text in the current culture's format and parsed back with
            // Convert.ToDateTime in the else branch.
            PlayerPrefs.SetString("LoginDayTime", timeNow.ToString());
            print("use is login first time . give reward");
            // Invoke finds these methods by name, so renaming them stops the delayed calls.
            Invoke("ShowDailyBonusPopUp", 1f);
            Invoke("ShowRewardButton", 1f);
            
        }
        else
        {
            print("pprevious time is :  " + System.Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime")));
            System.TimeSpan timeDifference = timeNow - System.Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime"));

            print("time difference is : " + timeDifference.Hours + " dfsd" + timeDifference.TotalHours + "days : " + timeDifference.TotalDays);
            // For example, a stored time 30 hours ago gives TotalHours 30 and the popup shows; 20
            // hours ago shows nothing.
            if (timeDifference.TotalHours > 24 || timeDifference.TotalDays > 1)
            {
                print("it is login after 24 hours");
                Invoke("ShowDailyBonusPopUp", 1f);
                Invoke("ShowRewardButton", 1f);
                
            }
        }

        uiController = FindObjectOfType<UIController>();
    }



    
    void Awake()
    {
        // Awake runs before Start, so this controller is cached before the delayed
        // ShowRewardButton call.
        refDailyBonusUIController = DailyBonus.GetComponent<DailyBonusUiController>();
    }

    void Update()
    {

    }

    public void ShowDailyBonusPopUp()
    {
        DailyBonus.SetActive(true);
    }


    public void ShowRewardButton()
    {
        if(refDailyBonusUIController != null)
        {
            refDailyBonusUIController.ActiveRewardImage();
        }
    }
    // returns the current reward collected out of 6
    public int CurrentGiftStatus()
    {
        int currentGift = PlayerPrefs.GetInt("CurrentGiftCollected", 0);
        print("current gift status is : " + currentGift);
        return currentGift;
    }

    public void RewardCollected(int reward)
    {
        
        PlayerPrefs.SetInt("HasLogin", 0);
        int currentGift = PlayerPrefs.GetInt("CurrentGiftCollected", 0);
        PlayerPrefs.SetInt("CurrentGiftCollected", currentGift + 1);

        int currentTotalCash = PlayerPrefs.GetInt("TotalCash", 0);
        currentTotalCash = currentTotalCash + reward;
        PlayerPrefs.SetInt("TotalCash", currentTotalCash);

        currentTotalCash = PlayerPrefs.GetInt("TotalCash", 0);

        // currentGift holds the value from before the increment, so the stored counter runs from 0
        // to 6. Collecting at 6 writes 7, which is then reset to 0.
        if (currentGift >= 6)
        {
            PlayerPrefs.SetInt("CurrentGiftCollected", 0);
        }

        ResetTime();
        uiController.UpdateTotalCashUI();

    }

    public void ResetTime()
    {
        System.DateTime timeNow = System.DateTime.Now;
        PlayerPrefs.SetString("LoginDayTime", timeNow.ToString());
    }
}
