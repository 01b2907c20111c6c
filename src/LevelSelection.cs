using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level choice of the selected mission mode. Unlocked levels and stars are kept in PlayerPrefs per
/// mode; level 1 of each mode is always unlocked.
/// </summary>
public class LevelSelection : MonoBehaviour {

	static int GetTotalUnlockLevels () {
		return PlayerPrefs.GetInt("UnlockedLevels_Mode" + UIController.SelectedMissionMode, 1);
	}

	// Unlocks the level after the selected one, up to the mode's ten levels.
	public static void SetTotalUnlockLevels () {
		int nextLevel = UIController.SelectedLevel + 1;
		if (nextLevel > GetTotalUnlockLevels() && nextLevel <= 10) {
			PlayerPrefs.SetInt("UnlockedLevels_Mode" + UIController.SelectedMissionMode, nextLevel);
		}
	}

	public static int GetTotalStarsInEachLevel (int level) {
		return PlayerPrefs.GetInt("LevelStars_Mode" + UIController.SelectedMissionMode + "_Level" + level, 0);
	}

	public static void SetTotalStarsInEachLevel (int stars) {
		PlayerPrefs.SetInt("LevelStars_Mode" + UIController.SelectedMissionMode + "_Level" + UIController.SelectedLevel, stars);
	}

	// Level button: a locked level does nothing.
	public void LevelSelected (int level) {
		if (level <= GetTotalUnlockLevels()) {
			SoundController soundController = FindObjectOfType<SoundController>();
			if (soundController != null) {
				soundController.ButtonSoundPlay();
			}
			UIController.SelectedLevel = level;
			Application.LoadLevel("GamePlay");
		}
	}
}
