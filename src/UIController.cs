using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu. The static selections carry the chosen mission mode, level and stars into GamePlay.
/// </summary>
public class UIController : MonoBehaviour {

	public static int SelectedMissionMode, SelectedLevel, LevelStar;

	public Text totalCashTxt;
	public GameObject levelSelectionPanel;

	SoundController soundController;

	void Start () {
		soundController = FindObjectOfType<SoundController>();
		if (soundController != null) {
			soundController.MenuMusicPlay();
		}
		UpdateTotalCashUI();
	}

	public void UpdateTotalCashUI () {
		totalCashTxt.text = Constants.GetTotalCash().ToString();
	}

	// Mission mode button: 1, 2 or 3, which LevelManager needs to pick the level and sky.
	public void MissionModeSelected (int mode) {
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		SelectedMissionMode = mode;
		levelSelectionPanel.SetActive(true);
	}
}
