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
	public float TIME_GETZOM = 600, TIME_GETGEM = 900, TIME_GETZVIRUS = 300, TIME_STEP = 10, TIME_MIN = 60;

	public int PRICE_LAB = 100, PRICE_LAB_ZVIRUS = 50, PRICE_LAB_ALIEN = 10, PRICE_RESERCH = 50;
	public int PRICE_BUILDING = 200, PRICE_BUILDING_BONE = 20, PRICE_BUILDING_GEM = 30;
	public int PRICE_PLUS = 10;
	public int ZVIRUS_BUILD_RATE = 5;
	public int NEED_LV_ZOMBIEBUILD = 5;

	void Awake()
	{
		instance = this;
	}

	GameData Data { get { return Singleton<DataManager>.Instance.gameData; } }

	float Lab(int n, int lv)
	{
		switch (n)
		{
			case 0: return HUMAN_BASE + lv * 2;
			case 1: return EGG_MAX_BASE + lv;
			case 2: return Mathf.Max(EGG_TIME_MIN, EGG_TIME - lv);
			case 3: return LOBBY_DAMAGE + lv;
			case 4: return RAID_TICKET + lv / 5;
			case 5: return DataTableManager.Instance.refZombie[0].ITEM_ZVIRUS_OUT + lv;
			default: return lv * MAKE_PERSENT_LV[n - 6];
		}
	}

	public float GetData_Lab_Data(int n) { return Lab(n, Data.lab_lv[n]); }
	public float GetData_Lab_Data_Next(int n) { return Lab(n, Data.lab_lv[n] + 1); }

	public int GetHumanNumb() { return (int)GetData_Lab_Data(0); }
	public int GetDataMaxEgg() { return (int)GetData_Lab_Data(1); }
	public float GetEggMakeTime() { return GetData_Lab_Data(2); }
	public int GetLobbyDamage() { return (int)GetData_Lab_Data(3); }
	public int Max_Raid_Ticekt() { return (int)GetData_Lab_Data(4); }
	public int GetEgg() { return (int)GetData_Lab_Data(5); }
	public int GetEggHp() { return DataTableManager.Instance.refZombie[0].ITEM_HP; }

	// lab n (7 to 12) opens when the lab before it reaches NEED_LV_ZOMBIEBUILD; lab 6 at once
	public int[] Need_Lv_ZombieBulid(int n)
	{
		return n <= 6 ? new int[] { n, 0 } : new int[] { n - 1, NEED_LV_ZOMBIEBUILD };
	}

	public int GetData_Building_Data(int n) { return Data.building_lv[n] * BUILDING_PERSENT_LV; }
	public int GetData_Building_Data_Next(int n) { return (Data.building_lv[n] + 1) * BUILDING_PERSENT_LV; }

	public int GetPrice_Upgrade_Lab(int n) { return (int)(PRICE_LAB * (n + 1) * Mathf.Pow(1.2f, Data.lab_lv[n])); }
	public int GetPrice_Upgrade_Lab_ZVirus(int n) { return (int)(PRICE_LAB_ZVIRUS * Mathf.Pow(1.2f, Data.lab_lv[n])); }
	public int GetPrice_Upgrade_Lab_Zomdevup(int n) { return PRICE_LAB_ALIEN * (n - 5) * (Data.lab_lv[n] + 1); }
	public int GetPrice_Upgrade_Reserch_3(int n) { return PRICE_RESERCH * (Data.reserch_lv[n] + 1); }
	public int GetPrice_Upgrade_Building(int n) { return (int)(PRICE_BUILDING * Mathf.Pow(1.15f, Data.building_lv[n])); }
	public int GetPrice_Upgrade_Building_bone(int n) { return PRICE_BUILDING_BONE * (Data.building_lv[n] + 1); }
	public int GetPrice_Upgrade_Building_gem(int n) { return PRICE_BUILDING_GEM * (Data.building_lv[n] + 1); }

	// research 6, 7, 8: seconds until the side stone gives a creature, gems, Z-virus
	public float Time_GetZom() { return Mathf.Max(TIME_MIN, TIME_GETZOM - Data.reserch_lv[6] * TIME_STEP); }
	public float Time_GetGem() { return Mathf.Max(TIME_MIN, TIME_GETGEM - Data.reserch_lv[7] * TIME_STEP); }
	public float Time_GetZvirus() { return Mathf.Max(TIME_MIN, TIME_GETZVIRUS - Data.reserch_lv[8] * TIME_STEP); }

	// each level adds a tenth of the table value
	public int GetZombieDamage(int z, int lv) { int d = DataTableManager.Instance.refZombie[z].ITEM_DAMAGE; return d + d * (lv - 1) / 10; }
	public int GetZombieHealth(int z, int lv) { int h = DataTableManager.Instance.refZombie[z].ITEM_HP; return h + h * (lv - 1) / 10; }
	public int GetReserchZombie_UpgradePrice(int z) { return DataTableManager.Instance.refZombie[z].ITEM_UPGRADE_PRICE * Data.zombie_lv[z]; }
	public int GetPrice_Zombie_Z_Virus_Build(int z) { return DataTableManager.Instance.refZombie[z].ITEM_ZVIRUS_OUT * ZVIRUS_BUILD_RATE; }
	public string View_Number_Movespeed(float speed) { return "" + Mathf.RoundToInt(speed * 100); }

	public int Have_ZombieNumber()
	{
		int n = 0;
		for (int i = 1; i < Data.Zombie.Length; i++) n += Data.Zombie[i];
		return n;
	}

	public int GetPrice_Plus(int z) { return PRICE_PLUS * (Data.zombie_plus[z] + 1); }
	public int GetData_Plus_Damage(int plus) { return plus * PLUS_PERSENT; }
	public int GetData_Plus_Hp(int plus) { return plus * PLUS_PERSENT; }
	public int Get_Plus_Ability_Number(int z) { return Data.zombie_plus[z] / PLUS_PER_PASSIVE; }

	// {buy, upgrade}
	public int[] GetPrice_Weapons(int n)
	{
		RefWeapons w = DataTableManager.Instance.refWeapons[n];
		return new int[] { w.W_B_PRICE, w.W_U_PRICE * Data.weapon_Lv[n] };
	}

	// {damage, bullets}: a tenth more damage and one more bullet a level
	public int[] GetData_Weapons(int n, int lv)
	{
		RefWeapons w = DataTableManager.Instance.refWeapons[n];
		return new int[] { w.W_DAMAGE + w.W_DAMAGE * (lv - 1) / 10, w.W_BULLET + lv - 1 };
	}

	public string GetName_Weapons(int n) { return DataTableManager.Instance.GetLanguageData(DataTableManager.Instance.refWeapons[n].W_NAME); }

	public string Get_String_Number_Gold(double v)
	{
		string[] unit = { "", "K", "M", "B" };
		int u = 0;
		while (v >= 1000 && u < 3) { v /= 1000; u++; }
		return u == 0 ? ((long)v).ToString() : (System.Math.Floor(v * 10) / 10).ToString("0.#", CultureInfo.InvariantCulture) + unit[u];
	}

	public string SecondToTime(int sec)
	{
		int h = sec / 3600, m = sec / 60 % 60, s = sec % 60;
		return h > 0 ? h + ":" + m.ToString("00") + ":" + s.ToString("00") : m.ToString("00") + ":" + s.ToString("00");
	}
}
