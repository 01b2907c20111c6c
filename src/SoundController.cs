/*
 * Plays music, jingles and sound effects on this GameObject's AudioSource, and keeps one instance
 * alive across scene loads. Menu music, in-game music and the level-complete and game-over clips
 * replace the source's clip and play only when Constants.isMusicOn passes. Effects use
 * PlayOneShot, which layers over the current clip, and play only when Constants.isSoundOn passes.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip menu_music_clip, ingame_music_clip, btn_sound_clip, level_complete, game_over, greenRing, carCrash, starsCollect;

	/// <summary>
	/// Being static, the flag outlives each scene, so the first instance to wake keeps itself and
	/// every later copy destroys its own GameObject.
	/// </summary>
	static bool objCreated = false;

	void Awake()
	{
		if(!objCreated)
		{
			DontDestroyOnLoad(this.gameObject);
			objCreated = true;
		}
		else
		{
			Destroy(this.gameObject);
		}
	}

	public void MenuMusicPlay()
	{
		if(Constants.isMusicOn())
		{
			gameObject.GetComponent<AudioSource>().clip = menu_music_clip;
			GetComponent<AudioSource>().Play();
			print("menu music");
		}
	}

	public void IngameMusicPlay()
	{
		if(Constants.isMusicOn())
		{
			gameObject.GetComponent<AudioSource>().clip = ingame_music_clip;
			GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// When music is on, this restarts the menu music from its start; otherwise it stops the
	/// source.
	/// </summary>
	public void StopMusicCheck()
	{
		if(Constants.isMusicOn())
		{
			MenuMusicPlay();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}	
	}

	public void ButtonSoundPlay()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(btn_sound_clip, 1.0F);
		}
	}

	public void StarsSoundPlay()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(starsCollect, 1.0F);
		}
	}

	public void GreenRingSoundPlay()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(greenRing, 1.0F);
		}
	}

	public void CarCrashSoundPlay()
	{
		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(carCrash, 1.0F);
		}
	}

	public void LevelCompleteSound()
	{
		// These clips replace whatever music is playing, and they are gated by the music setting
		// rather than the sound setting.
		if(Constants.isMusicOn())
		{
			gameObject.GetComponent<AudioSource>().clip = level_complete;
			GetComponent<AudioSource>().Play();
		}
	}

	public void GameOverSound()
	{
		if(Constants.isMusicOn())
		{
			gameObject.GetComponent<AudioSource>().clip = game_over;
			GetComponent<AudioSource>().Play();
		}
	}
}
