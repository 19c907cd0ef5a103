/// <summary>
/// Holds the player's progress: currencies and counters with their starting amounts, and fixed-size
/// arrays indexed by creature, lab, building, research and weapon number. Zombie counts how many of
/// each creature are owned, and the battle reads it from index 1 up. The constructor sets every
/// creature and weapon to level 1 and unlocks creatures 0 and 1 and weapon 0, so a new save starts
/// with those open. The arrays never grow, so any index past their length throws.
/// </summary>
public class GameData
{
	public string UserName = "PLAYER";
	public string playerName = "";
	public int money = 100;
	public int food = 0;
	public int gem = 10;
	public int alien = 0;
	public int bone = 0;
	public int cd = 0;
	public int virus_pupple = 0;
	public int virus_blue = 0;
	public int egg = 5;
	public int RaidTicket = 3;
	public float RaidTime = 600;
	public bool GET_VIP_ITEM = false;
	public int Infor_PlayTime = 0;
	public int Infor_ZombieDiscovery = 1;
	public int Infor_ZombieMake = 0;
	public int[] INAPP = new int[10];
	public float[] LastTime_Buff = new float[20];
	public float[] LastTime_Etc = new float[10];
	public int[] Maxstageclear = new int[3];
	public int[] Zombie = new int[100];
	public int[] zombie_lv = new int[100];
	public int[] zombie_plus = new int[100];
	public bool[] zombie_unlock = new bool[100];
	public bool[] zombie_mix_lock = new bool[100];
	public int[] lab_lv = new int[20];
	public int[] building_lv = new int[20];
	public int[] reserch_lv = new int[10];
	public bool[] reserch_unlock = new bool[10];
	public int[] weapon_Lv = new int[10];
	public bool[] weapon_unlock = new bool[10];

	public GameData()
	{
		zombie_unlock[0] = true;
		zombie_unlock[1] = true;
		for (int i = 0; i < zombie_lv.Length; i++) zombie_lv[i] = 1;
		for (int i = 0; i < weapon_Lv.Length; i++) weapon_Lv[i] = 1;
		weapon_unlock[0] = true;
	}
}
