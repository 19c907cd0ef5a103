using UnityEngine;

// The left side stones: one box per research, shown once it is unlocked, and the chances of research 4 and 5.
public class Buff_SideBtn_Manager : MonoBehaviour
{
	public static Buff_SideBtn_Manager instance;

	public GameObject[] ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX;
	// Box of each research 0..8, as in EffectManager_Game.Make_Effect_Complete.
	public int[] Reserch_Box = { 6, 7, 8, 9, 1, 2, 3, 4, 5 };
	public int OneStepup_Per_Lv = 1;
	public int TwoMake_Per_Lv = 1;
	public int Persent_OneStepup;
	public int Persent_TwoMake;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Set_ONOFF_BTN();
	}

	public void Set_ONOFF_BTN()
	{
		for (int i = 0; i < Reserch_Box.Length; i++)
		{
			ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX[Reserch_Box[i]].SetActive(Singleton<DataManager>.Instance.gameData.reserch_unlock[i]);
		}
		Persent_OneStepup = Singleton<DataManager>.Instance.gameData.reserch_lv[4] * OneStepup_Per_Lv;
		Persent_TwoMake = Singleton<DataManager>.Instance.gameData.reserch_lv[5] * TwoMake_Per_Lv;
	}
}
