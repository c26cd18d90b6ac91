using UnityEngine;

public class PopupMessage : MonoBehaviour 
{
	public	UILabel		messageLbl;
	[HideInInspector]
	public string 		message;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		// The label is filled only on enable, so set message before activating the popup.
		messageLbl.text = message;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public 	void Ok()
	{
		this.gameObject.SetActive(false);
	}
	
}
