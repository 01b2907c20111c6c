using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored energy, which NotificationManager refills and LevelCompleteUI raises.
/// </summary>
public class EnergySystem : MonoBehaviour {

	public Text energyTxt;

	void Start () {
		UpdateEnergy(PlayerPrefs.GetFloat("Energy"));
	}

	public void UpdateEnergy (float energy) {
		energyTxt.text = energy.ToString();
	}
}
