/*
 * On Awake, activates the saved vehicle with its saved color, enables the level for the selected
 * mission mode and level, and sets the matching skybox and light color.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public GameObject[] CarsList;
	public MeshRenderer[] CarsBodyList;
	public Color [] CarColorList;

	public GameObject[] LevelList;
	public Level currlevel;
	int CarIndex;
	[HideInInspector]
	public Color carColorGen;
	// Sky and light control
	public Material[] skyList;
	public Color[] lightColorList;
	public Skybox mainCamSkybox;
	public Light directionalLight;

	// Use this for initialization
	void Awake () {
		CarEnable();
		CheckLevelToEnable();
		ChangeSkyBox();
	}

	void ChangeSkyBox(){
		int skyboxNo = UIController.SelectedMissionMode;
		// Modes 1 to 3 use entries 0 to 2; any other mode keeps the current skybox and light.
		switch (skyboxNo) {
		case 1:
			mainCamSkybox.material = skyList [skyboxNo-1];
			directionalLight.color = lightColorList[skyboxNo-1];
			break;
		case 2:
			mainCamSkybox.material = skyList [skyboxNo-1];
			directionalLight.color = lightColorList[skyboxNo-1];
			break; 
		case 3:
			mainCamSkybox.material = skyList [skyboxNo-1];
			directionalLight.color = lightColorList[skyboxNo-1];
			break;
			
		}
	}

	void CarEnable(){
		CarIndex = PlayerPrefs.GetInt ("SelectedVehicle", 0);
		CarsList [CarIndex].SetActive(true);
		CarColorChange ();
	}
	public void CarColorChange(){
		int index = PlayerPrefs.GetInt ("SelectedVehicleColor", 0);
		Color customColor = CarColorList [index];
		carColorGen = customColor;
		// Writes to the shared material, so every renderer using that material takes the new color
		// too.
		CarsBodyList [CarIndex].sharedMaterial.color = customColor;
	}
	
	void CheckLevelToEnable(){
		int LevelIndex = 0;
		if(UIController.SelectedMissionMode == 1){
			LevelIndex = UIController.SelectedLevel;
		}else if(UIController.SelectedMissionMode == 2){
			// Each mode owns a block of ten entries: mode 2, level 3 gives LevelIndex 13, which
			// activates LevelList[12].
			LevelIndex = 10 +UIController.SelectedLevel;
		}else if(UIController.SelectedMissionMode == 3){
			LevelIndex = 20 +UIController.SelectedLevel;
		}
		LevelList [LevelIndex-1].SetActive(true);
		currlevel = LevelList [LevelIndex-1].GetComponent<Level>();
	}
}
