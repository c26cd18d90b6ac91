using UnityEngine;

public class GameManager : SingeltonBase<GameManager> {

	/// <summary>
	/// Back to the menus, on the level menu.
	/// </summary>
	public void ReturnFromGame(){
		Application.LoadLevel("MainMenu");
		SingeltonBase<AllMenus>.Instance.levelmenu.SetActive(true);
	}
}
