/*
 * Turns saved levels into game numbers and prices. Lab maps a lab index and level to its effect,
 * and the getters apply it to the current level or to the next one for before-and-after display.
 * Other methods scale DataTableManager rows by level, or compute prices from the constants above
 * and the saved GameData. That data is fetched afresh through Data on every call. Two helpers
 * format counts as K/M/B text and seconds as clock text.
 */
using System.Globalization;
using UnityEngine;

public class DataBaseScript : MonoBehaviour
{
	public static DataBaseScript instance;

	public int MAX_ZOMBIE_BOOK = 30;
	public int LAB_UPGRADE_MAX_LV = 50;
	public int BUILDING_UPGRADE_MAX_LV = 50;
	public int WEAPON_UPGRADE_MAX_LV = 30;
	public float RAID_TIME = 600;

	public int HUMAN_BASE = 10;
	public int EGG_MAX_BASE = 5;
	public int EGG_TIME = 30;
	public int EGG_TIME_MIN = 5;
	public int LOBBY_DAMAGE = 1;
	public int RAID_TICKET = 3;
	// labs 6 to 12: make chance of tiers 2 to 8, percent per level
	public float[] MAKE_PERSENT_LV = { 1f, 0.5f, 0.3f, 0.2f, 0.1f, 0.05f, 0.02f };
	public int BUILDING_PERSENT_LV = 2;
	public int PLUS_PERSENT = 10;
	public int PLUS_PER_PASSIVE = 5;
	public float TIME_GETZOM = 600;
	public float TIME_GETGEM = 900;
	public float TIME_GETZVIRUS = 300;
	public float TIME_STEP = 10;
	public float TIME_MIN = 60;

	public int PRICE_LAB = 100;
	public int PRICE_LAB_ZVIRUS = 50;
	public int PRICE_LAB_ALIEN = 10;
	public int PRICE_RESERCH = 50;
	public int PRICE_BUILDING = 200;
	public int PRICE_BUILDING_BONE = 20;
	public int PRICE_BUILDING_GEM = 30;
	public int PRICE_PLUS = 10;
	public int ZVIRUS_BUILD_RATE = 5;
	public int NEED_LV_ZOMBIEBUILD = 5;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Fetched on each access, so after gameData is replaced every getter sees the new object.
	/// </summary>
	GameData Data
	{
		get
		{
			return Singleton<DataManager>.Instance.gameData;
		}
	}

	/// <summary>
	/// Lab 0 at level 3 gives 10 + 6 = 16. Lab 2 at level 30 gives max(5, 0) = 5 seconds. Lab 4 at
	/// level 7 gives 3 + 7/5 = 4, since the division is integer. Lab 8 at level 10 gives 10 × 0.3 =
	/// 3.
	/// </summary>
	float Lab(int lab_, int lv_)
	{
		switch (lab_)
		{
			case 0:
				return HUMAN_BASE + lv_ * 2;
			case 1:
				return EGG_MAX_BASE + lv_;
			case 2:
				return Mathf.Max(EGG_TIME_MIN, EGG_TIME - lv_);
			case 3:
				return LOBBY_DAMAGE + lv_;
			case 4:
				return RAID_TICKET + lv_ / 5;
			case 5:
				return DataTableManager.Instance.refZombie[0].ITEM_ZVIRUS_OUT + lv_;
			default:
				// Labs 6 to 12 use MAKE_PERSENT_LV[0..6]. Any index outside 0 to 12 throws
				// IndexOutOfRangeException.
				return lv_ * MAKE_PERSENT_LV[lab_ - 6];
		}
	}

	public float GetData_Lab_Data(int lab_)
	{
		return Lab(lab_, Data.lab_lv[lab_]);
	}

	public float GetData_Lab_Data_Next(int lab_)
	{
		return Lab(lab_, Data.lab_lv[lab_] + 1);
	}

	public int GetHumanNumb()
	{
		// The int getters truncate the float, while GetEggMakeTime keeps the fraction.
		return (int)GetData_Lab_Data(0);
	}

	public int GetDataMaxEgg()
	{
		return (int)GetData_Lab_Data(1);
	}

	public float GetEggMakeTime()
	{
		return GetData_Lab_Data(2);
	}

