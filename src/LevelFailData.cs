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

		// These labels show LevelBonus and the full time, which need not match the total actually
		// paid.
		levelBonusLbl.text = "$" + GameConstants.LevelBonus.ToString ();
		timeBonusLbl.text = "$" + Mathf.CeilToInt (UserData.remainingTimeForLevel).ToString ();
		totalLbl.text = "$" + total.ToString ();

		UserData.totalCoins += total;
		
		
		SingeltonBase<UserData>.Instance.SaveData ();
	}
}
