using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Daily bonus popup. CheckDailyBonuns activates it and calls ActiveRewardImage in the same frame,
/// before this Start, so CheckDailyBonuns is looked up where it is needed.
/// </summary>
public class DailyBonusUiController : MonoBehaviour {

	public Image giftImg;
	public Sprite[] giftSprites;	// one per day, 7 days
	public int[] rewards;			// one per day, 7 days

	public void ActiveRewardImage () {
		giftImg.sprite = giftSprites[FindObjectOfType<CheckDailyBonuns>().CurrentGiftStatus()];
	}

	// Collect button: pays the current day's reward and closes the popup.
	public void CollectReward () {
		SoundController soundController = FindObjectOfType<SoundController>();
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		CheckDailyBonuns checkDailyBonuns = FindObjectOfType<CheckDailyBonuns>();
		checkDailyBonuns.RewardCollected(rewards[checkDailyBonuns.CurrentGiftStatus()]);
		gameObject.SetActive(false);
	}
}
