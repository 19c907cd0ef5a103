using System.Collections;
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

	public Weapon_Vehicle[] Vehicles;
	public GameObject[] Buttons;
	public bool WeaponMode;
	bool dirty;

	// seconds from the battle's end to the lobby
	public float Wait_End_Time = 2f;
	bool Game_End;

	void Awake()
	{
		instance = this;

		GameData data = Singleton<DataManager>.Instance.gameData;
		int slot = 0;
		for (int zombie = 1; zombie < data.Zombie.Length && slot < ZombieIndex.Length; zombie++)
		{
			if (data.Zombie[zombie] > 0)
			{
				ZombieIndex[slot] = zombie;
				ZombieNumber[slot] = data.Zombie[zombie];
				slot++;
			}
		}

		int weapons = DataTableManager.Instance.refWeapons.Count;
		WeaponNumber = new int[weapons];
		WeaponDamage = new int[weapons];
		for (int weapon = 0; weapon < weapons; weapon++)
		{
			int[] weaponData = DataBaseScript.instance.GetData_Weapons(weapon, data.weapon_Lv[weapon]);
			WeaponDamage[weapon] = weaponData[0];
			WeaponNumber[weapon] = weaponData[1];
		}

		// buildings 0 to 5: damage, HP, move speed, attack speed, critical chance, critical damage (percent)
		DataBaseScript dataBase = DataBaseScript.instance;
		Added_Damage = dataBase.GetData_Building_Data(0);
		Added_Hp = dataBase.GetData_Building_Data(1);
		Added_Movespeed = dataBase.GetData_Building_Data(2);
		Added_At_Speed = dataBase.GetData_Building_Data(3);
		Critical_Persent = dataBase.GetData_Building_Data(4);
		Critical_Damage = CRITICAL_DAMAGE_BASE + dataBase.GetData_Building_Data(5);

		// the battle's own music (InGameBgm) plays; the kept lobby music stays muted
		BGM_MANAGER.instance.Set_Bgm(1, 0);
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

	// the battle buttons send these with their number
	void Select_Zombie(int slot_)
	{
		Btn_State = slot_;
		WeaponMode = false;
		Refresh();
	}

	void Select_Weapon(int weapon_)
	{
		Weapon_State = weapon_;
		WeaponMode = true;
		Refresh();
	}

	void Refresh()
	{
		foreach (GameObject button in Buttons)
		{
			if (button.activeSelf)
			{
				button.SendMessage("SetUI");
			}
		}
	}

	// a tap hits the shuttle, fires the selected weapon there, or puts a creature of the selected slot there
	void Update()
	{
		if (dirty)
		{
			dirty = false;
			Refresh();
		}
		if (!Game_End)
		{
			Check_End();
		}
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		Vector3 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		tapPoint.z = 0f;
		RaycastHit2D hit = Physics2D.Raycast(tapPoint, Vector2.zero);
		if (hit && hit.collider.GetComponent<Shuttle_InGame>() != null)
		{
			hit.collider.gameObject.SendMessage("HitItem");
			return;
		}
		if (WeaponMode)
		{
			if (WeaponNumber[Weapon_State] <= 0)
			{
				return;
			}
			WeaponNumber[Weapon_State]--;
			Vehicles[Weapon_State].Attack(tapPoint);
		}
		else
		{
			if (ZombieIndex[Btn_State] == 0 || ZombieNumber[Btn_State] <= 0)
			{
				return;
			}
			Spawn(tapPoint);
		}
		dirty = true;
	}

	// one creature of the selected slot onto the field, with its table stats at its research level
	void Spawn(Vector3 at)
	{
		int zombie = ZombieIndex[Btn_State];
		GameObject unit = (GameObject)Object.Instantiate(InGameZombieManager.instance.OB_Zombie[zombie], at, Quaternion.identity);
		Object.Instantiate(InGameZombieManager.instance.SFX_BUILD, at, Quaternion.identity);
		Object.Instantiate(InGameZombieManager.instance.SFX_DUST, at, Quaternion.identity);
		int level = Singleton<DataManager>.Instance.gameData.zombie_lv[zombie];
		RefZombie row = DataTableManager.Instance.refZombie[zombie];
		Zombie_InGame zombieInGame = unit.GetComponent<Zombie_InGame>();
		zombieInGame.Set_Z_Index(zombie);
		zombieInGame.Set_Z_Data(new float[] { DataBaseScript.instance.GetZombieDamage(zombie, level), row.ITEM_ATSPEED, DataBaseScript.instance.GetZombieHealth(zombie, level), row.ITEM_MOVESPEED });
	}

	// Win: no GORE and no HUMAN left. Loss: no unit on the field and nothing left in the slots.
	void Check_End()
	{
		if (GameObject.FindGameObjectWithTag("GORE") == null && GameObject.FindGameObjectWithTag("HUMAN") == null)
		{
			Game_End = true;
			// practice ("test_mode" 1) pays and records nothing
			if (PlayerPrefs.GetInt("test_mode") != 1)
			{
				Stage_Clear();
			}
			StartCoroutine("Back_To_Lobby");
			return;
		}
		if (Field_Zombie > 0)
		{
			return;
		}
		foreach (int zombieNumber in ZombieNumber)
		{
			if (zombieNumber > 0)
			{
				return;
			}
		}
		Game_End = true;
		StartCoroutine("Back_To_Lobby");
	}

	// the stage row pays its gold and bone; the clear is recorded and saved at once
	void Stage_Clear()
	{
		RefStage stage = InGameStageManager.instance.Stage;
		GameData gameData = Singleton<DataManager>.Instance.gameData;
		int gameMode = PlayerPrefs.GetInt("GameMode");
		int gameStage = PlayerPrefs.GetInt("GameStage");
		PlayerPrefs.SetInt("GetGold", stage.STAGE_GETGOLD);
		PlayerPrefs.SetInt("GetBone", stage.STAGE_GETBONE);
		gameData.money += stage.STAGE_GETGOLD;
		gameData.bone += stage.STAGE_GETBONE;
		if (gameData.Maxstageclear[gameMode] < gameStage)
		{
			gameData.Maxstageclear[gameMode] = gameStage;
		}
		Singleton<DataManager>.Instance.SaveData_Not_Limited();
	}

	IEnumerator Back_To_Lobby()
	{
		yield return new WaitForSeconds(Wait_End_Time);
		Application.LoadLevel("GamePlay");
	}
}
