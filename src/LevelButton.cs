/*
 * Locks or unlocks one level button against the current episode's unlocked level each time it is
 * enabled; a tap on an unlocked button starts loading that level.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

	public int LevelNo;
	public GameObject LockIcon;
	private bool isUnlocked = false;

	// Use this for initialization
	void Start () {
		// להסאיר במידה ואין די רמות לעולם
		if(8 <= LevelNo)
			this.gameObject.SetActive(false);
	}

	void OnEnable(){
		// A button is playable when LevelNo is at most the stored value, e.g. unlockedLevel 2
		// unlocks levels 0 to 2.
		if(UserData.unlockedLevel[UserData.currentEpisode]>=LevelNo){
			isUnlocked=true;
			LockIcon.SetActive(false);
		}
		else{
			isUnlocked=false;
			LockIcon.SetActive(true);
		}
	}

	public void PlayLevel(){
		SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
		// Taps on locked buttons only play the click sound.
		if (isUnlocked) {
			UserData.currentLevel = LevelNo;
			
				SingeltonBase<AllMenus>.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
				SingeltonBase<AllMenus>.Instance.loading.SetActive(true);
				SingeltonBase<AllMenus>.Instance.levelmenu.SetActive(false);
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Menu", "LevelMenu", "Episode"
  			              +UserData.currentEpisode+"Level"+LevelNo);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
