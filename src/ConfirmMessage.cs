/*
 * Drives a yes/no panel whose message and caller must be set before it is activated, since
 * OnEnable copies the text into the label only then.
 */
using UnityEngine;

public class ConfirmMessage : MonoBehaviour {

	public UILabel messageLbl;
	[HideInInspector]
	public string message;
	[HideInInspector]
	public GameObject caller;


	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		messageLbl.text = message;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Yes(){
		SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
		// Calls a method named confirmed on the caller's scripts; No skips this and only hides the
		// panel.
		caller.SendMessage("confirmed");
		gameObject.SetActive(false);
	}

	public void No(){
		SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
		gameObject.SetActive(false);
	}
}
