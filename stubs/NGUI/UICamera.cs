// Stand-in for NGUI's UICamera (input dispatcher): the control scheme and hover highlighting.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }

	public static ControlScheme currentScheme = ControlScheme.Touch;

	// Touch screens have no hover, and nothing here tracks a hovered object for the mouse or a
	// controller, so no object is ever highlighted.
	public static bool IsHighlighted(GameObject go)
	{
		return false;
	}
}
