using UnityEngine;

// The hunting (stage) tab opens once, with the first creature made, and stays open.
public class Unlock_Manager : MonoBehaviour
{
	public static Unlock_Manager instance;

	public GameObject BTN_HUNTING;
	public GameObject BTN_HUNTING_LOCKED;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		SetUI();
	}

	void SetUI()
	{
		bool open_ = PlayerPrefs.GetInt("unlock_hunting") == 1;
		BTN_HUNTING.SetActive(open_);
		BTN_HUNTING_LOCKED.SetActive(!open_);
	}

	public void UNLOCK_HUNTING()
	{
		if (PlayerPrefs.GetInt("unlock_hunting") == 0)
		{
			PlayerPrefs.SetInt("unlock_hunting", 1);
			SetUI();
		}
	}
}
