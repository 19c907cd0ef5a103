// Stand-in for NGUI's UISprite (atlas sprite widget): sprite name, tint, alpha (the tint's a) and fill.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
	public float fillAmount = 1f;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}