	public int GetLobbyDamage()
	{
		return (int)GetData_Lab_Data(3);
	}

	public int Max_Raid_Ticekt()
	{
		return (int)GetData_Lab_Data(4);
	}

	public int GetEgg()
	{
		return (int)GetData_Lab_Data(5);
	}

	public int GetEggHp()
	{
		return DataTableManager.Instance.refZombie[0].ITEM_HP;
	}

	// lab n (7 to 12) opens when the lab before it reaches NEED_LV_ZOMBIEBUILD; lab 6 at once
	public int[] Need_Lv_ZombieBulid(int lab_)
	{
		// Returns {lab to check, level needed}: lab 9 gives {8, 5}. A lab of 6 or less gives
		// {itself, 0}, which any level meets.
		if (lab_ <= 6)
		{
			return new int[] { lab_, 0 };
		}
		return new int[] { lab_ - 1, NEED_LV_ZOMBIEBUILD };
	}

	public int GetData_Building_Data(int building_)
	{
		return Data.building_lv[building_] * BUILDING_PERSENT_LV;
	}

	public int GetData_Building_Data_Next(int building_)
	{
		return (Data.building_lv[building_] + 1) * BUILDING_PERSENT_LV;
	}

	public int GetPrice_Upgrade_Lab(int lab_)
	{
		// Grows a fifth per level and scales with the lab index: lab 2 at level 3 costs 100 × 3 ×
		// 1.728 = 518.4, truncated to 518.
		return (int)(PRICE_LAB * (lab_ + 1) * Mathf.Pow(1.2f, Data.lab_lv[lab_]));
	}

	public int GetPrice_Upgrade_Lab_ZVirus(int lab_)
	{
		return (int)(PRICE_LAB_ZVIRUS * Mathf.Pow(1.2f, Data.lab_lv[lab_]));
	}

	public int GetPrice_Upgrade_Lab_Zomdevup(int lab_)
	{
		// Meant for labs 6 and up, where lab_ - 5 runs 1 to 7: lab 7 at level 2 costs 10 × 2 × 3 =
		// 60.
		return PRICE_LAB_ALIEN * (lab_ - 5) * (Data.lab_lv[lab_] + 1);
	}

	public int GetPrice_Upgrade_Reserch_3(int reserch_)
	{
		return PRICE_RESERCH * (Data.reserch_lv[reserch_] + 1);
	}

	public int GetPrice_Upgrade_Building(int building_)
	{
		// Level 2 costs 200 × 1.3225 = 264.5, truncated to 264.
		return (int)(PRICE_BUILDING * Mathf.Pow(1.15f, Data.building_lv[building_]));
	}

	public int GetPrice_Upgrade_Building_bone(int building_)
	{
		return PRICE_BUILDING_BONE * (Data.building_lv[building_] + 1);
	}

	public int GetPrice_Upgrade_Building_gem(int building_)
	{
		return PRICE_BUILDING_GEM * (Data.building_lv[building_] + 1);
	}

	// research 6, 7, 8: seconds until the side stone gives a creature, gems, Z-virus
	public float Time_GetZom()
	{
		// Each research level takes TIME_STEP seconds off, down to TIME_MIN: level 20 gives
		// max(60, 600 - 200) = 400 seconds.
		return Mathf.Max(TIME_MIN, TIME_GETZOM - Data.reserch_lv[6] * TIME_STEP);
	}

	public float Time_GetGem()
	{
		return Mathf.Max(TIME_MIN, TIME_GETGEM - Data.reserch_lv[7] * TIME_STEP);
	}

	public float Time_GetZvirus()
	{
		return Mathf.Max(TIME_MIN, TIME_GETZVIRUS - Data.reserch_lv[8] * TIME_STEP);
	}

	// each level adds a tenth of the table value
	public int GetZombieDamage(int zomnumb_, int lv_)
	{
		int damage_ = DataTableManager.Instance.refZombie[zomnumb_].ITEM_DAMAGE;
		// Integer math: 25 at level 4 gives 25 + 75/10 = 32, the fraction dropped. Level 1 gives
		// the table value.
		return damage_ + damage_ * (lv_ - 1) / 10;
	}

