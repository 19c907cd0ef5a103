using UnityEngine;

/// <summary>
/// This script makes it possible to call a function when a collider gets clicked,
/// without having to write another script. Although it's possible to make the collider
/// send a message even without this script, the script is more efficient.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_BOSS : MonoBehaviour
{
	public int num;
	public UILabel Label_Stage;
	
	public GameObject BTN_ACTVIE;
	public GameObject BTN_LOCKED;
	
	public bool Active_This;
	
	/// <summary>
	/// When to activate the target method.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	/// <summary>
	/// Game object's function parameters.
	/// </summary>
	
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	bool mStarted = false;

	void Start() { mStarted = true; }

	/// <summary>
	/// The lock state refreshes on every enable, including the first one before Start. The hover
	/// check waits for Start.
	/// </summary>
	void OnEnable() { if (mStarted) OnHover(UICamera.IsHighlighted(gameObject)); SetUI (); }

	
	void SetUI (){
		
		Label_Stage.text  = ""+ num;
		
		// This branch and the next give the same result: every stage up to one past
		// Maxstageclear[1] is open. For example, 4 cleared opens 1–5 and locks 6.
		if( Singleton<DataManager>.Instance.gameData.Maxstageclear[1] +1 ==num){
			BTN_ACTVIE .SetActive (true);
			BTN_LOCKED .SetActive (false);
			Active_This = true;
		}else if(Singleton<DataManager>.Instance.gameData.Maxstageclear[1] +1 > num){
			BTN_ACTVIE .SetActive (true);
			BTN_LOCKED .SetActive (false);
			Active_This = true;
		}else {
			BTN_ACTVIE .SetActive (false);
			BTN_LOCKED .SetActive (true);
			Active_This = false;
		}
		
		
		
	}
	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if ((isOver && trigger == Trigger.OnMouseOver) ||
				(!isOver && trigger == Trigger.OnMouseOut) )
			{
				Send();
			}
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if ((isPressed && trigger == Trigger.OnPress) ||
				(!isPressed && trigger == Trigger.OnRelease) )
			{
				Send();
			}
		}
	}

	void OnSelect (bool isSelected)
	{
		// A selection is forwarded as a hover only for the controller scheme. A deselection is
		// always forwarded.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	void OnClick () { if (enabled && trigger == Trigger.OnClick) Send(); }

	void OnDoubleClick () { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }
	
	void Send ()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		// With no target set, the message goes to this button's own object.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				// A locked button sends nothing. The stage number is always the argument.
				if ( Active_This ==true)
				{
					t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else if (Active_This ==true)
		{
			target.SendMessage(functionName, num , SendMessageOptions.DontRequireReceiver);
		}
	}
	
}
