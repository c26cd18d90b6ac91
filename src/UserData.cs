using UnityEngine;

public class UserData : SingeltonBase<UserData> {

	public static int totalCoins;
	// Index 0 is the first episode, open from the start; index 1 the second, locked at first.
	public static bool[] unlockedEpisodes = {true, false};
	public static int[] unlockedLevel = new int[2];
	public static int currentEpisode;
	public static int currentLevel;
	public static float remainingTimeForLevel;
	public static bool isSound = true;
	// 1 buttons, 2 steering, 3 tilt.
	public static int userControl = 1;

	public void SaveData(){
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		for(int i=0;i<2;i++){
			PlayerPrefs.SetInt("unlockedEpisode"+i, unlockedEpisodes[i] ? 1 : 0);
			PlayerPrefs.SetInt("unlockedLevel"+i, unlockedLevel[i]);
		}
		PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt("userControl", userControl);
		PlayerPrefs.Save();
	}
}
