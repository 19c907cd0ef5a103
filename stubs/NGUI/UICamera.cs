// Stand-in for NGUI's UICamera (input dispatcher): the control scheme and the hovered object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }

	public static ControlScheme currentScheme = ControlScheme.Touch;
	public static GameObject hoveredObject;

	// Touch screens have no hover; the mouse and a controller highlight the object they point at.
	public static bool IsHighlighted(GameObject go)
	{
		return currentScheme != ControlScheme.Touch && go != null && hoveredObject == go;
	}
}
