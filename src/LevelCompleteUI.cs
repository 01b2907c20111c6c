/*
 * Level-complete screen that awards stars, keeps the best star count for the level and shows the
 * bonus breakdown. It reuses BaseUI.Replay to start the next level.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;
using UnityEngine.SceneManagement;

public class LevelCompleteUI : BaseUI {

    public Text levelBonus_lbl;
    public Text starCollectBonus_lbl;
    public Text ringBonus_lbl;
    public Text totalBonus_lbl;

    private int levelBonus;
    private int starBonus;
    private int ringBonus;
    private int totalBonus;

    public GameObject doubleBonusBtn;

    public AudioClip scoreCounter_Clip;

    private void OnEnable()
    {
        if (IntegrationManager.Instance != null)
            IntegrationManager.Instance.LogScreen("LevelComplete Screen : Mission Mode : " + UIController.SelectedMissionMode + "Selected Level : " + UIController.SelectedLevel);

        print("Total Energy " + PlayerPrefs.GetFloat("Energy"));

        // Energy grows by one per completion only while below 10, so 9 becomes 10 and later
        // completions add nothing.
        if (PlayerPrefs.GetFloat("Energy") < 10)
        {
            PlayerPrefs.SetFloat("Energy", PlayerPrefs.GetFloat("Energy") + 1);
        }

    }

    void Start()
    {
        // A star is granted for finishing without dying, on top of any stars collected during
        // play.
        if (!UIManager.isPlayerDieOnce)
        {
            UIController.LevelStar++;
        }
        

        LevelSelection.SetTotalUnlockLevels();

        if (LevelSelection.GetTotalStarsInEachLevel(UIController.SelectedLevel) < UIController.LevelStar)
        {
            LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);
        }



        UpdateUI();
    }

    void UpdateUI()
    {
        levelBonus = 100;
        if (UIManager.isStarCollect)
        {
            starBonus = 50;
        }
        else
        {
            starBonus = 0;
        }
        // Each green ring passed is worth 5, so with the star collected and 4 rings the total is
        // 100 + 50 + 20 = 170.
        ringBonus = UIManager.RingCrossingCounter * 5;

        totalBonus = levelBonus + starBonus + ringBonus;

        levelBonus_lbl.text = string.Empty + levelBonus;
        starCollectBonus_lbl.text = string.Empty + starBonus;
        ringBonus_lbl.text = string.Empty + ringBonus;
        totalBonus_lbl.text = string.Empty + totalBonus;

        Constants.SetTotalScore(totalBonus);

    }

    public void NextPressed()
    {

        // Levels run up to 10, after which the game returns to the menu. Otherwise the static
        // selected level is incremented before reloading, so the reloaded scene picks up the next
        // level.
        if (UIController.SelectedLevel >= 10)
        {
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
        }
        else
        {
            UIController.SelectedLevel++;
            Replay();
        }
    }
}
