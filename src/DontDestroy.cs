/*
 * Keeps this GameObject alive when a new scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour 
{
	void Awake() 
	{
		Object.DontDestroyOnLoad(gameObject);
	}
}
