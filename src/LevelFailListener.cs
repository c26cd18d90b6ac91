/*
 * Runs the level-failed panel: it reports the failure to analytics when shown, then either returns
 * to the menus through GameManager or reloads the gameplay scene.
 */
using UnityEngine;

public class LevelFailListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("LevelFail","Episode"+UserData.currentEpisode,"Level"+UserData.currentLevel);
	}

	public void Continue(){
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("LevelFail","Continue","Episode"+UserData.currentEpisode+"Level"+UserData.currentLevel);
		SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
		SingeltonBase<GameManager>.Instance.ReturnFromGame();
		// Both buttons hide the panel only after the analytics event and sound.
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Restart leaves currentEpisode and currentLevel unchanged, unlike LevelButton.PlayLevel,
	/// which sets currentLevel before loading.
	/// </summary>
	public void Restart(){
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("LevelFail","Restart","Episode"+UserData.currentEpisode+"Level"+UserData.currentLevel);
		SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
		
		SingeltonBase<AllMenus>.Instance.loading.SetActive(true);
		SingeltonBase<AllMenus>.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
		gameObject.SetActive(false);
	}
}
