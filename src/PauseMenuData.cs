/*
 * Shows the pause menu's settings state. Enabling it pauses game audio, shows the sound on or off
 * icon, highlights the chosen control scheme and saves user data. Disabling it resumes game audio.
 */
using UnityEngine;
public class PauseMenuData : MonoBehaviour 
{
	
public UISprite	ButtonsControl;
public UISprite SteeringControl;
public UISprite Tilt_Control;
public GameObject SoundON;
public GameObject SoundOFF;


	void Start () {
	
	}
	
		void OnEnable() 
	{	
		SetData();
	}

	void OnDisable()
	{
		SoundManager.Instance.ResumeGameSounds();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	//SET DATA
	public void SetData()
	{
		SoundManager.Instance.PauseGameSounds();
		SoundON.SetActive(UserData.isSound);
		SoundOFF.SetActive(!UserData.isSound);

		// 1 is buttons, 2 is steering and 3 is tilt. The chosen one turns green and the others
		// white. Any other value leaves the colors as they were.
		if(UserData.userControl == 1)
		{	
			ButtonsControl.color = Color.green;
			SteeringControl.color = Color.white;
			Tilt_Control.color = Color.white;
		}

		else if(UserData.userControl == 2)
		{	
			ButtonsControl.color = Color.white;
			SteeringControl.color = Color.green;
			Tilt_Control.color = Color.white;
		}
		
		 else if(UserData.userControl == 3)
		{	
			ButtonsControl.color = Color.white;
			SteeringControl.color = Color.white;
			Tilt_Control.color = Color.green;
		}

		// Every refresh saves, so a control choice made from the menu persists.
		UserData.Instance.SaveData();
				
	}
}
