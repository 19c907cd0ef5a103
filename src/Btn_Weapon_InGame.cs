/*
 * Weapon slot button for the in-game bar. SetUI shows the locked or unlocked view from the saved
 * unlock flag and colors the count label green when any remain or red at zero. It also turns the
 * frame green when this slot is the current weapon. The NGUI event callbacks call Send when the
 * configured trigger matches, and Send passes num to functionName on the target, but only for an
 * unlocked slot. SetUI runs at Start and again on every later enable, so reopening the bar
 * refreshes it.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class Btn_Weapon_InGame : MonoBehaviour
{
	public enum Trigger
	{
		OnClick = 0,
		OnMouseOver = 1,
		OnMouseOut = 2,
		OnPress = 3,
		OnRelease = 4,
		OnDoubleClick = 5
	}

	public int num;

	public GameObject UI_ACTIVE;

	public GameObject UI_DEACTIVE;

	public UISprite S_Zombie;

	public UILabel L_Num;

	public UILabel L_Lv;

	public UISprite S_Flame;

	public UISprite Sprite_Bg;

	private bool ActiveFirst;

	private bool ActiveThis;

	public GameObject target;

	public string functionName;

	public Trigger trigger;

	public bool includeChildren;

	private bool mStarted;

	private void SetUI()
	{
		int weaponCount = GameScript_InGame.instance.WeaponNumber[num];
		if (!Singleton<DataManager>.Instance.gameData.weapon_unlock[num])
		{
			ActiveThis = false;
			UI_ACTIVE.SetActive(false);
			UI_DEACTIVE.SetActive(true);
			return;
		}
		ActiveThis = true;
		UI_ACTIVE.SetActive(true);
		UI_DEACTIVE.SetActive(false);
		L_Num.text = string.Empty + weaponCount;
		L_Lv.text = "LV." + Singleton<DataManager>.Instance.gameData.weapon_Lv[num];
		// Slot 0 shows no level text.
		if (num == 0)
		{
			L_Lv.text = string.Empty;
		}
		if (weaponCount > 0)
		{
			L_Num.color = Color.green;
		}
		else
		{
			L_Num.color = Color.red;
		}
		if (num == GameScript_InGame.instance.Weapon_State)
		{
			S_Flame.color = Color.green;
		}
		else
		{
			S_Flame.color = Color.white;
		}
	}

	private void Start()
	{
		mStarted = true;
		SetUI();
		ActiveFirst = true;
	}

	/// <summary>
	/// Unity calls OnEnable before Start on the first activation, so both flags are still false
	/// then and SetUI waits for Start.
	/// </summary>
	private void OnEnable()
	{
		if (mStarted)
		{
			OnHover(UICamera.IsHighlighted(gameObject));
		}
		if (ActiveFirst)
		{
			SetUI();
		}
	}

	private void OnHover(bool isOver)
	{
		if (enabled && (isOver && trigger == Trigger.OnMouseOver || !isOver && trigger == Trigger.OnMouseOut))
		{
			Send();
		}
	}

	private void OnPress(bool isPressed)
	{
		if (enabled && (isPressed && trigger == Trigger.OnPress || !isPressed && trigger == Trigger.OnRelease))
		{
			Send();
		}
	}

	private void OnSelect(bool isSelected)
	{
		// Deselection always forwards, while selection counts as hover only under the controller
		// scheme.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
		{
			OnHover(isSelected);
		}
	}

	private void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			Send();
		}
	}

	private void OnDoubleClick()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
		{
			Send();
		}
	}

	private void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}
		if (target == null)
		{
			// The fallback is stored, so later sends keep using this object.
			target = gameObject;
		}
		if (includeChildren)
		{
			// The array includes the target itself and skips inactive children.
			Transform[] componentsInChildren = target.GetComponentsInChildren<Transform>();
			int i = 0;
			for (int count = componentsInChildren.Length; i < count; i++)
			{
				Transform child = componentsInChildren[i];
				if (ActiveThis)
				{
					child.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else if (ActiveThis)
		{
			target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
