/*
 * Refreshes the episode menu on each enable: the coin total, the second episode's lock and price,
 * and each episode's next level unless a level menu is used.
 */
using UnityEngine;

public class EpisodeMenuData : MonoBehaviour {

	public UILabel coinsLbl;
	public UILabel episode1unlockedlevel;
	public UILabel episode2unlockedlevel;
	public UILabel episode2PriceLbl;
	public GameObject episode2Lock;

	void OnEnable () {
		SetData ();
	}

	public void SetData(){
		coinsLbl.text = UserData.totalCoins.ToString();
		
		episode2PriceLbl.text = "$"+GameConstants.episodesPrices[1];
		if (!UserData.unlockedEpisodes[1]) {
			episode2Lock.SetActive(true);
			episode2PriceLbl.gameObject.SetActive(true);
			episode2unlockedlevel.gameObject.SetActive(false);
		}
		else{
			episode2Lock.SetActive(false);
			episode2PriceLbl.gameObject.SetActive(false);
			episode2unlockedlevel.gameObject.SetActive(true);
		}
		
		// With LevelMenuAdded set, both level labels stay hidden, overriding the episode-2 label
		// shown above.
		if (GameConstants.LevelMenuAdded) {
			episode1unlockedlevel.gameObject.SetActive(false);
			episode2unlockedlevel.gameObject.SetActive(false);
		} else {
			// unlockedLevel is zero-based, so a stored 0 shows as Level 1.
			episode1unlockedlevel.text = "Level "+(UserData.unlockedLevel [0]+1);
			episode2unlockedlevel.text = "Level "+(UserData.unlockedLevel [1]+1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
