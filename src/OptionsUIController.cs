/*
 * Runs the options screen. On start it shows the stored music, sound and vehicle-control settings
 * as button and checkbox sprites. Each click handler swaps the sprite, stores the new value
 * through Constants and plays a click through the SoundController found at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsUIController : MonoBehaviour {

	public Sprite btnOn_Img, btnOff_Img;

	public Image music_Img, sound_Img, tilt_Img, button_Img;

	/// <summary>
	/// Found at Start with FindObjectOfType, so the handlers would throw if no SoundController
	/// exists in the scene.
	/// </summary>
	SoundController soundController;

	public Sprite	checkboxOn, checkboxOff;

	void Start()
	{
		setBtns();
		soundController =FindObjectOfType<SoundController>();
		VehicleControlsUpdateUI();
	}

	void setBtns()
	{
		// A missing key is stored as 0 and shown as on, which matches MusicClicked: it writes 0
		// when turning music on and 1 when turning it off.
		if(!PlayerPrefs.HasKey("music"))
		{
			PlayerPrefs.SetInt("music", 0);
			music_Img.sprite = btnOn_Img;
		}
		else if(!Constants.isMusicOn())
		{
			music_Img.sprite = btnOff_Img;
		}
		else
		{
			music_Img.sprite = btnOn_Img;
		}



		if(!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound", 0);
			sound_Img.sprite = btnOn_Img;
		}
		else if(!Constants.isSoundOn())
		{
			sound_Img.sprite = btnOff_Img;
		}
		else
		{
			sound_Img.sprite = btnOn_Img;
		}

	}

	public void MusicClicked()
	{
		// Constants.setMusic runs before the SoundController call because StopMusicCheck and
		// MenuMusicPlay check Constants.isMusicOn themselves.
		if(Constants.isMusicOn())
		{
			music_Img.sprite = btnOff_Img;
			Constants.setMusic(1);
			soundController.StopMusicCheck();
		}
		else
		{
			music_Img.sprite = btnOn_Img;
			Constants.setMusic(0);
			soundController.MenuMusicPlay();
		}
		soundController.ButtonSoundPlay();
	}


	public void SoundClicked()
	{
		if(Constants.isSoundOn())
		{
			sound_Img.sprite = btnOff_Img;
			Constants.setSound(1);		
		}
		else
		{
			sound_Img.sprite = btnOn_Img;
			Constants.setSound(0);		
		}
		soundController.ButtonSoundPlay();
	}


	public void BackPressed()
	{
		soundController.ButtonSoundPlay();
		Resources.UnloadUnusedAssets();
	}


	void VehicleControlsUpdateUI()
	{
		// Tilt is checked only when the stored control is exactly "tilt"; any other value shows
		// buttons as chosen.
		if (Constants.GetVehicleControl () == "tilt") {
			tilt_Img.sprite = checkboxOn;
			button_Img.sprite = checkboxOff;
		} else {
			tilt_Img.sprite = checkboxOff;
			button_Img.sprite = checkboxOn;
		}
	}


	public void CheckBoxClicked(string val)
	{
		// Any value other than "tilt" selects and stores "buttons".
		if (val == "tilt") {
			tilt_Img.sprite = checkboxOn;
			button_Img.sprite = checkboxOff;
			Constants.SetVehicleControl ("tilt");

		} else {
			tilt_Img.sprite = checkboxOff;
			button_Img.sprite = checkboxOn;
			Constants.SetVehicleControl ("buttons");
		}
		soundController.ButtonSoundPlay ();
	}
}
