/*
 * Pause-screen buttons that play a click sound, reset the time scale, and either load a scene or
 * hide the panel. LevelCompleteUI derives from it to reuse Replay. The sound and UI managers are
 * looked up once in Start and used by the later button handlers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BaseUI : MonoBehaviour {

    private SoundController soundController = null;

    private UIManager uiManager = null;

    private void OnEnable()
    {
        if (IntegrationManager.Instance != null)
            IntegrationManager.Instance.LogScreen("Pause Screen : Mission Mode : " + UIController.SelectedMissionMode + "Selected Level : " + UIController.SelectedLevel);
    }

	void Start () {

        soundController = FindObjectOfType<SoundController>();

        uiManager = FindObjectOfType<UIManager>();
	}
	

	public void Replay () {

        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        // Time scale persists across scene loads, so it is set back to 1 before loading; otherwise
        // a paused game would start the new scene frozen.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);


        if (IntegrationManager.Instance != null)
            IntegrationManager.Instance.ShowStaticAd("Admob");
        
	}

    public void Home()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");


        if (IntegrationManager.Instance != null)
            IntegrationManager.Instance.ShowStaticAd("Admob");
    }

    public void Resume()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }

        uiManager.MainCamStatus(true);

        Time.timeScale = 1;
        gameObject.SetActive(false);

    }

    public void VehicleSettingsClicked()
    {
        // Looked up again here rather than relying on the field cached in Start.
        uiManager = FindObjectOfType<UIManager>();
        uiManager.controlSettings.SetActive(true);
    }

    public void StoreBtnClicked()
    {
        uiManager = FindObjectOfType<UIManager>();
        uiManager.storeUI.SetActive(true);
    }
    

}