	public int GetZombieHealth(int zomnumb_, int lv_)
	{
		int hp_ = DataTableManager.Instance.refZombie[zomnumb_].ITEM_HP;
		return hp_ + hp_ * (lv_ - 1) / 10;
	}

	public int GetReserchZombie_UpgradePrice(int zomnumb_)
	{
		// Scales with the current level, so a tier at level 0 costs nothing.
		return DataTableManager.Instance.refZombie[zomnumb_].ITEM_UPGRADE_PRICE * Data.zombie_lv[zomnumb_];
	}

	public int GetPrice_Zombie_Z_Virus_Build(int zomnumb_)
	{
		return DataTableManager.Instance.refZombie[zomnumb_].ITEM_ZVIRUS_OUT * ZVIRUS_BUILD_RATE;
	}

	public string View_Number_Movespeed(float speed_)
	{
		return "" + Mathf.RoundToInt(speed_ * 100);
	}

	/// <summary>
	/// Index 0 is not counted.
	/// </summary>
	public int Have_ZombieNumber()
	{
		int count_ = 0;
		for (int i = 1; i < Data.Zombie.Length; i++)
		{
			count_ += Data.Zombie[i];
		}
		return count_;
	}

	public int GetPrice_Plus(int zomnumb_)
	{
		return PRICE_PLUS * (Data.zombie_plus[zomnumb_] + 1);
	}

	public int GetData_Plus_Damage(int plus_)
	{
		return plus_ * PLUS_PERSENT;
	}

	public int GetData_Plus_Hp(int plus_)
	{
		return plus_ * PLUS_PERSENT;
	}

	public int Get_Plus_Ability_Number(int zomnumb_)
	{
		// One ability per PLUS_PER_PASSIVE plus levels: 12 gives 2.
		return Data.zombie_plus[zomnumb_] / PLUS_PER_PASSIVE;
	}

	// {buy, upgrade}
	public int[] GetPrice_Weapons(int weapon_)
	{
		RefWeapons row_ = DataTableManager.Instance.refWeapons[weapon_];
		return new int[] { row_.W_B_PRICE, row_.W_U_PRICE * Data.weapon_Lv[weapon_] };
	}

	// {damage, bullets}: a tenth more damage and one more bullet a level
	public int[] GetData_Weapons(int weapon_, int lv_)
	{
		RefWeapons row_ = DataTableManager.Instance.refWeapons[weapon_];
		// Level 1 gives the table's damage and bullets unchanged.
		return new int[] { row_.W_DAMAGE + row_.W_DAMAGE * (lv_ - 1) / 10, row_.W_BULLET + lv_ - 1 };
	}

	public string GetName_Weapons(int weapon_)
	{
		return DataTableManager.Instance.GetLanguageData(DataTableManager.Instance.refWeapons[weapon_].W_NAME);
	}

	/// <summary>
	/// Divides by 1000 at most three times and keeps one decimal, rounded down. 1,250,000 gives
	/// 1.2M, 1000 gives 1K, 999 gives 999, and 2.5e12 stops at 2500B.
	/// </summary>
	public string Get_String_Number_Gold(double value_)
	{
		string[] unit_ = { "", "K", "M", "B" };
		int unitIndex_ = 0;
		while (value_ >= 1000 && unitIndex_ < 3)
		{
			value_ /= 1000;
			unitIndex_++;
		}
		if (unitIndex_ == 0)
		{
			return ((long)value_).ToString();
		}
		return (System.Math.Floor(value_ * 10) / 10).ToString("0.#", CultureInfo.InvariantCulture) + unit_[unitIndex_];
	}

	/// <summary>
	/// Hours appear only when non-zero: 3725 gives 1:02:05 and 125 gives 02:05.
	/// </summary>
	public string SecondToTime(int sec_)
	{
		int hours_ = sec_ / 3600;
		int minutes_ = sec_ / 60 % 60;
		int seconds_ = sec_ % 60;
		if (hours_ > 0)
		{
			return hours_ + ":" + minutes_.ToString("00") + ":" + seconds_.ToString("00");
		}
		return minutes_.ToString("00") + ":" + seconds_.ToString("00");
	}
}
