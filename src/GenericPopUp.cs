/*
 * Popup whose main button either offers a rewarded ad to continue after a crash or, when the back
 * button is hidden, closes and reopens the cars panel; each closing path destroys the popup and
 * sets the time scale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour {
	public Text title, msg, btnText;
	public GameObject backBtn;
	UIManager uiManager;
	VehicleCamera vehicleCamera;
	VehicleSelection vehicleSelection;
	private SoundController soundController;

	// Use this for initialization
	void Start () {
		uiManager= GameObject.FindObjectOfType<UIManager> ();
		vehicleSelection=FindObjectOfType<VehicleSelection>();
		soundController = GameObject.FindObjectOfType<SoundController>();
	}
	
	public void InitPopUp(string setTitle, string setMsg, string setBtnText){
		title.text =setTitle;
		msg.text = setMsg;
		btnText.text =setBtnText;
	}

	public void ButtonCLicked(){
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		// If the back button is shown but no ad is available, the click does nothing and the popup
		// stays open.
		if(backBtn.activeInHierarchy && Heyzap.HZIncentivizedAd.isAvailable()){
			IntegrationManager.Instance.ShowRewardedVideoAds ("Heyzapp");
			IntegrationManager.Instance.rewardHeyzapType = "LevelContinue";
			uiManager= GameObject.FindObjectOfType<UIManager> ();
			vehicleCamera= GameObject.FindObjectOfType<VehicleCamera> ();
			uiManager.crashedImg.SetActive (false);
			vehicleCamera.isEndingPoint=false;
			Destroy (this.gameObject);
			Time.timeScale = 1;
		}else if(backBtn.activeInHierarchy == false){
			Destroy(this.gameObject);
			Time.timeScale = 1;
			if(vehicleSelection != null){
				vehicleSelection.carsPanel.SetActive (true);
			}
		}
	}

		public void BackButtonCLicked(){
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
			uiManager= GameObject.FindObjectOfType<UIManager> ();
		if(uiManager != null){
				// Asks UIManager to show the GameOver popup with zero delay before this popup is
				// destroyed.
				uiManager.DelayPopUpShow("GameOver",0);
				print("game over ");
			}
			Destroy(this.gameObject);
			Time.timeScale = 1;
	}
}
