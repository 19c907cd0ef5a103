using UnityEngine;

// Numbered button in BTN_STAGE's pattern: a card gives it its number with SetNum; a click sends functionName with the number to target.
public class BTN_NUM : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public int num;

	void SetNum(int num_)
	{
		num = num_;
	}

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
	}
}
