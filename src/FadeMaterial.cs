/*
 * Makes a shared material's alpha pulse between opaque and transparent while its RGB stays fixed.
 * Start must copy the color before the first fade step, because each step rebuilds the color from
 * that copy.
 */
using UnityEngine;
using System.Collections;

public  class  FadeMaterial : MonoBehaviour 
{

	public 	Material mat;
	private Color col;
	public	float fadeSpeed = 0.3f;
	private float alpha = 1f;
	private int fadeDir = -1;

	// Use this for initialization
	void Start () {
	col = mat.color;
	}
		
	void Update () 
	{
		StartCoroutine(fading());
	}
	
	IEnumerator fading()
	{
		yield return new WaitForSeconds(0);
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		mat.color = new Color(col.r, col.g, col.b, alpha);
		
		// Each end flips the direction, so alpha bounces between 0 and 1 for as long as updates
		// run.
		if(alpha <= 0f)
		{
			fadeOut();
		}
		if(alpha >= 1f)
		{
			fadeIn();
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
}
