using UnityEngine;

public class LoadingScene : MonoBehaviour {

	public void LoadGamePlayScene(){
		Application.LoadLevel("GamePlay");
	}

	// Update is called once per frame
	void Update () {
		// The screen goes away once the level is there.
		if(!Application.isLoadingLevel)
			gameObject.SetActive(false);
	}
}
