using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gameplay HUD and screens: task countdown, crash, pause, level complete and game over.
/// </summary>
public class UIManager : MonoBehaviour {

	public GameObject crashedImg, vehiclesBtn, controlSettings, storeUI;
	public GameObject pauseUI, levelCompleteUI, gameOverUI, crashPopUp;
	public GameObject taskTimerPanel;
	public Text taskTimerTxt;
	public GameObject mainCamera;

	public static bool isPlayerDieOnce, isStarCollect;
	public static int RingCrossingCounter;

	[HideInInspector]
	public bool istasktimerStart;
	public float taskTime = 5f;		// countdown seconds of a service task

	private float timeLeft;

	private SoundController soundController = null;

	void Awake () {
		// A level starts with nothing collected and no crash.
		isPlayerDieOnce = false;
		isStarCollect = false;
		RingCrossingCounter = 0;
		UIController.LevelStar = 0;
	}

	void Start () {
		soundController = FindObjectOfType<SoundController>();
		if (soundController != null) {
			soundController.IngameMusicPlay();
		}
		FindObjectOfType<LevelManager>().currlevel.AssignNextTask();
	}

	void Update () {
		if (!taskTimerPanel.activeSelf) {
			return;
		}
		// PlayerController clears istasktimerStart when the car leaves the ring early.
		if (!istasktimerStart) {
			taskTimerPanel.SetActive(false);
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft > 0) {
			taskTimerTxt.text = ((int)System.Math.Ceiling(timeLeft)).ToString();
		} else {
			// The task is done: the car is released and the next task shown.
			taskTimerPanel.SetActive(false);
			FindObjectOfType<PlayerController>().GetComponent<Rigidbody>().isKinematic = false;
			FindObjectOfType<LevelManager>().currlevel.AssignNextTask();
			istasktimerStart = false;
		}
	}

	public void TaskTimerShow () {
		timeLeft = taskTime;
		istasktimerStart = true;
		taskTimerTxt.text = ((int)System.Math.Ceiling(timeLeft)).ToString();
		taskTimerPanel.SetActive(true);
	}

	// Invokes LevelComplete or GameOver by name.
	public void DelayPopUpShow (string name, float delay) {
		Invoke(name, delay);
	}

	public void LevelComplete () {
		levelCompleteUI.SetActive(true);
		if (soundController != null) {
			soundController.LevelCompleteSound();
		}
	}

	public void GameOver () {
		gameOverUI.SetActive(true);
		if (soundController != null) {
			soundController.GameOverSound();
		}
	}

	public void VideoPopUpDelay () {
		isPlayerDieOnce = true;
		Invoke("ShowCrashPopUp", 2f);
	}

	void ShowCrashPopUp () {
		crashPopUp.SetActive(true);
	}

	// Pause button; BaseUI.Resume undoes it.
	public void PauseBtnClicked () {
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		Time.timeScale = 0;
		MainCamStatus(false);
		pauseUI.SetActive(true);
	}

	public void MainCamStatus (bool status) {
		mainCamera.SetActive(status);
	}
}
