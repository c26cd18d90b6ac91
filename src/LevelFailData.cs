using UnityEngine;

public class LevelFailData : MonoBehaviour {

	public UILabel levelBonusLbl;
	public UILabel timeBonusLbl;
	public UILabel totalLbl;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Pays the reward each time this panel is enabled, so reenabling it pays again.
	/// </summary>
	void OnEnable(){
		// Time counts at half, rounded up: 7.2 seconds left adds 4.
		int total = GameConstants.LevelfailBonus +
			Mathf.CeilToInt (UserData.remainingTimeForLevel / 2f);

		// The two labels show the two parts of the total.
		levelBonusLbl.text = "$" + GameConstants.LevelfailBonus.ToString ();
		timeBonusLbl.text = "$" + Mathf.CeilToInt (UserData.remainingTimeForLevel / 2f).ToString ();
		totalLbl.text = "$" + total.ToString ();

		UserData.totalCoins += total;
		
		
		SingeltonBase<UserData>.Instance.SaveData ();
	}
}
