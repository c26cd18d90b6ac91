using UnityEngine;

public class Fade : MonoBehaviour
{
	public	SpriteRenderer fadeOutTexture;                    // Texture that will overlay the screen. This can be a black image or a loading graphic
	public	float fadeSpeed = 0.3f;							// Speed that the screen fades to and from black.
	
	private float alpha = 1f;                                 // the texture's alpha value between 0 and 1
	
	private int fadeDir = -1;

	void Update ()
	{
			// At the default 0.3 per second, alpha falls from 1 to 0 in about 3.3 seconds.
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);
			fadeOutTexture.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			
			
			if(alpha <= 0f)
			{
				// The object removes itself once fully transparent. After fadeOut it would instead
				// stay opaque.
				Destroy(this.gameObject);
			}

	}
	
	void fadeIn() 
	{
		fadeDir = -1;
	}
	
	
	void fadeOut()
	{
		fadeDir = 1;
	}
	
	void Start()
	{
		// Over one second it shrinks to 0.4 scale and rises 0.8 units while fading.
		iTween.ScaleTo(this.gameObject,new Vector3(0.4f,0.4f,0.4f),1f);
		iTween.MoveBy(this.gameObject, new Vector3(0f, 0.8f, 0f), 1);
		alpha = 1;
		fadeIn();

	}

	void OnEnable()
	{
		// Re-enabling restarts the fade from fully opaque.
		alpha = 1;
		fadeIn();
	}
}
