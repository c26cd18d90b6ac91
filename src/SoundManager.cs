/*
 * Plays menu, gameplay and effect audio through two sources, gated by the saved UserData.isSound
 * flag. SetSound toggles and saves that flag and mutes or restores all audio through the global
 * AudioListener volume. The play methods check the flag themselves. The pause and resume methods
 * also forward to the player vehicle by message.
 */
using UnityEngine;

public class SoundManager : SingeltonBase<SoundManager> {

	public AudioSource BackgroundSource;
	public AudioSource GameEffectsScource;

	// Use this for initialization
	void Start () {
	
	}

	public AudioClip MenuBackgroundSound;
	public AudioClip GameBackgroundSound;

	public AudioClip ButtonPressSound;
	public AudioClip Coinsound;
	public AudioClip LevelCompleteSound;
	public AudioClip LevelFailSound;

	// Update is called once per frame
	void Update () {
	
	}

	public void SetSound(){
		UserData.isSound=!UserData.isSound;
		SingeltonBase<UserData>.Instance.SaveData();
		// Muting sets AudioListener.volume instead of stopping sources, so tracks keep running
		// silently and are heard again when the volume returns to 1.
		if(!UserData.isSound){
			PauseSound();
		}
		else{
			ResumeSound();
		}
	}

	public void PlayButtonPressSound(){
		if(UserData.isSound)
			GameEffectsScource.GetComponent<AudioSource>().PlayOneShot(ButtonPressSound);
	}

	public void PlayMenuBackgroundSound(){
		if(UserData.isSound){
			BackgroundSource.GetComponent<AudioSource>().clip = MenuBackgroundSound;
			BackgroundSource.GetComponent<AudioSource>().Play();
			BackgroundSource.loop = true;
		}
		else{
			StopBackgroundSound();
		}
	}

	public void PlayGameBackgroundSound(){
		if(UserData.isSound){
			BackgroundSource.GetComponent<AudioSource>().clip = GameBackgroundSound;
			BackgroundSource.GetComponent<AudioSource>().Play();
			BackgroundSource.loop = true;
			Camera.main.GetComponent<AudioListener>().enabled = true;
		}
		else{
			StopBackgroundSound();
		}
	}

	public void StopBackgroundSound(){
		BackgroundSource.GetComponent<AudioSource>().Stop ();
	}

	public void PlayCoinsSound(){
		if(UserData.isSound)
			GameEffectsScource.GetComponent<AudioSource>().PlayOneShot(Coinsound);
	}

	public void PauseGameSounds(){
		StopBackgroundSound();
		// PlayerVehicle may be null, so the message is sent only when a vehicle exists.
		if(GameStartManager.PlayerVehicle!=null)
		GameStartManager.PlayerVehicle.SendMessage("PauseVehicleSound");
	}

	public void ResumeGameSounds(){
		// Nothing resumes while sound is off, so the background and vehicle stay paused.
		if(UserData.isSound){
			PlayGameBackgroundSound();
			if(GameStartManager.PlayerVehicle!=null)
				GameStartManager.PlayerVehicle.SendMessage("ResumeVehicleSound");
		}
	}

	public void PauseSound(){
		AudioListener.volume=0;
	}

	public void ResumeSound(){
		AudioListener.volume=1;
	}

	public void PlayLevelCompleteSound(){
		if(UserData.isSound){
			// Background music and vehicle sound stop before the jingle; with sound off neither
			// happens, leaving them as they were.
			PauseGameSounds();
			GameEffectsScource.GetComponent<AudioSource>().PlayOneShot(LevelCompleteSound);
		}
	}

	public void PlayLevelFailSound(){
		if(UserData.isSound){
			PauseGameSounds();
			GameEffectsScource.GetComponent<AudioSource>().PlayOneShot(LevelFailSound);
		}
	}
}
