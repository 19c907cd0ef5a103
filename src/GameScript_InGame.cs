using UnityEngine;

public class GameScript_InGame : MonoBehaviour
{
	public static GameScript_InGame instance;

	// slot i holds creature tier ZombieIndex[i] (0 = empty) and ZombieNumber[i] of them
	public int[] ZombieIndex = new int[10];
	public int[] ZombieNumber = new int[10];
	public int[] WeaponNumber;
	public int[] WeaponDamage;
	public int Btn_State;
	public int Weapon_State;
	public int Field_Zombie;

	public int Added_Damage;
	public int Added_Hp;
	public int Added_Movespeed;
	public int Added_At_Speed;
	public int Critical_Persent;
	public int Critical_Damage;
	public int CRITICAL_DAMAGE_BASE = 50;

	void Awake()
	{
		instance = this;

		GameData data = Singleton<DataManager>.Instance.gameData;
		int slot = 0;
		for (int z = 1; z < data.Zombie.Length && slot < ZombieIndex.Length; z++)
		{
			if (data.Zombie[z] > 0)
			{
				ZombieIndex[slot] = z;
				ZombieNumber[slot] = data.Zombie[z];
				slot++;
			}
		}

		int weapons = DataTableManager.Instance.refWeapons.Count;
		WeaponNumber = new int[weapons];
		WeaponDamage = new int[weapons];
		for (int i = 0; i < weapons; i++)
		{
			int[] w = DataBaseScript.instance.GetData_Weapons(i, data.weapon_Lv[i]);
			WeaponDamage[i] = w[0];
			WeaponNumber[i] = w[1];
		}

		// buildings 0 to 5: damage, HP, move speed, attack speed, critical chance, critical damage (percent)
		DataBaseScript db = DataBaseScript.instance;
		Added_Damage = db.GetData_Building_Data(0);
		Added_Hp = db.GetData_Building_Data(1);
		Added_Movespeed = db.GetData_Building_Data(2);
		Added_At_Speed = db.GetData_Building_Data(3);
		Critical_Persent = db.GetData_Building_Data(4);
		Critical_Damage = CRITICAL_DAMAGE_BASE + db.GetData_Building_Data(5);
	}

	public void BuildZombie()
	{
		ZombieNumber[Btn_State]--;
		Field_Zombie++;
	}

	public void DeathZombie()
	{
		Field_Zombie--;
	}
}
