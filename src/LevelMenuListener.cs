using UnityEngine;

public class LevelMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendView("LEVEL MENU");
	}

	/// <summary>
	/// Only plays the click and logs the event; it is not public, so it is reached through a
	/// message.
	/// </summary>
	void Back(){
		SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Menu", "LevelMenu", "Back");
	}
}
