/*
 * Drives a bonus reward tied to lucky levels: it finds the next unclaimed lucky level, unlocks the
 * bonus button when that level has just been cleared, awards random gold and records the claim in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatePanel : MonoBehaviour {

	public GameObject ref_HandPointing;
	public AudioClip CoinSound;
	public int[] luckyLevels;
	private int selectedLevel,levelStatus;
	private int currentLuckyLevel;
	public Text ref_BonusText,ref_bonusMsg;
	public Button ref_Bonus_btn;
	public GameObject ref_congratsPanel;
	public Image ref_Locker,ref_inventory;
	public Sprite[] ref_inventorySprites;
	private int luckyNo;
	private int luckyIndex;
	public bool isLevelClearState;
	private SoundController soundController;

	/// <summary>
	/// Picks the first lucky level at or above the selected level whose stored status is 0; with
	/// luckyLevels {3,7} and selected level 5, index 1 (level 7) is chosen if unclaimed. If none
	/// match, the text and index stay unchanged.
	/// </summary>
	void setLuckyLevelStatus()
	{
		selectedLevel=UIController.SelectedLevel;
		for (int i = 0; i < luckyLevels.Length; i++) {
			levelStatus =	PlayerPrefs.GetInt("luckyLevelStatus"+i,0);
			if(selectedLevel<= luckyLevels[i]&& levelStatus==0)
			{
				luckyIndex = i;
				currentLuckyLevel =luckyLevels[i];
				ref_BonusText.text ="on Level: "+ currentLuckyLevel;
				updateBonusStatus();
				break;
			}
		}
	}

	void updateBonusStatus()
	{
		// The button unlocks only on the level-clear screen and only when the selected level is
		// exactly the lucky one.
		if(isLevelClearState)
		{
			if(selectedLevel == luckyLevels[luckyIndex])
			{
				ref_Bonus_btn.interactable = true;
				if(ref_HandPointing != null)
					ref_HandPointing.SetActive (true);
				if(ref_Locker != null)
					ref_Locker.enabled = false;
			}
		}
	}

	void Start () {
		setLuckyLevelStatus ();
		soundController = GameObject.FindObjectOfType<SoundController>();
	}

	public void openStore(){
		FindObjectOfType<UIManager>().storeUI.SetActive(true);
	}

	public void showRewardPOP(){
		// The upper bound is exclusive, so luckyNo runs from 1 to length minus 1; with four
		// sprites, luckyNo 2 shows sprite 1 and adds 150 gold.
		luckyNo = Random.Range (1, ref_inventorySprites.Length);
		Debug.Log ("HELLO "+luckyNo);
		ref_inventory.GetComponent<Image> ().sprite=ref_inventorySprites[luckyNo-1];
		if(luckyNo == 1){
			ref_bonusMsg.text = "You have been awarded with 100 Gold";
			Constants.SetTotalCash (100);
		}else if(luckyNo == 2){
			ref_bonusMsg.text = "You have been awarded with 150 Gold";
			Constants.SetTotalCash (150);
		}else if(luckyNo == 3){
			ref_bonusMsg.text = "You have been awarded with 200 Gold";
			Constants.SetTotalCash (200);
		}
		ref_congratsPanel.SetActive (true);
	}

	public void disableCongratsPanel(){
		// Marks the current lucky level as claimed, then moves to the next one, staying on the
		// last entry once the list runs out.
		PlayerPrefs.SetInt ("luckyLevelStatus" + luckyIndex, 1);
		luckyIndex++;
		if(luckyIndex >= luckyLevels.Length){
			luckyIndex = luckyLevels.Length -1;
		}
		currentLuckyLevel =luckyLevels[luckyIndex];
		ref_BonusText.text = "On Level: "+ currentLuckyLevel;

		ref_Bonus_btn.interactable = false;
		ref_congratsPanel.SetActive (false);
		if(ref_HandPointing != null)
			ref_HandPointing.SetActive (false);	
		if(ref_Locker != null)
			ref_Locker.enabled = true;
	}

	void Update () {
		
	}

	public void bonusClick(){ 
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		ref_congratsPanel.SetActive (true);
	}
}
