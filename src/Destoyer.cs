using UnityEngine;

public class Destoyer : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		Debug.Log(other.name);
		// Destroys whatever enters this trigger, with no filtering by type or tag.
		Destroy(other.gameObject);
	}
}
