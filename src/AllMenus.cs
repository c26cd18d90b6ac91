/*
 * Keeps the loading and level-menu panels, reached through AllMenus.Instance.
 */
using UnityEngine;

public class AllMenus : SingeltonBase<AllMenus> {

	public GameObject loading;
	public GameObject levelmenu;
}
