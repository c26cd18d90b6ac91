using UnityEngine;

/// <summary>
/// Only plays the click on pause; any other pause handling happens elsewhere.
/// </summary>
public class GameplayUIListener : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pause(){
		SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
	}
}
