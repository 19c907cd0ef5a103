// Stand-in for NGUI's UILabel (text widget): keeps the text, tint and font that the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public Font trueTypeFont;
}
