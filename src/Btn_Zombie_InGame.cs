/*
 * Zombie slot button for the in-game bar. SetUI reads the zombie type assigned to slot num, where
 * type 0 marks an empty slot that shows the locked view and deactivates the whole button.
 * Otherwise it shows that zombie's sprite, its remaining count (green above zero, red at zero) and
 * its saved level. It also turns the frame green when num is the selected slot. Event callbacks
 * route through Send, which passes num to functionName on the target only for a filled slot.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class Btn_Zombie_InGame : MonoBehaviour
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
		int zombieIndex = GameScript_InGame.instance.ZombieIndex[num];
		int zombieCount = GameScript_InGame.instance.ZombieNumber[num];
		if (zombieIndex == 0)
		{
			ActiveThis = false;
			UI_ACTIVE.SetActive(false);
			UI_DEACTIVE.SetActive(true);
			// Once hidden, the button's OnEnable does not run again until something else
			// reactivates it.
			gameObject.SetActive(false);
			return;
		}
		ActiveThis = true;
		UI_ACTIVE.SetActive(true);
		UI_DEACTIVE.SetActive(false);
		// Sprite names follow the type index, so type 3 shows sprite z3.
		S_Zombie.spriteName = "z" + zombieIndex;
		L_Num.text = string.Empty + GameScript_InGame.instance.ZombieNumber[num];
		// Level is looked up by zombie type, not by slot position.
		L_Lv.text = "LV." + Singleton<DataManager>.Instance.gameData.zombie_lv[zombieIndex];
		if (GameScript_InGame.instance.ZombieNumber[num] > 0)
		{
			L_Num.color = Color.green;
		}
		else
		{
			L_Num.color = Color.red;
		}
		if (num == GameScript_InGame.instance.Btn_State)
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

	private void OnEnable()
	{
		// OnEnable runs before Start on first activation, so the flags keep SetUI from running
		// until Start has.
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
		// Selection acts as hover only under the controller scheme, while deselection always
		// forwards.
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
			target = gameObject;
		}
		if (includeChildren)
		{
			// This covers the target and its active children, and each receives num.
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
