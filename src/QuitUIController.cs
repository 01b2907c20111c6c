/*
 * Handles the quit prompt: Yes plays a click and exits the application, while No plays a click and
 * frees unused assets.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {

	public AudioClip clickClip;

	SoundController soundController;

	void Start()
	{
		soundController =FindObjectOfType<SoundController>();
	}

	public void YesPressed()
	{
		soundController.ButtonSoundPlay();
		Application.Quit();
	}
	
	public void NoPressed()
	{
		soundController.ButtonSoundPlay();
		Resources.UnloadUnusedAssets();
	}

}
