/*
 * Drives one stage-select button. Each time it is enabled it reads the highest cleared stage for
 * its mode from the saved game data, then shows the button as playable or locked and toggles a
 * glow. NGUI input handlers filter events by the chosen trigger and all lead into Send, which
 * sends num and does nothing while Active_This, set by SetUI, is false.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_STAGE : MonoBehaviour
{
	public int type_this;
	public int num;
	public UILabel Label_Stage;
	public GameObject BTN_ACTVIE;
	public GameObject BTN_LOCKED;
	public GameObject OB_FLAME_GLOW;
	public bool Active_This = false;

	public GameObject target;
	public string functionName;
	public Trigger trigger;
	public bool includeChildren = false;

	/// <summary>
	/// Set in Start, so OnEnable replays the hover state only on enables after the first Start.
	/// </summary>
	bool mStarted = false;

	/// <summary>
	/// Mouse actions.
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

	void Start ()
	{
		mStarted = true;
	}
	
	/// <summary>
	/// Send a notification when enabled.
	/// </summary>
	
	void OnEnable () 
	{       
		if (mStarted)  {
			OnHover(UICamera.IsHighlighted(gameObject));
		}

		SetUI ();
	}

	void SetUI ()
	{
		Label_Stage.text = string.Empty + num;

		// type_this selects the mode's entry in Maxstageclear. Any other value leaves maxStage at
		// 0, so only stage 1 unlocks and the glow is left as it was.
		int maxStage = 0;
		if (type_this == 0) {
			maxStage = Singleton<DataManager>.Instance.gameData.Maxstageclear [0];
		} else if (type_this == 1) {
			maxStage = Singleton<DataManager>.Instance.gameData.Maxstageclear [1];
		} else if (type_this == 2) {
			maxStage = Singleton<DataManager>.Instance.gameData.Maxstageclear [2];
		}

		switch (type_this) {
			case 0:
				// Mode 0 glows across a five-stage window: with maxStage 5, stages 2 through 6
				// glow.
				if(maxStage >= num-1 && maxStage < num+4) OB_FLAME_GLOW.SetActive(true); else OB_FLAME_GLOW.SetActive(false);
				break;
			case 1:
				if(maxStage == num-1) OB_FLAME_GLOW.SetActive(true); else OB_FLAME_GLOW.SetActive(false);
				break;
			case 2:
				if(maxStage == num-1) OB_FLAME_GLOW.SetActive(true); else OB_FLAME_GLOW.SetActive(false);
				break;
		}

		// A stage is playable when num is at most one past the cleared maximum. For example,
		// maxStage 5 unlocks stages 1 to 6 and locks stage 7 onward, which also forces the glow
		// off.
		if(maxStage+1 == num) {
			BTN_ACTVIE.SetActive (true);
			BTN_LOCKED.SetActive (false);
			Active_This = true;
		} else if (maxStage+1 > num) {
			BTN_ACTVIE.SetActive (true);
			BTN_LOCKED.SetActive (false);
			Active_This = true;
		} else {
			BTN_ACTVIE.SetActive (false);
			BTN_LOCKED.SetActive (true);
			Active_This = false;
			OB_FLAME_GLOW.SetActive(false);
		}
	}


	
	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (((isOver && trigger == Trigger.OnMouseOver) ||
			    (!isOver && trigger == Trigger.OnMouseOut)))
			{
				Send();
			}
		}
	}
	
	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (((isPressed && trigger == Trigger.OnPress) ||
			    (!isPressed && trigger == Trigger.OnRelease)))
			{
				Send();
			}
		}
	}
	
	void OnSelect (bool isSelected)
	{
		if (enabled)
		{
			// Losing selection always counts as hover-out, while gaining it counts as hover-in
			// only under the controller scheme.
			if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
				OnHover(isSelected);
		}
	}
	
	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			Send();
		}
	}
	
	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
		{
			Send();
		}
	}
	
	/// <summary>
	/// Send out the notification message.
	/// </summary>

	void Send ()
	{
		if (string.IsNullOrEmpty(functionName))
			return;

		// With no target set, the message goes to this object, and the field keeps that value
		// afterwards.
		if (target == null) target = gameObject;
			
		if (includeChildren)
		{
			// GetComponentsInChildren includes the target itself, so the target and each
			// descendant receive num.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			
			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				
				if (Active_This) {
					t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else 
		{
			if (Active_This) {
				target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
