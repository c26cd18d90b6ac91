/*
 * Handles the pause menu buttons. Enabling the menu freezes game time and deactivating it restores
 * time, so every exit path ends by turning the object off. Control and sound buttons change the
 * user settings and then call SetData on the PauseMenuData of the same GameObject to redraw and
 * save.
 */
using UnityEngine;

public class PauseMenuListener : MonoBehaviour 
{

	PauseMenuData pauseMenuData;
	
	// Use this for initialization
	void Start () {
	
	pauseMenuData =  GetComponent<PauseMenuData>();
	}
	
	void OnEnable()
	{
		// A timeScale of 0 stops time-scaled updates and physics while the menu is open.
		Time.timeScale = 0;	
		AndroidGoogleAnalytics.instance.SendView("PAUSE MENU");
	}

	void OnDisable()
	{
		Time.timeScale = 1;
	}
		
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Resume()
	{
		SoundManager.Instance.PlayButtonPressSound();
		// Deactivating runs the OnDisable handlers, which restore timeScale to 1 and resume game
		// sounds.
		this.gameObject.SetActive(false);
	}
    
    public void Restart()
	{
		AndroidGoogleAnalytics.instance.SendEvent("PauseMenu","Restart","Episode"+UserData.currentEpisode+"Level"+UserData.currentLevel);
		SoundManager.Instance.PlayButtonPressSound();
		// The loading screen is shown before the gameplay scene load starts.
		AllMenus.Instance.loading.SetActive(true);
		AllMenus.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
		AdsManager.Instance.ShowFullScreenAd();
		this.gameObject.SetActive(false);
	}
    
	public void Home()
	{
		AndroidGoogleAnalytics.instance.SendEvent("PauseMenu","Home","Episode"+UserData.currentEpisode+"Level"+UserData.currentLevel);
		SoundManager.Instance.PlayButtonPressSound();
		// The menu is turned off last, so time resumes only after the return or restart has been
		// started.
		GameManager.Instance.ReturnFromGame();
		AdsManager.Instance.ShowFullScreenAd();
		this.gameObject.SetActive(false);
	}
	
	public void ButtonsSelected()
	{
		AndroidGoogleAnalytics.instance.SendEvent("PauseMenu","Controls","Buttons");
		UserData.userControl = 1;
		// SetData repaints the highlight and saves the new choice.
		pauseMenuData.SetData();
		SoundManager.Instance.PlayButtonPressSound();
	}
	
	public void SteeringSelected()
	{ 	AndroidGoogleAnalytics.instance.SendEvent("PauseMenu","Controls","Steering");
		UserData.userControl = 2;
		pauseMenuData.SetData();
		SoundManager.Instance.PlayButtonPressSound();
	}
	
	public void TiltSelected()
	{
		AndroidGoogleAnalytics.instance.SendEvent("PauseMenu","Controls","Tilt");
		UserData.userControl =3;
		pauseMenuData.SetData();
		SoundManager.Instance.PlayButtonPressSound();
	}
	
	public void Sound()
	{
		// SetSound runs first so that SetData shows the icon for the updated setting.
		SoundManager.Instance.SetSound();
		SoundManager.Instance.PlayGameBackgroundSound();
		pauseMenuData.SetData();
		SoundManager.Instance.PlayButtonPressSound();
		AndroidGoogleAnalytics.instance.SendEvent("PauseMenu","Sound","Selected");
	}
}
