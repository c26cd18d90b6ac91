// Stand-in for the in-app billing service: the store can't be reached, so every purchase answers
// unpaid and no coins are added.
using UnityEngine;

public class InappManager
{
	public static void purchase(string packageKey)
	{
		Debug.Log("Store: " + packageKey + " asked for, not paid");
	}
}
