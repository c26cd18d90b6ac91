// Stand-in for the NGUI plug-in: its two widgets that src/ uses, a label's text and a sprite's colour.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}
