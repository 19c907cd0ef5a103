using UnityEngine;

// The left side stones: one box per research, shown once it is unlocked (research 6 to 8: while their stone is full), and the chances of research 4 and 5.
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
	// Gems of stone 1 and Z-virus of stone 2, as the super-virus tap gives.
	public int Stone_Reward = 10;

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
			bool show_ = Singleton<DataManager>.Instance.gameData.reserch_unlock[i];
			if (i >= 6)
			{
				show_ = DataStreamManager.instance.LB_On[i - 6];
			}
			ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX[Reserch_Box[i]].SetActive(show_);
		}
		Persent_OneStepup = Singleton<DataManager>.Instance.gameData.reserch_lv[4] * OneStepup_Per_Lv;
		Persent_TwoMake = Singleton<DataManager>.Instance.gameData.reserch_lv[5] * TwoMake_Per_Lv;
	}

	// Stone 0..2 of research 6..8: a full one gives a creature, gems or Z-virus and fills again from 0.
	public void Collect_Stone(int stone_)
	{
		if (DataStreamManager.instance.LB_On[stone_] == false)
		{
			return;
		}
		if (stone_ == 0)
		{
			int before_ = Game_Script_GZ.instance.NowHaveZombie[1];
			Game_Script_GZ.instance.MakeZombie_NoCost();
			if (Game_Script_GZ.instance.NowHaveZombie[1] == before_)
			{
				return;
			}
		}
		else if (stone_ == 1)
		{
			Game_Script_GZ.instance.MakeGem(Stone_Reward);
		}
		else
		{
			Game_Script_GZ.instance.MakeZvirus(Stone_Reward);
		}
		DataStreamManager.instance.Time_LB[stone_] = 0;
		DataStreamManager.instance.LB_On[stone_] = false;
		Game_Script_GZ.instance.SaveAllData_InDataManager_Unlimit();
		Set_ONOFF_BTN();
	}
}
