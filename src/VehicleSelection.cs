using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Vehicle and colour choice; LevelManager reads both indices when GamePlay loads.
/// </summary>
public class VehicleSelection : MonoBehaviour {

	public GameObject carsPanel;

	SoundController soundController;

	void Start () {
		soundController = FindObjectOfType<SoundController>();
	}

	// Index into LevelManager.CarsList.
	public void VehicleSelected (int index) {
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		PlayerPrefs.SetInt("SelectedVehicle", index);
	}

	// Index into LevelManager.CarColorList.
	public void VehicleColorSelected (int index) {
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		PlayerPrefs.SetInt("SelectedVehicleColor", index);
	}
}
