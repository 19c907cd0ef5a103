/*
 * Runs the lobby scene as a single MonoBehaviour. It holds the player's resource balances and
 * per-tier zombie counts, copies them to and from DataManager.Instance.gameData, and redraws the
 * NGUI labels and panels. Awake loads the saved data and respawns the saved zombies. Start then
 * picks the first screen. Each frame, Update refreshes the labels and, in normal play, turns mouse
 * presses on 2D colliders into messages. Purchases, upgrades, zombie creation, mixing and buffs
 * all check a balance, deduct it, change gameData, save and then call SetUI. Game modes start by
 * writing PlayerPrefs keys and loading the loading scene.
 */
using System;
using UnityEngine;
using Kono_Rank;
using System.Collections;
using System.Collections.Generic;

public class Game_Script_GZ : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so from their own Start onward other scripts can reach this controller
	/// through Game_Script_GZ.instance. A second copy in the scene would replace it with whichever
	/// object woke last.
	/// </summary>
	public static Game_Script_GZ instance;
	/// <summary>
	/// When true, playgame_boss and playgame_alien still load the raid scene with no RAIDTICKET
	/// left. That path skips the ticket spend and the Have_ZombieNumber check.
	/// </summary>
	public bool TestMode;
	[HideInInspector]public int GameState;
	/// <summary>
	/// Index of the open bottom tab. SetUI uses it both for the highlighted entry of Sprite_Btn_Bot
	/// and for the shown panel of UI_INVEN_ALL, so it must be a valid index into both arrays;
	/// selectbot_zombieupinfor sets it to 11.
	/// </summary>
	[HideInInspector]public int InvenState;

	/// <summary>
	/// Top-level screen state read by SetUI: 0 shows UI_OPEN, 1 shows UI_CLOSE and lets CheckRay
	/// handle taps, 2 shows UI_EXIT and hides UI_ALWAYS, 3 shows UI_SAVE, 4 shows UI_LOAD and 10
	/// shows UI_REVIEW. Any other value leaves the panels as they were.
	/// </summary>
	[HideInInspector]public  int GameState_ALL;
	public int EGG_NUMB; // 알갯수
	/// <summary>
	/// The balances below are filled by LoadAllData_InDataManager and written back by
	/// SaveAllData_InDataManager. Between saves these fields hold the live values that every
	/// purchase checks and deducts.
	/// </summary>
	[HideInInspector]public  int Money;
	/// <summary>
	/// Pays for zombie creation in MakeZombie_Btn_DEFAULT, MakeZombie_Btn_1 and
	/// MakeZombie_NoCost_Z_Virus, and for Lab_Upgrade_With_ZVirus. Its amount also chooses the
	/// ZVIRUSBOX sprite.
	/// </summary>
	[HideInInspector]public int Food;
	/// <summary>
	/// Spent by Reserch3_Upgrade, Building_Upgrade_3, SetBuff3 (100) and SetBuff4 (200).
	/// </summary>
	[HideInInspector]public int Gem;
	/// <summary>
	/// Spent by Lab_Upgrade_Zomdevup, Buy_Weapons_a and Upgrade_Weapons_a.
	/// </summary>
	[HideInInspector]public int Alien;
	/// <summary>
	/// Spent by Building_Upgrade_2.
	/// </summary>
	[HideInInspector]public int Bone;
	/// <summary>
	/// Spent by Buy_Weapons_c and Upgrade_Weapons_c.
	/// </summary>
	[HideInInspector]public int Cd;
	/// <summary>
	/// Spent by Plus_Upgrade on the zombie in SelectedZombieNumber.
	/// </summary>
	[HideInInspector]public int Virus_Pupple;
	[HideInInspector]public int Virus_Blue;
	/// <summary>
	/// A non-practice start in playgame_boss or playgame_alien spends one. GetAdsReward_key refills
	/// it to Max_Raid_Ticekt, and its labels turn red at zero.
	/// </summary>
	[HideInInspector]public int RAIDTICKET;
	/// <summary>
	/// Only read in this class. It is compared with HumanNum_Max to find free slots: creation needs
	/// HumanNum_Max - HumanNum to cover the slot cost. The label turns red once HumanNum reaches
	/// the maximum.
	/// </summary>
	[HideInInspector]public int HumanNum;
	/// <summary>
	/// Taken from DataBaseScript.GetHumanNumb at load and again in GETLABDATA, so lab and building
	/// upgrades raise it straight away.
	/// </summary>
	[HideInInspector]public int HumanNum_Max;

	/// <summary>
	/// Hatching in MakeZombie_Btn_Egg is refused once EGG_NUMB reaches this value of 50.
	/// </summary>
	private int MAX_EGG = 50;
	/// <summary>
	/// Owned zombie count per tier index. LoadAllData_InDataManager replaces this 100-slot array
	/// with the array held in gameData.Zombie. After Awake, both names refer to one array, so an
	/// increment here changes gameData before any save.
	/// </summary>
	public int[] NowHaveZombie = new int[100];

	public GameObject UI_BLACK_FADE;
	public UILabel Label_Money;
	public UILabel Label_Food;
	public UILabel Label_Gem;
	public UILabel Label_Bone;
	public UILabel Label_Alien;
	public UILabel Label_Cd;
	public UILabel Label_HumanNum;
	public UILabel Label_Alien_lab;
	public UILabel Label_Cd_lab;
	public UILabel Label_Food_computer;
	public UILabel Label_ZombieHave;
	public UILabel Label_ZombieBook;
	public UILabel Label_NormalZombie;
	public UILabel Label_InvenNormalZombie;
	public GameObject EF_GLOW_BUILD_EGG;
	public GameObject EF_GLOW_BUILD_ZOMBIE;

	public UILabel Label_Key_1;
	public UILabel Label_Key_2;
	public UILabel Label_Potion_Pupple;
	public UILabel Label_Potion_Blue;

	public UISprite[] Sprite_Btn_Bot;
	public GameObject[] UI_INVEN_ALL;

	public GameObject UI_ALWAYS;
	public GameObject UI_OPEN;
	public GameObject UI_CLOSE;
	public GameObject UI_EXIT;
	public GameObject UI_LOADING;
	public GameObject UI_SAVE;
	public GameObject UI_LOAD;
	public GameObject UI_REVIEW;
	public GameObject UI_LABEL_NOTMONSTER;

	public UISprite Sprite_Bar_NormalZombie;
	public UISprite Sprite_Bar_NormalZombie_ininven;
	public UISprite Sprite_Bar_NormalZombie_Hide;

	public GameObject[] UI_LEFT_ONOFF;
	/// <summary>
	/// Either 0 or 1, restored from the PlayerPrefs key "lobbysidetap" in Start. A value of 0 shows
	/// UI_LEFT_ONOFF[0] and a value of 1 shows UI_LEFT_ONOFF[1].
	/// </summary>
	private int State_Left_Buff_Btn = 0;

	public GameObject[] UI_BOT_ONOFF;
	/// <summary>
	/// Same scheme as State_Left_Buff_Btn, stored under "lobbybottap" and applied to UI_BOT_ONOFF.
	/// </summary>
	private int State_Bot_FastBuild_Btn = 0;


	// 인벤
	public UISprite[] SPR_T_S_1;
	public GameObject[] UI_T_S_1;
	/// <summary>
	/// Selected sub-tab of tab group 1. Each State_N indexes both SPR_T_S_N, which gets the green
	/// highlight, and UI_T_S_N, the panel shown. State_1 starts at 1 and the others at 0, and Start
	/// resets States 1 to 9 in the same way.
	/// </summary>
	[HideInInspector]public  int State_1 = 1;



	public UISprite[] SPR_T_S_2;
	public GameObject[] UI_T_S_2;
	private int State_2 = 0;

	public UISprite[] SPR_T_S_3;
	public GameObject[] UI_T_S_3;
	private int State_3 = 0;

	public UISprite[] SPR_T_S_4;
	public GameObject[] UI_T_S_4;
	private int State_4 = 0;

	public UISprite[] SPR_T_S_5;
	public GameObject[] UI_T_S_5;
	private int State_5 = 0;

	public UISprite[] SPR_T_S_6;
	public GameObject[] UI_T_S_6;
	private int State_6 = 0;

	public UISprite[] SPR_T_S_7;
	public GameObject[] UI_T_S_7;
	private int State_7 = 0;

	public UISprite[] SPR_T_S_8;
	public GameObject[] UI_T_S_8;
	private int State_8 = 0;

	public UISprite[] SPR_T_S_9;
	public GameObject[] UI_T_S_9;
	private int State_9 = 0;

	public UISprite[] SPR_T_S_12;
	public GameObject[] UI_T_S_12;
	private int State_12 = 0;

	/// <summary>
	/// Set by selectbot_zombieupinfor before the info tab opens. Plus_Upgrade reads it to pick the
	/// tier to upgrade, so it must be set before that button is pressed.
	/// </summary>
	public int SelectedZombieNumber;


	/// <summary>
	/// Parent of every spawned zombie, gem and virus object. DestoryAll, DeletZombies,
	/// DeletZombies_All and MixZom_ reach these objects through BroadcastMessage on this object,
	/// which only walks it and its children.
	/// </summary>
	public GameObject OB_2D_ALL;

	/// <summary>
	/// In SetBTN_ACTIVE, entry i+1 of this array and of BTN_ZOMBIE_RESERCH follows
	/// zombie_unlock[i]. Entry 0 is never toggled there.
	/// </summary>
	public GameObject[] BTN_ZOMBIE_BUILD;
	public GameObject[] BTN_ZOMBIE_RESERCH;

	Ray ray;
	RaycastHit2D hit;

	/// <summary>
	/// Sent with "HitZombie" on each zombie tap. It is refreshed from GetLobbyDamage at load and in
	/// GETLABDATA.
	/// </summary>
	public int Damage_Gun;

	/// <summary>
	/// Carries the count for the DELETEZOM broadcast. BroadcastMessage passes a single argument,
	/// and that argument already holds the tier index, so receivers read the count from this field.
	/// </summary>
	[HideInInspector]	public  int DeleteZombieNumb = 0;

	public UISprite[] Sprite_Buff;
	public UILabel[] Label_Buff;
	public UILabel[] Label_Buff_Btn;
	public GameObject[] Btn_BuffOn;
	public GameObject[] Btn_BuffOff;
	public GameObject[] BUFF_RED;


	public Animator RoomAni;

	public SpriteRenderer Sprite_ZVIRUSBOX;
	public Sprite[] Sprite_ZVIRUS_BOX_IMG;

	/// <summary>
	/// True while WaitMixZombie runs. The button creation methods and the mix double-tap return
	/// early while it is set. MakeZombie does not check it, so the coroutine can still spawn.
	/// </summary>
	[HideInInspector]public  bool Mixing = false;

	int Persent_ZombieBook;

	/// <summary>
	/// Rectangle for random spawn positions while the PlayerPrefs key "touch_mix" is 0. When it is
	/// set, the LOCKED pair is used for tier 0 and for every egg, and the LOCKED_ZOMBIE pair for
	/// other tiers.
	/// </summary>
	public Vector2 MAX_POS_MAKE;
	public Vector2 MIN_POS_MAKE;

	public Vector2 MAX_POS_MAKE_LOCKED;
	public Vector2 MIN_POS_MAKE_LOCKED;

	public Vector2 MAX_POS_MAKE_LOCKED_ZOMBIE;
	public Vector2 MIN_POS_MAKE_LOCKED_ZOMBIE;


	// 무기
	public GameObject[] OB_WEAPONS_ON;
	public GameObject[] OB_WEAPONS_OFF;

	// practice-Mode
	public UISprite Sprite_PMODE_MUTANT;
	public UISprite Sprite_PMODE_ALIEN;

	/// <summary>
	/// Practice flags. When set, playgame_boss and playgame_alien load without a ticket and with
	/// "test_mode" set to 1. Awake clears both, so they do not carry over from one scene load to
	/// the next.
	/// </summary>
	public bool Bool_PMODE_MUTANT;
	public bool Bool_PMODE_ALIEN;

	/// <summary>
	/// Flips the flag and redraws both practice sprites. Nothing is saved.
	/// </summary>
	private void topractice_mutant(){
		if(Bool_PMODE_MUTANT){
			Bool_PMODE_MUTANT = false;
		}else{
			Bool_PMODE_MUTANT = true;
		}
		SetUI_Practice ();
	}

	private void topractice_alien(){
		if(Bool_PMODE_ALIEN){
			Bool_PMODE_ALIEN = false;
		}else{
			Bool_PMODE_ALIEN = true;
		}
		SetUI_Practice ();
	}

	/// <summary>
	/// Each sprite shows "Btn_On" or "Btn_Off" from its flag. Both names must exist in the sprite's
	/// atlas.
	/// </summary>
	private void SetUI_Practice(){
		if(Bool_PMODE_MUTANT){
			Sprite_PMODE_MUTANT.spriteName = "Btn_On";
		}else{
			Sprite_PMODE_MUTANT.spriteName = "Btn_Off";
		}

		if(Bool_PMODE_ALIEN){
			Sprite_PMODE_ALIEN.spriteName = "Btn_On";
		}else{
			Sprite_PMODE_ALIEN.spriteName = "Btn_Off";
		}
	}


	/// <summary>
	/// Awake runs before any Start, so the data is loaded and saved zombies are respawned before
	/// Start builds the UI and before other scripts read instance.
	/// </summary>
	void Awake()
	{
		instance = this;

		Bool_PMODE_MUTANT = false;
		Bool_PMODE_ALIEN = false;
		SetUI_Practice ();
		DataGetFirst();

		Mixing = false;

		// Keeps the display from dimming while the lobby is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		BGM_MANAGER.instance.Set_Bgm (0,0);

		UI_BLACK_FADE.SetActive (true);
	}


	/// <summary>
	/// Shown only while buff slot 3 is on; see Check_Buff_Box.
	/// </summary>
	public GameObject Virus_Box;

	/// <summary>
	/// Tier chances used by MakeZombie_Btn_DEFAULT, in hundredths of a percent. Each is the
	/// GetData_Lab_Data value times 100, truncated: 2.57 becomes 257, which is then compared with a
	/// roll from 0 to 10000.
	/// </summary>
	public int PERSENT_MAKE_ZOMBIE_2;
	public int PERSENT_MAKE_ZOMBIE_3;
	public int PERSENT_MAKE_ZOMBIE_4;
	public int PERSENT_MAKE_ZOMBIE_5;
	public int PERSENT_MAKE_ZOMBIE_6;
	public int PERSENT_MAKE_ZOMBIE_7;
	public int PERSENT_MAKE_ZOMBIE_8;

	/// <summary>
	/// True while Clicking_Time is above zero. This opens the double-tap window that CheckRay needs
	/// before sending HitZombie_Mix.
	/// </summary>
	public bool Clicking;
	public float Clicking_Time;

	/// <summary>
	/// Called at the end of SetBtn_Buff, so the box follows buff slot 3 whenever the buff buttons
	/// are redrawn.
	/// </summary>
	public void Check_Buff_Box(){

		if (DataStreamManager.instance.BuffBool [3]) {
			Virus_Box.SetActive (true);

		} else {
			Virus_Box.SetActive (false);

		}
	}



	/// <summary>
	/// Copies every live balance and the DataStreamManager timers and egg count into gameData, then
	/// calls DataManager.SaveData. It also redraws the ZVIRUSBOX sprite, so the sprite tracks Food
	/// after each spend. Each purchase and each MakeZombie calls it.
	/// </summary>
	public void SaveAllData_InDataManager ()
	{
		DataManager.Instance.gameData.money = Money;
		DataManager.Instance.gameData.food = Food;
		DataManager.Instance.gameData.gem = Gem;
		DataManager.Instance.gameData.alien = Alien;

		// This assigns the array reference, not a copy, so gameData.Zombie and NowHaveZombie stay
		// a single array.
		DataManager.Instance.gameData.Zombie = NowHaveZombie;

		DataManager.Instance.gameData.bone = Bone;
		DataManager.Instance.gameData.cd = Cd;
		DataManager.Instance.gameData.virus_pupple = Virus_Pupple;
		DataManager.Instance.gameData.virus_blue = Virus_Blue;
		DataManager.Instance.gameData.RaidTicket = RAIDTICKET;

		DataManager.Instance.gameData.RaidTime = DataStreamManager.instance.Time_raid_T;

		DataManager.Instance.gameData.egg = DataStreamManager.instance.NowEgg;
		DataManager.Instance.gameData.LastTime_Buff = DataStreamManager.instance.TimeBuff;
		DataManager.Instance.gameData.LastTime_Etc = DataStreamManager.instance.Time_LB;

		// Whole seconds of play time are added to the saved total and taken off, so the same
		// seconds are never counted twice and the fraction is kept for the next save.
		DataManager.Instance.gameData.Infor_PlayTime += (int)DataStreamManager.instance.Added_Playtime;
		// With Added_Playtime at 12.7, 12 goes into Infor_PlayTime and 0.7 remains.
		DataStreamManager.instance.Added_Playtime -= (int)DataStreamManager.instance.Added_Playtime;

		DataManager.Instance.SaveData ();

		SetSprite_Check_ZVIRUSBOX ();
	}

	/// <summary>
	/// Same copy as SaveAllData_InDataManager, but it ends with SaveData_Not_Limited.
	/// GetGem_InGame_Unlimit is its only caller here. A field added to one save method must be
	/// added to the other as well.
	/// </summary>
	public void SaveAllData_InDataManager_Unlimit ()
	{
		DataManager.Instance.gameData.money = Money;
		DataManager.Instance.gameData.food = Food;
		DataManager.Instance.gameData.gem = Gem;
		DataManager.Instance.gameData.alien = Alien;

		DataManager.Instance.gameData.Zombie = NowHaveZombie;

		DataManager.Instance.gameData.bone = Bone;
		DataManager.Instance.gameData.cd = Cd;
		DataManager.Instance.gameData.virus_pupple = Virus_Pupple;
		DataManager.Instance.gameData.virus_blue = Virus_Blue;
		DataManager.Instance.gameData.RaidTicket = RAIDTICKET;

		DataManager.Instance.gameData.RaidTime = DataStreamManager.instance.Time_raid_T;

		DataManager.Instance.gameData.egg = DataStreamManager.instance.NowEgg;
		DataManager.Instance.gameData.LastTime_Buff = DataStreamManager.instance.TimeBuff;
		DataManager.Instance.gameData.LastTime_Etc = DataStreamManager.instance.Time_LB;

		DataManager.Instance.gameData.Infor_PlayTime += (int)DataStreamManager.instance.Added_Playtime;
		DataStreamManager.instance.Added_Playtime -= (int)DataStreamManager.instance.Added_Playtime;

		DataManager.Instance.SaveData_Not_Limited ();

		SetSprite_Check_ZVIRUSBOX ();
	}

	/// <summary>
	/// Reads the balances back, then recomputes the derived values (HumanNum_Max, Damage_Gun and
	/// the seven tier chances) from DataBaseScript. GETLABDATA repeats the derived block, so a new
	/// derived value belongs in both places.
	/// </summary>
	private void LoadAllData_InDataManager ()
	{
		Money = DataManager.Instance.gameData.money;
		Food = DataManager.Instance.gameData.food;
		Gem = DataManager.Instance.gameData.gem;
		Cd = DataManager.Instance.gameData.cd;
		Bone = DataManager.Instance.gameData.bone;
		Alien = DataManager.Instance.gameData.alien;

		// From here on, NowHaveZombie is the gameData array itself.
		NowHaveZombie = DataManager.Instance.gameData.Zombie;

		// The derived values depend on levels stored in gameData, so they are computed here, after
		// the loaded data is in place.
		HumanNum_Max  = DataBaseScript.instance.GetHumanNumb();

		Virus_Pupple = DataManager.Instance.gameData.virus_pupple;
		Virus_Blue = DataManager.Instance.gameData.virus_blue;
		RAIDTICKET = DataManager.Instance.gameData.RaidTicket;

		Damage_Gun = DataBaseScript.instance.GetLobbyDamage ();

		// Lab data entries 6 to 12 feed tiers 2 to 8. For example, a value of 0.5 gives 50, which
		// is about a 0.5 percent chance against the 0 to 10000 roll.
		PERSENT_MAKE_ZOMBIE_2 = (int)(DataBaseScript.instance. GetData_Lab_Data (6)*100);
		PERSENT_MAKE_ZOMBIE_3 = (int)(DataBaseScript.instance. GetData_Lab_Data (7)*100);
		PERSENT_MAKE_ZOMBIE_4 = (int)(DataBaseScript.instance. GetData_Lab_Data (8)*100);
		PERSENT_MAKE_ZOMBIE_5 = (int)(DataBaseScript.instance. GetData_Lab_Data (9)*100);
		PERSENT_MAKE_ZOMBIE_6 = (int)(DataBaseScript.instance. GetData_Lab_Data (10)*100);
		PERSENT_MAKE_ZOMBIE_7 = (int)(DataBaseScript.instance. GetData_Lab_Data (11)*100);
		PERSENT_MAKE_ZOMBIE_8 = (int)(DataBaseScript.instance. GetData_Lab_Data (12)*100);

		SetSprite_Check_ZVIRUSBOX ();
	}

	/// <summary>
	/// The load must come first, because MakeZombie_First spawns from the counts it reads.
	/// </summary>
	private void DataGetFirst()
	{
		LoadAllData_InDataManager ();

		MakeZombie_First();
	}

    /// <summary>
    /// Rebuilds the scene from the saved counts with MakeZombie_NoFx, which neither increments
    /// NowHaveZombie nor saves, so reloading does not double the counts. NowHaveZombie[3] = 4
    /// spawns four tier-3 objects and the count stays 4. Tiers with zero or negative counts spawn
    /// nothing.
    /// </summary>
    private void MakeZombie_First()
    {
        for (int i = 0; i < NowHaveZombie.Length; i++)
        {
            if (NowHaveZombie[i] >0)
            {
                MakeZombie_NoFx(i, NowHaveZombie[i]);
            }
        }
    }

    /// <summary>
    /// Chooses state 10 (review prompt) while "review_end" is still 0 and Maxstageclear[0] is at
    /// least 5; otherwise it chooses normal play. GetInt returns 0 for a missing key, so a fresh
    /// install counts as not reviewed.
    /// </summary>
    private void Check_Review()
	{
		if (PlayerPrefs.GetInt ("review_end")==0 && DataManager.Instance.gameData.Maxstageclear[0] >= 5)
		{
			GameState_ALL = 10;
		}
		else
		{
			GameState_ALL = 1;
		}
	}
	/// <summary>
	/// Start runs after Awake. Check_Review comes before SetUI, so the first drawn frame already
	/// shows either the review prompt or normal play. The tab states are reset, and the side and
	/// bottom toggles are restored from PlayerPrefs.
	/// </summary>
	void Start()
	{
		Check_Review ();


		GameState = 0;
		InvenState = 0;
		State_1 = 1;
		State_2 = 0;
		State_3 = 0;
		State_4 = 0;
		State_5 = 0;
		State_6 = 0;
		State_7 = 0;
		State_8 = 0;
		State_9 = 0;

		SetUI ();

		SetBtn_Buff ();

		State_Left_Buff_Btn = PlayerPrefs.GetInt ("lobbysidetap");
		State_Bot_FastBuild_Btn = PlayerPrefs.GetInt ("lobbybottap");
		SetUI_LeftBtn ();

		SetObject_Weapons ();

		// On first launch the key is missing and reads as 0, so the tutorial starts. Setting the
		// key to 1 right away keeps the tutorial from starting on later launches.
		if (PlayerPrefs.GetInt ("tutorial") == 0)
		{
			Lobby_Tutorial.instance.totutorial ();
			PlayerPrefs.SetInt ("tutorial", 1);
		}
	}
	void OnGUI()
	{
	}




	/// <summary>
	/// Counts the double-tap window down by frame time and clamps it at 0. A tap sets it to 0.6, so
	/// at 60 frames per second the window lasts about 36 frames.
	/// </summary>
	void CheckClick()
	{
		Clicking_Time -= Time.deltaTime;
		if(Clicking_Time>0)
		{
			Clicking = true;
		}
		else
		{
			Clicking_Time = 0;
			Clicking = false;
		}
	}
	/// <summary>
	/// SetUI_Label runs every frame, so labels follow the balances without explicit refresh calls.
	/// CheckClick runs before CheckRay, so the tap that opens the window cannot also use it in the
	/// same frame.
	/// </summary>
	void Update()
	{
		SetUI_Label ();

		if (GameState_ALL == 1)
		{
			CheckClick ();
			CheckRay ();
		}

		// While the tutorial is idle (State_ALL_UI is 0), Escape moves state 1 to 2, and states 2,
		// 0 and 10 back to 1; states 3 and 4 are left as they are. While a tutorial screen is up
		// and State_ALL_UI is not 2, Escape ends the tutorial instead.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Lobby_Tutorial.instance.State_ALL_UI == 0) {
				if (GameState_ALL == 1) {
					GameState_ALL = 2;
					SetUI ();
				} else if (GameState_ALL == 2) {
					GameState_ALL = 1;
					SetUI ();
				} else if (GameState_ALL == 0) {
					GameState_ALL = 1;
					SetUI ();
				} else if (GameState_ALL == 10) {
					GameState_ALL = 1;
					SetUI ();
				}
			}else if(Lobby_Tutorial.instance.State_ALL_UI != 2){
				Lobby_Tutorial.instance.toend ();

			}

		}
	}

	/// <summary>
	/// Adds frame time to the egg timer while NowEgg is below MaxEgg. When the timer reaches
	/// TimeMakeEgg, one egg is added and the timer resets to 0, dropping any overshoot. With
	/// TimeMakeEgg at 30, a frame that moves the timer from 29.99 to 30.01 adds one egg and leaves
	/// 0. At the cap the timer stops.
	/// </summary>
	void StreamTime ()
	{
		if (DataStreamManager.instance.NowEgg < DataStreamManager.instance.MaxEgg)
		{
			DataStreamManager.instance.TimeMakeEgg_Stream += Time.deltaTime;

			if (DataStreamManager.instance.TimeMakeEgg <= DataStreamManager.instance.TimeMakeEgg_Stream)
			{
				DataStreamManager.instance.NowEgg++;
				DataStreamManager.instance.TimeMakeEgg_Stream = 0;
			}
		}
		else
		{
		}
	}

	/// <summary>
	/// Shows the On or Off object for buff slots 0 to 3 from BuffBool. BUFF_RED is cleared first,
	/// then BUFF_RED[1] is set again if slot 0 or 1 is off. Changes to BuffBool need this call to
	/// update the buttons, because SetUI_Label only updates texts and alpha.
	/// </summary>
	public void  SetBtn_Buff ()
	{

		BUFF_RED [0].SetActive (false);
		BUFF_RED [1].SetActive (false);

		if (DataStreamManager.instance.BuffBool [0]) {

			Btn_BuffOn [0].SetActive (true);
			Btn_BuffOff [0].SetActive (false);
		} else {
			Btn_BuffOn [0].SetActive (false);
			Btn_BuffOff [0].SetActive (true);
			BUFF_RED [1].SetActive (true);

		}
		if( DataStreamManager.instance.BuffBool [1])
		{
			Btn_BuffOn [1].SetActive (true);
			Btn_BuffOff [1].SetActive (false);
		}
		else {
			Btn_BuffOn [1].SetActive (false);
			Btn_BuffOff [1].SetActive (true);
			BUFF_RED [1].SetActive (true);

		}
		if( DataStreamManager.instance.BuffBool [2])
		{
			Btn_BuffOn [2].SetActive (true);
			Btn_BuffOff [2].SetActive (false);
		}
		else {
			Btn_BuffOn [2].SetActive (false);
			Btn_BuffOff [2].SetActive (true);


		}

		if( DataStreamManager.instance.BuffBool [3])
		{
			Btn_BuffOn [3].SetActive (true);
			Btn_BuffOff [3].SetActive (false);
		}
		else {
			Btn_BuffOn [3].SetActive (false);
			Btn_BuffOff [3].SetActive (true);
		}

		Check_Buff_Box();


	}

	/// <summary>
	/// Runs every frame from Update. Large numbers are formatted by Get_String_Number_Gold, while
	/// Label_Food_computer shows the raw Food value.
	/// </summary>
	private void SetUI_Label()
	{

		Label_Money.text = "" + DataBaseScript.instance.Get_String_Number_Gold (Money);
		Label_Food.text = "" + DataBaseScript.instance.Get_String_Number_Gold (Food);
		Label_Food_computer.text = "" + Food;

		Label_Gem.text = "" + DataBaseScript.instance.Get_String_Number_Gold (Gem);
		Label_Bone.text = "" + DataBaseScript.instance.Get_String_Number_Gold (Bone);
		Label_Cd.text = "" + DataBaseScript.instance.Get_String_Number_Gold (Cd);
		Label_Alien.text = "" + DataBaseScript.instance.Get_String_Number_Gold (Alien);

		Label_Cd_lab.text = "" + DataBaseScript.instance.Get_String_Number_Gold (Cd);
		Label_Alien_lab.text = "" + DataBaseScript.instance.Get_String_Number_Gold (Alien);



		// Shows "count/max (time)" for the tickets. Time_raid_T is read as seconds and formatted
		// by SecondToTime.
		Label_Key_1.text = "" +  RAIDTICKET + "/" + DataBaseScript.instance.Max_Raid_Ticekt()
			+ " (" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_raid_T) + ")";
		Label_Key_2.text = "" +  RAIDTICKET + "/" + DataBaseScript.instance.Max_Raid_Ticekt ()
			+ " (" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_raid_T)  + ")";


		Label_Potion_Pupple.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Virus_Pupple);
		Label_Potion_Blue.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Virus_Blue);

		if (RAIDTICKET == 0) // 0 되면 표시
		{
			Label_Key_1.color = Color.red;
			Label_Key_2.color = Color.red;
		}
		else // 0이 아니면
		{
			Label_Key_1.color = Color.green;
			Label_Key_2.color = Color.green;
		}

		// Integer percentage, truncated: with 7 of 30 discovered, 700 / 30 gives 23.
		// MAX_ZOMBIE_BOOK must not be 0, because integer division by zero throws.
		Persent_ZombieBook =DataManager.Instance.gameData.Infor_ZombieDiscovery*100 / DataBaseScript.instance.MAX_ZOMBIE_BOOK;

		Label_ZombieBook.text = "(" + DataManager.Instance.gameData.Infor_ZombieDiscovery + "/" + DataBaseScript.instance.MAX_ZOMBIE_BOOK + ") "
			+ Persent_ZombieBook + "%";

		Label_ZombieHave.text = "(" + HumanNum + "/" +  HumanNum_Max + ")";

		Label_HumanNum.text = HumanNum + " / " +  HumanNum_Max;
		if (HumanNum < HumanNum_Max) {
			Label_HumanNum.color = Color.green;
		} else {
			Label_HumanNum.color = Color.red;
		}

		// The hint appears only in normal play, and only when HumanNum is zero or below.
		if(HumanNum<=0 && GameState_ALL ==1)
		{
			UI_LABEL_NOTMONSTER.SetActive (true);
		}
		else
		{
			UI_LABEL_NOTMONSTER.SetActive (false);
		}

		// NGUI colour tags: a "[RRGGBB]" tag colours the text up to "[-]". The egg count is red at
		// zero and uses the other colour otherwise. The build-egg glow shows only while an egg is
		// available.
		if (DataStreamManager.instance.NowEgg == 0) {
			Label_NormalZombie.text  = "[FF0000]"+DataStreamManager.instance.NowEgg+"[-]/"+DataStreamManager.instance.MaxEgg;
			Label_InvenNormalZombie.text  = "[FF0000]"+DataStreamManager.instance.NowEgg+"[-]/"+DataStreamManager.instance.MaxEgg;
			EF_GLOW_BUILD_EGG.SetActive (false);
		} else {
			Label_NormalZombie.text  = "[6699FF]"+DataStreamManager.instance.NowEgg+"[-]/"+DataStreamManager.instance.MaxEgg;
			Label_InvenNormalZombie.text  = "[6699FF]"+DataStreamManager.instance.NowEgg+"[-]/"+DataStreamManager.instance.MaxEgg;
			EF_GLOW_BUILD_EGG.SetActive (true);
		}

		// The zombie-build glow shows once Food reaches 10.
		if (Food >= 10) {
			EF_GLOW_BUILD_ZOMBIE.SetActive (true);
		} else {
			EF_GLOW_BUILD_ZOMBIE.SetActive (false);
		}

		// Fill is elapsed time over TimeMakeEgg: 15 of 60 seconds gives 0.25. At the egg cap all
		// three bars show full.
		if (DataStreamManager.instance.NowEgg < DataStreamManager.instance.MaxEgg)
		{
			Sprite_Bar_NormalZombie.fillAmount = DataStreamManager.instance.TimeMakeEgg_Stream / DataStreamManager.instance.TimeMakeEgg;

			Sprite_Bar_NormalZombie_ininven.fillAmount = DataStreamManager.instance.TimeMakeEgg_Stream / DataStreamManager.instance.TimeMakeEgg;
			Sprite_Bar_NormalZombie_Hide.fillAmount = DataStreamManager.instance.TimeMakeEgg_Stream / DataStreamManager.instance.TimeMakeEgg;
		}
		else
		{
			Sprite_Bar_NormalZombie.fillAmount = 1;
			Sprite_Bar_NormalZombie_ininven.fillAmount = 1;
			Sprite_Bar_NormalZombie_Hide.fillAmount = 1;
		}


		// An active buff slot shows at full alpha with its remaining TimeBuff seconds. An inactive
		// slot drops to 0.4 alpha, has empty text and its button reads "OFF". Slots 1 to 3 follow
		// the same pattern.
		if( DataStreamManager.instance.BuffBool [0]){
			Sprite_Buff [0].alpha = 1;
			Label_Buff [0].text = "" + DataBaseScript.instance.SecondToTime ((int)DataStreamManager.instance.TimeBuff [0]);
			Label_Buff_Btn [0].text = "" + DataBaseScript.instance.SecondToTime ((int)DataStreamManager.instance.TimeBuff [0]);
		}
		else {
			Sprite_Buff [0].alpha = 0.4f;
			Label_Buff [0].text = "";
			Label_Buff_Btn [0].text = "OFF";
		}

		if( DataStreamManager.instance.BuffBool [1])
		{
			Sprite_Buff [1].alpha = 1;
			Label_Buff [1].text = "" + DataBaseScript.instance.SecondToTime ((int)DataStreamManager.instance.TimeBuff [1]);
			Label_Buff_Btn [1].text = "" + DataBaseScript.instance.SecondToTime ((int)DataStreamManager.instance.TimeBuff [1]);

		}
		else {
			Sprite_Buff [1].alpha = 0.4f;
			Label_Buff [1].text = "";
			Label_Buff_Btn [1].text = "OFF";
		}

		if( DataStreamManager.instance.BuffBool [2])
		{
			Sprite_Buff [2].alpha = 1;
			Label_Buff [2].text = "" + DataBaseScript.instance.SecondToTime ((int)DataStreamManager.instance.TimeBuff [2]);
			Label_Buff_Btn [2].text = "" + DataBaseScript.instance.SecondToTime ((int)DataStreamManager.instance.TimeBuff [2]);
		}
		else {
			Sprite_Buff [2].alpha = 0.4f;
			Label_Buff [2].text = "";
			Label_Buff_Btn [2].text = "OFF";
		}

		if( DataStreamManager.instance.BuffBool [3])
		{
			Sprite_Buff [3].alpha = 1;
			Label_Buff [3].text = "" + DataBaseScript.instance.SecondToTime ((int)DataStreamManager.instance.TimeBuff [3]);
			Label_Buff_Btn [3].text = "" + DataBaseScript.instance.SecondToTime ((int)DataStreamManager.instance.TimeBuff [3]);
		}
		else {
			Sprite_Buff [3].alpha = 0.4f;
			Label_Buff [3].text = "";
			Label_Buff_Btn [3].text = "OFF";
		}

	}

	/// <summary>
	/// Maps Food to a sprite: 0 gives index 0, 1 to 100 gives 1, 101 to 500 gives 2 and above 500
	/// gives 3. Food of 250 picks index 2. Negative Food matches no branch and keeps the current
	/// sprite. Sprite_ZVIRUS_BOX_IMG needs four entries.
	/// </summary>
	public void SetSprite_Check_ZVIRUSBOX ()
	{
		if (Food == 0) {
			Sprite_ZVIRUSBOX.sprite = Sprite_ZVIRUS_BOX_IMG [0];
		} else if (Food > 0 && Food <= 100) {
			Sprite_ZVIRUSBOX.sprite = Sprite_ZVIRUS_BOX_IMG [1];
		} else if (Food > 100 && Food <= 500) {
			Sprite_ZVIRUSBOX.sprite = Sprite_ZVIRUS_BOX_IMG [2];
		} else if (Food > 500) {
			Sprite_ZVIRUSBOX.sprite = Sprite_ZVIRUS_BOX_IMG [3];
		}
	}

	/// <summary>
	/// Loops over the length of OB_WEAPONS_ON, so weapon_unlock and OB_WEAPONS_OFF must be at least
	/// that long. Each weapon shows exactly one of its two objects.
	/// </summary>
	public void SetObject_Weapons ()
	{
		for (int i = 0; i < OB_WEAPONS_ON.Length; i++) {
			if (DataManager.Instance.gameData.weapon_unlock [i]) {
				OB_WEAPONS_ON [i].SetActive (true);
				OB_WEAPONS_OFF [i].SetActive (false);
			} else {
				OB_WEAPONS_ON [i].SetActive (false);
				OB_WEAPONS_OFF [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Button i+1 follows zombie_unlock[i]: zombie_unlock[2] true shows BTN_ZOMBIE_BUILD[3] and
	/// BTN_ZOMBIE_RESERCH[3]. The loop stops at Length-1 so that i+1 stays in range.
	/// </summary>
	private void SetBTN_ACTIVE ()
	{
		for (int i = 0; i < BTN_ZOMBIE_BUILD.Length-1; i++) {
			if (DataManager.Instance.gameData.zombie_unlock [i]) {
				BTN_ZOMBIE_BUILD [i+1].SetActive (true);
				BTN_ZOMBIE_RESERCH [i+1].SetActive (true);
			} else {
				BTN_ZOMBIE_BUILD [i+1].SetActive (false);
				BTN_ZOMBIE_RESERCH [i+1].SetActive (false);
			}
		}
	}


	/// <summary>
	/// Redraws every panel from the state fields alone. Callers change GameState_ALL, InvenState or
	/// a State_N and then call this method.
	/// </summary>
	public void SetUI ()
	{
		SetBTN_ACTIVE ();

		switch (GameState_ALL) {
		case 0:
			UI_OPEN.SetActive (true);
			UI_CLOSE.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_LOADING.SetActive (false);
			UI_SAVE.SetActive (false);
			UI_LOAD.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_ALWAYS.SetActive (true);
			break;
		// 평소 조작
		case 1:
			UI_OPEN.SetActive (false);
			UI_CLOSE.SetActive (true);
			UI_EXIT.SetActive (false);
			UI_LOADING.SetActive (false);
			UI_SAVE.SetActive (false);
			UI_LOAD.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_ALWAYS.SetActive (true);
			break;

		case 2:
			UI_OPEN.SetActive (false);
			UI_CLOSE.SetActive (false);
			UI_EXIT.SetActive (true);
			UI_LOADING.SetActive (false);
			UI_SAVE.SetActive (false);
			UI_LOAD.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_ALWAYS.SetActive (false);
			break;

		case 3:
			UI_OPEN.SetActive (false);
			UI_CLOSE.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_LOADING.SetActive (false);
			UI_SAVE.SetActive (true);
			UI_LOAD.SetActive (false);
			UI_REVIEW.SetActive (false);
			UI_ALWAYS.SetActive (true);
			break;

		case 4:
			UI_OPEN.SetActive (false);
			UI_CLOSE.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_LOADING.SetActive (false);
			UI_SAVE.SetActive (false);
			UI_LOAD.SetActive (true);
			UI_REVIEW.SetActive (false);
			UI_ALWAYS.SetActive (true);
			break;
		case 10:
			UI_OPEN.SetActive (false);
			UI_CLOSE.SetActive (false);
			UI_EXIT.SetActive (false);
			UI_LOADING.SetActive (false);
			UI_SAVE.SetActive (false);
			UI_LOAD.SetActive (false);
			UI_REVIEW.SetActive (true);
			UI_ALWAYS.SetActive (true);
			break;
		}

		// 아래쪽 인벤 표시
		for (int i = 0; i < Sprite_Btn_Bot.Length; i++) {
			Sprite_Btn_Bot [i].color = Color.white;
			Sprite_Btn_Bot [i].spriteName = "list_on_b";
		}
		// Highlights the open tab after all tabs were reset to plain.
		Sprite_Btn_Bot [InvenState].color = Color.green;
		Sprite_Btn_Bot [InvenState].spriteName = "list_off_b";

		// In normal play no tab is open, so this undoes the highlight set just above.
		if(GameState_ALL ==1)
		{
			for (int a = 0; a < Sprite_Btn_Bot.Length; a++) {
				Sprite_Btn_Bot [a].color = Color.white;
				Sprite_Btn_Bot [a].spriteName = "list_on_b";
			}
		}

		// 등장 인벤 포시
		for (int i = 0; i < UI_INVEN_ALL.Length; i++) {
			UI_INVEN_ALL [i].SetActive (false);
		}
		// Only the panel of the open tab stays active.
		UI_INVEN_ALL [InvenState].SetActive (true);




		//  인벤   

		// 1
		for(int i=0; i<UI_T_S_1.Length; i++)
		{
			SPR_T_S_1 [i].color = Color.white;
			UI_T_S_1 [i].SetActive (false);
		}
		// Every tab group follows the same steps: clear all, then highlight State_N. The loops run
		// over the length of UI_T_S_N but also index SPR_T_S_N, so the sprite array must be at
		// least as long, and State_N must be below both lengths.
		SPR_T_S_1 [State_1].color = Color.green;
		UI_T_S_1 [State_1].SetActive (true);

		// 2

		for(int i=0; i<UI_T_S_2.Length; i++)
		{
			SPR_T_S_2 [i].color = Color.white;
			UI_T_S_2 [i].SetActive (false);
		}
		SPR_T_S_2 [State_2].color = Color.green;
		UI_T_S_2 [State_2].SetActive (true);

		// 3
		for(int i=0; i<UI_T_S_3.Length; i++)
		{
			SPR_T_S_3 [i].color = Color.white;
			UI_T_S_3 [i].SetActive (false);
		}
		SPR_T_S_3 [State_3].color = Color.green;
		UI_T_S_3 [State_3].SetActive (true);

		// 4
		for(int i=0; i<UI_T_S_4.Length; i++)
		{
			SPR_T_S_4 [i].color = Color.white;
			UI_T_S_4 [i].SetActive (false);
		}
		SPR_T_S_4 [State_4].color = Color.green;
		UI_T_S_4 [State_4].SetActive (true);

		// 5
		for(int i=0; i<UI_T_S_5.Length; i++)
		{
			SPR_T_S_5 [i].color = Color.white;
			UI_T_S_5 [i].SetActive (false);
		}
		SPR_T_S_5 [State_5].color = Color.green;
		UI_T_S_5 [State_5].SetActive (true);

		// 6
		for(int i=0; i<UI_T_S_6.Length; i++)
		{
			SPR_T_S_6 [i].color = Color.white;
			UI_T_S_6 [i].SetActive (false);
		}
		SPR_T_S_6 [State_6].color = Color.green;
		UI_T_S_6 [State_6].SetActive (true);

		// 7
		for(int i=0; i<UI_T_S_7.Length; i++)
		{
			SPR_T_S_7 [i].color = Color.white;
			UI_T_S_7 [i].SetActive (false);
		}
		SPR_T_S_7 [State_7].color = Color.green;
		UI_T_S_7 [State_7].SetActive (true);

		// 8
		for(int i=0; i<UI_T_S_8.Length; i++)
		{
			SPR_T_S_8 [i].color = Color.white;
			UI_T_S_8 [i].SetActive (false);
		}
		SPR_T_S_8 [State_8].color = Color.green;
		UI_T_S_8 [State_8].SetActive (true);

		// 9
		for(int i=0; i<UI_T_S_9.Length; i++)
		{
			SPR_T_S_9 [i].color = Color.white;
			UI_T_S_9 [i].SetActive (false);
		}
		SPR_T_S_9 [State_9].color = Color.green;
		UI_T_S_9 [State_9].SetActive (true);

		for(int i=0; i<UI_T_S_12.Length; i++)
		{
			SPR_T_S_12 [i].color = Color.white;
			UI_T_S_12 [i].SetActive (false);
		}
		SPR_T_S_12 [State_12].color = Color.green;
		UI_T_S_12 [State_12].SetActive (true);

	}

	/// <summary>
	/// Handles both the side toggle and the bottom toggle. A stored value other than 0 or 1 leaves
	/// both objects as they were.
	/// </summary>
	private void SetUI_LeftBtn ()
	{
		switch (State_Left_Buff_Btn) {
		case 0:
			UI_LEFT_ONOFF [0].SetActive (true);
			UI_LEFT_ONOFF [1].SetActive (false);
			break;
		case 1:
			UI_LEFT_ONOFF [0].SetActive (false);
			UI_LEFT_ONOFF [1].SetActive (true);
			break;
		}


		switch (State_Bot_FastBuild_Btn) {
		case 0:
			UI_BOT_ONOFF [0].SetActive (true);
			UI_BOT_ONOFF [1].SetActive (false);
			break;
		case 1:
			UI_BOT_ONOFF [0].SetActive (false);
			UI_BOT_ONOFF [1].SetActive (true);
			break;
		}



	}


	/// <summary>
	/// The new state is written to PlayerPrefs at once, so Start restores it next time. The other
	/// three toggles work the same way.
	/// </summary>
	private void todeactive_left ()
	{
		State_Left_Buff_Btn = 1;
		PlayerPrefs.SetInt ("lobbysidetap", 1);

		SetUI_LeftBtn ();
		EffectManager.instance.AudioPlay (0);
	}
	private void toactive_left ()
	{
		State_Left_Buff_Btn = 0;
		PlayerPrefs.SetInt ("lobbysidetap", 0);
		SetUI_LeftBtn ();
		EffectManager.instance.AudioPlay (0);
	}

	private void todeactive_bot ()
	{
		State_Bot_FastBuild_Btn = 1;
		PlayerPrefs.SetInt ("lobbybottap", 1);
		SetUI_LeftBtn ();
		EffectManager.instance.AudioPlay (0);
	}
	private void toactive_bot ()
	{
		State_Bot_FastBuild_Btn = 0;
		PlayerPrefs.SetInt ("lobbybottap", 0);
		SetUI_LeftBtn ();
		EffectManager.instance.AudioPlay (0);
	}

	/// <summary>
	/// Shows UI_OPEN through state 0.
	/// </summary>
	private void OpenUI ()
	{
		GameState_ALL = 0;
		SetUI ();
	}
	/// <summary>
	/// Returns to normal play, which re-enables CheckRay and hides the tab highlight.
	/// GetAdsReward_gem also ends with this call.
	/// </summary>
	public void CloseUI ()
	{
		GameState_ALL = 1;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	/// <summary>
	/// Stores the tier before ZombieInfor_Script draws it, then opens tab 11 through selectbot.
	/// </summary>
	private void selectbot_zombieupinfor (int zombie_numb)
	{
		SelectedZombieNumber = zombie_numb;

		ZombieInfor_Script.instance.SetUI_ZombieInfor ();

		selectbot (11);
	}



	// 아래쪽
	private void selectbot (int num_)
	{
		// Pressing a different tab opens it in state 0, and tab 0 also shows a full-screen ad.
		// Pressing the open tab again switches between 0 and 1: with tab 3 open in state 0,
		// pressing 3 closes it to normal play.
		if (InvenState != num_) {
			InvenState = num_;
			GameState_ALL = 0;
			SetUI ();

			if(InvenState ==0)
			{
				FullAD_Ingame.instance.ShowAds ();
			}

		} else {
			if (GameState_ALL == 0) {
				GameState_ALL = 1;
				SetUI ();
			} else {
				GameState_ALL = 0;
				SetUI ();
			}
		}
		EffectManager.instance.AudioPlay (0);
	}

	// 인벤 제 1버튼
	private void SelectZombieInven (int num_)
	{
		// Same steps for every inventory button: store the sub-tab, redraw and play click sound 0.
		State_1 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	// 인벤 제 2버튼
	private void SelectLabInven (int num_)
	{
		State_2 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	// 인벤 제 3버튼
	private void SelectBuildingInven (int num_)
	{
		State_3 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	// 인벤 제 4버튼
	private void SelectAlienInven (int num_)
	{
		State_4 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}


	// 인벤 제 5버튼
	private void SelectShopInven (int num_)
	{
		// Sub-tab 2 also runs two refresh calls, one of them Game_Option.Check_Video_Btn, before
		// the tab is drawn.
		if (num_==2)//tepjoy
		{
			Tapjoy_Script.instance.Set_Tapjoy ();
			Game_Option.instance.Check_Video_Btn ();
		}
		State_5 = num_;

		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	// 인벤 제 6버튼
	private void SelectOptionInven (int num_)
	{
		State_6 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	// 인벤 제 7버튼
	private void SelectHuntingInven (int num_)
	{
		State_7 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}
    // 인벤 제 8버튼
    private void SelectBookInven(int num_)
	{
		State_8 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	// 인벤 제 9버튼
	private void SelectQuestInven (int num_)
	{
		State_9 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	// 인벤 제 10버튼 b
	private void SelectZombieUpInforInven (int num_)
	{
		// State_12 drives the UI_T_S_12 group, the one opened by selectbot_zombieupinfor.
		State_12 = num_;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}


	/// <summary>
	/// Only called in state 1. On a press, a single 2D raycast from the mouse point picks the
	/// collider, and its tag decides the action. DontRequireReceiver keeps objects without a
	/// matching method from logging an error.
	/// </summary>
	void CheckRay()
	{
		if (Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			hit = Physics2D.Raycast (ray.origin, ray.direction);

			if (hit.collider != null) {

				if (hit.collider.tag == "ZOMBIE") {
					
					EffectSound_Game.instance.AudioPlay (0);
					// The tapped zombie gets the current Damage_Gun value.
					hit.collider.gameObject.SendMessage ("HitZombie", Damage_Gun, SendMessageOptions.DontRequireReceiver); 
				}
			}

			if (hit.collider != null) {
				if (hit.collider.tag == "FOOD") {
					EffectSound_Game2.instance.AudioPlay (1);
					hit.collider.gameObject.SendMessage ("MagActive", SendMessageOptions.DontRequireReceiver);
				}
			}

			if (hit.collider != null) {
				if (hit.collider.tag == "Gem") {
					hit.collider.gameObject.SendMessage ("MagActive", SendMessageOptions.DontRequireReceiver);
				}
			}

			if (hit.collider != null) {
				if (hit.collider.tag == "SUPER_VIRUS") {
					// A SUPER_VIRUS tap spawns a pickup carrying 10 through MakeZvirus.
					instance.MakeZvirus (10);
				}
			}

			if (hit.collider != null) {
				// Mixing by tap needs "touch_mix" at 0 and no mix running. Only a second tap
				// inside the window set by the previous tap sends HitZombie_Mix.
				if (hit.collider.tag == "ZOMBIE_MIX"&& PlayerPrefs.GetInt ("touch_mix") == 0) {
					if (Mixing == false) {

						if (Clicking)
						{
							hit.collider.gameObject.SendMessage ("HitZombie_Mix", SendMessageOptions.DontRequireReceiver); 
						}

						// Each tap restarts the 0.6 second window, so every tap within 0.6 seconds
						// of the one before sends HitZombie_Mix.
						Clicking_Time = 0.6f;
					}

				}
			}
			else
			{
            }

        }
	}


	/// <summary>
	/// Acts only the first time a tier is reached. It returns to normal play so the effect is seen,
	/// unlocks the tier and records the tier index as Infor_ZombieDiscovery. It also spawns the end
	/// effect and posts the index to the leaderboard. The achievements add up: tier 12 triggers
	/// DEV5Z and DEV10Z.
	/// </summary>
	private void FirstCheck_DevZombie (int zomnumb_)
	{
		if (DataManager.Instance.gameData.zombie_unlock [zomnumb_]) {
			
		} else {


			GameState_ALL = 1;
			SetUI ();

			DataManager.Instance.gameData.zombie_unlock [zomnumb_] = true;
			DataManager.Instance.gameData.Infor_ZombieDiscovery = zomnumb_;


			GameObject OB_EF_DEVEND = (GameObject)Instantiate (EffectManager_Game.instance.UI_EF_DEVEND);

			OB_EF_DEVEND.SendMessage ("GetNum_", zomnumb_, SendMessageOptions.DontRequireReceiver);


			SocialManager.instance.RankEnd ((int)DataRankingBoard.leaderboard.Zombie_Book_Per, zomnumb_);



			// 업적 좀비 개발
			if (zomnumb_>= 5) {
				SocialManager.instance.AchieveEnd ((int)DataAchievement.achieve.achievement_DEV5Z);
			}
			// 업적 좀비 개발
			if (zomnumb_>= 10) {
				SocialManager.instance.AchieveEnd ((int)DataAchievement.achieve.achievement_DEV10Z);
			}
			// 업적 좀비 개발
			if (zomnumb_>= 15) {
				SocialManager.instance.AchieveEnd ((int)DataAchievement.achieve.achievement_DEV15Z);
			}
			// 업적 좀비 개발
			if (zomnumb_>= 20) {
				SocialManager.instance.AchieveEnd ((int)DataAchievement.achieve.achievement_DEV20Z);
			}
			// 업적 좀비 개발
			if (zomnumb_>= 25) {
				SocialManager.instance.AchieveEnd ((int)DataAchievement.achieve.achievement_DEV25Z);
			}
		}
	}

	// 좀비 생성 관련 칸
	// 좀비 버튼 생성
	public void MakeZombie_Btn (int Zomn)
	{
		// Combines ITEM_ZVIRUS_NEED zombies of tier Zomn-1 into one zombie of tier Zomn. It is
		// blocked while Mixing. A mix lock on the source tier shows message 298, and too few
		// zombies does nothing.
		if (Mixing == true) {
			return;
		}
		if (DataManager.Instance.gameData.zombie_mix_lock [Zomn-1] == false) {
			int itemprice_ = DataTableManager.Instance.refZombie [Zomn].ITEM_COST;
			int itemneed_ = DataTableManager.Instance.refZombie [Zomn].ITEM_ZVIRUS_NEED;

			int UP_PLUS_ZOMBIE = 0;
			if (NowHaveZombie [Zomn - 1] >= itemneed_) {

				// The roll runs from 0 to 99 and passes when it is at most Persent_OneStepup, so a
				// value of 10 passes on 11 rolls in 100. A step-up also needs tier Zomn+1
				// unlocked, research 4 and "touch_b1" at 0.
				int stepuproll_ = UnityEngine.Random.Range (0, 100);

				if (DataManager.Instance.gameData.zombie_unlock [Zomn + 1]
				    && DataManager.Instance.gameData.reserch_unlock [4]
				    && PlayerPrefs.GetInt ("touch_b1") == 0
				    && stepuproll_ <= Buff_SideBtn_Manager.instance.Persent_OneStepup) {
					UP_PLUS_ZOMBIE = 1;

					Debug.Log ("버튼 1단계 업 생성");
				}

				// The source zombies are removed before the new one is made.
				DeletZombies (Zomn - 1, itemneed_);

				MakeZombie (Zomn + UP_PLUS_ZOMBIE);
				// The discovery check uses Zomn, even when a step-up made Zomn+1.
				FirstCheck_DevZombie (Zomn);

				// An independent second roll can add one more zombie of tier Zomn, never stepped
				// up.
				int twomakeroll_ = UnityEngine.Random.Range (0, 100);

				if (DataManager.Instance.gameData.reserch_unlock [5]
				    && PlayerPrefs.GetInt ("touch_b2") == 0
				    && twomakeroll_ <= Buff_SideBtn_Manager.instance.Persent_TwoMake) {
					MakeZombie (Zomn);

					Debug.Log ("버튼 2마리 생성");
				}


			} else {
			}
		} else {
			EffectManager.instance.SystemMessage (""+DataTableManager.Instance.GetLanguageData(298), 6); //좀비생성실패
		}
	}

	/// <summary>
	/// Needs one free slot plus the Food price from GetPrice_Zombie_Z_Virus_Build. Too little Food
	/// does nothing. No free slot shows message 214.
	/// </summary>
	public void MakeZombie_NoCost_Z_Virus (int z_numb_)
	{
		if (Mixing == false) {
			if (HumanNum_Max - HumanNum >= 1) {
				int price_ = DataBaseScript.instance.GetPrice_Zombie_Z_Virus_Build (z_numb_);
				if (Food >= price_) {
					Food = Food - price_;
					MakeZombie (z_numb_);
				}
			} else {
				EffectManager.instance.SystemMessage ("" + DataTableManager.Instance.GetLanguageData (214), 6); //좀비생성실패
			}
		}
	}

	/// <summary>
	/// Makes a tier-1 zombie with only the slot check; nothing is spent.
	/// </summary>
	public void MakeZombie_NoCost ()
	{
		if (Mixing == false) {
			if (HumanNum_Max - HumanNum >= 1) {
				MakeZombie (1);
			} else {
				EffectManager.instance.SystemMessage ("" + DataTableManager.Instance.GetLanguageData (214), 6); //좀비생성실패
			}
		}
	}








	/// <summary>
	/// The slot cost is fixed at 1, and the Food cost is ITEM_ZVIRUS_NEED of refZombie[Zomn], but
	/// the tier made is rolled. Message 214 means no slot and 218 means not enough Food.
	/// </summary>
	public void MakeZombie_Btn_DEFAULT (int Zomn)
	{
		if (Mixing == false) {
			int itemprice_ = 1;
			int itemneed_ = DataTableManager.Instance.refZombie [Zomn].ITEM_ZVIRUS_NEED;


			if (Food >= itemneed_) {
				if (HumanNum_Max - HumanNum >= itemprice_) {

					Unlock_Manager.instance.UNLOCK_HUNTING ();


					// Seven independent rolls from 0 to 10000 are checked from tier 8 down, and
					// the first success wins. With PERSENT_MAKE_ZOMBIE_8 at 5, tier 8 needs its
					// roll at 5 or below, 6 values in 10001. If every check fails, tier 1 is made.
					int tier8roll_ = UnityEngine.Random.Range (0, 10001);
					int tier7roll_ = UnityEngine.Random.Range (0, 10001);
					int tier6roll_ = UnityEngine.Random.Range (0, 10001);
					int tier5roll_ = UnityEngine.Random.Range (0, 10001);
					int tier4roll_ = UnityEngine.Random.Range (0, 10001);
					int tier3roll_ = UnityEngine.Random.Range (0, 10001);
					int tier2roll_ = UnityEngine.Random.Range (0, 10001);

					int NumbZombie = 1;

					if (PERSENT_MAKE_ZOMBIE_8 >= tier8roll_) {
						NumbZombie = 8;
					} else if (PERSENT_MAKE_ZOMBIE_7 >= tier7roll_) {
						NumbZombie = 7;
					} else if (PERSENT_MAKE_ZOMBIE_6 >= tier6roll_) {
						NumbZombie = 6;
					} else if (PERSENT_MAKE_ZOMBIE_5 >= tier5roll_) {
						NumbZombie = 5;
					} else if (PERSENT_MAKE_ZOMBIE_4 >= tier4roll_) {
						NumbZombie = 4;
					} else if (PERSENT_MAKE_ZOMBIE_3 >= tier3roll_) {
						NumbZombie = 3;
					} else if (PERSENT_MAKE_ZOMBIE_2 >= tier2roll_) {
						NumbZombie = 2;
					} else {
						NumbZombie = 1;
					}

					// Food is taken only after both checks pass, once per creation.
					Food -= itemneed_;
					MakeZombie (NumbZombie);

					UIEF_W_Script.instance.Make_UI_Effect (0);
				} else {
					EffectManager.instance.SystemMessage ("" + DataTableManager.Instance.GetLanguageData (214), 6); //좀비생성실패
				}
			} else {
				EffectManager.instance.SystemMessage ("" + DataTableManager.Instance.GetLanguageData (218), 6); //좀비생성실패
			}
		}
	}


	/// <summary>
	/// Makes exactly tier Zomn. The slot cost is ITEM_COST and the Food cost is ITEM_ZVIRUS_NEED.
	/// Tier 1 also calls UNLOCK_HUNTING.
	/// </summary>
	public void MakeZombie_Btn_1 (int Zomn)
	{
		if (Mixing == false) {
			if (Zomn == 1) {
				Unlock_Manager.instance.UNLOCK_HUNTING ();
			}
			int itemprice_ = DataTableManager.Instance.refZombie [Zomn].ITEM_COST;
			int itemneed_ = DataTableManager.Instance.refZombie [Zomn].ITEM_ZVIRUS_NEED;
			if (Food >= itemneed_) {
				if (HumanNum_Max - HumanNum >= itemprice_) {


					Food -= itemneed_;
					MakeZombie (Zomn);

					UIEF_W_Script.instance.Make_UI_Effect (0);
				} else {
					EffectManager.instance.SystemMessage ("" + DataTableManager.Instance.GetLanguageData (214), 6); //좀비생성실패
				}
			} else {
				EffectManager.instance.SystemMessage ("" + DataTableManager.Instance.GetLanguageData (218), 6); //좀비생성실패
			}
		}
	}
	/// <summary>
	/// Flips the mix lock of one tier and saves at once. MakeZombie_Btn checks
	/// zombie_mix_lock[Zomn-1], the lock of the source tier.
	/// </summary>
	public void MixLock_Btn (int zomnumb_)
	{
		if (DataManager.Instance.gameData.zombie_mix_lock [zomnumb_]) {
			DataManager.Instance.gameData.zombie_mix_lock [zomnumb_] = false;
		} else {
			DataManager.Instance.gameData.zombie_mix_lock [zomnumb_] = true;
		}
		SaveAllData_InDataManager ();
		SetUI ();
		EffectManager.instance.AudioPlay_Click (3);
	}

	/// <summary>
	/// Spawns one zombie of the given tier with its effect, passes the tier through SetNumber, then
	/// increments NowHaveZombie and Infor_ZombieMake and saves. Every call saves, so a mix that
	/// makes N zombies saves N times.
	/// </summary>
	public void MakeZombie (int ZombieNum)
	{ 
		Vector3 spawnpos_;

		spawnpos_.x = UnityEngine.Random.Range (MIN_POS_MAKE.x, MAX_POS_MAKE.x);
		spawnpos_.y = UnityEngine.Random.Range (MIN_POS_MAKE.y, MAX_POS_MAKE.y);
		spawnpos_.z = 0;

		Vector3 pos_set;


		// The area depends on "touch_mix": at 0 every tier uses the main rectangle; otherwise tier
		// 0 uses the LOCKED rectangle and other tiers use LOCKED_ZOMBIE.
		if (PlayerPrefs.GetInt ("touch_mix") == 0) {
			pos_set.x = UnityEngine.Random.Range (MIN_POS_MAKE.x, MAX_POS_MAKE.x);
			pos_set.y = UnityEngine.Random.Range (MIN_POS_MAKE.y, MAX_POS_MAKE.y);
			pos_set.z = 0;
		} else {

			if (ZombieNum == 0) {
				pos_set.x = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED.x, MAX_POS_MAKE_LOCKED.x);
				pos_set.y = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED.y, MAX_POS_MAKE_LOCKED.y);
				pos_set.z = 0;
			} else {

				pos_set.x = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED_ZOMBIE.x, MAX_POS_MAKE_LOCKED_ZOMBIE.x);
				pos_set.y = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED_ZOMBIE.y, MAX_POS_MAKE_LOCKED_ZOMBIE.y);
				pos_set.z = 0;
			}
		}

		spawnpos_ = pos_set;

		// Tier 0 uses effect 0, tier 1 uses effect 1 and every higher tier uses effect 2, so
		// Effect_ZombieMake needs three entries.
		int type_ = 0;
		if (ZombieNum == 0) {
			type_ = 0;
		} else	if (ZombieNum == 1) {
			type_ = 1;
		} else {
			type_ = 2;
		}

		Instantiate (EffectManager_Game.instance.Effect_ZombieMake [type_], spawnpos_, transform.rotation);

		// Zombie_Ob is indexed by tier, so it needs an entry for every tier that can be created,
		// up to the step-ups in WaitMixZombie.
		GameObject zombie_ = Instantiate (EffectManager_Game.instance.Zombie_Ob [ZombieNum], spawnpos_, transform.rotation) as GameObject;

		zombie_.SendMessage ("SetNumber", ZombieNum, SendMessageOptions.DontRequireReceiver);

		NowHaveZombie [ZombieNum]++;

		DataManager.Instance.gameData.Infor_ZombieMake ++;

		SaveAllData_InDataManager ();
		zombie_.transform.parent = OB_2D_ALL.transform;
	}



	// egg

	public void MakeZombie_EGG (int ZombieNum)
	{ 
		// Works like MakeZombie, except that when "touch_mix" is set every tier spawns in the
		// LOCKED rectangle.
		Vector3 spawnpos_;
		if (PlayerPrefs.GetInt ("touch_mix") == 0) {
			spawnpos_.x = UnityEngine.Random.Range (MIN_POS_MAKE.x, MAX_POS_MAKE.x);
			spawnpos_.y = UnityEngine.Random.Range (MIN_POS_MAKE.y, MAX_POS_MAKE.y);
			spawnpos_.z = 0;
		} else {
			spawnpos_.x = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED.x, MAX_POS_MAKE_LOCKED.x);
			spawnpos_.y = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED.y, MAX_POS_MAKE_LOCKED.y);
			spawnpos_.z = 0;
		}
		int type_ = 0;
		if (ZombieNum == 0) {
			type_ = 0;
		} else	if (ZombieNum == 1) {
			type_ = 1;
		} else {
			type_ = 2;
		}

		Instantiate (EffectManager_Game.instance.Effect_ZombieMake [type_], spawnpos_, transform.rotation);

		GameObject zombie_ = Instantiate (EffectManager_Game.instance.Zombie_Ob [ZombieNum], spawnpos_, transform.rotation) as GameObject;

		zombie_.SendMessage ("SetNumber", ZombieNum, SendMessageOptions.DontRequireReceiver);

		NowHaveZombie [ZombieNum]++;

		DataManager.Instance.gameData.Infor_ZombieMake ++;

		SaveAllData_InDataManager ();
		zombie_.transform.parent = OB_2D_ALL.transform;
	}

	// 이펙트 없는 좀비 생성
	public void MakeZombie_NoFx (int ZombieNum, int numb_)
	{
		// Spawns numb_ objects without effects and without changing counts or saving. This suits
		// restoring zombies whose counts are already in NowHaveZombie. A numb_ of zero or less
		// spawns nothing.
		for (int i = 0; i < numb_; i++) {
			Vector3 spawnpos_;
			spawnpos_.x = UnityEngine.Random.Range (MIN_POS_MAKE.x, MAX_POS_MAKE.x);
			spawnpos_.y = UnityEngine.Random.Range (MIN_POS_MAKE.y, MAX_POS_MAKE.y);
			spawnpos_.z = 0;

			Vector3 pos_set;

			if (PlayerPrefs.GetInt ("touch_mix") == 0) {
				pos_set.x = UnityEngine.Random.Range (MIN_POS_MAKE.x, MAX_POS_MAKE.x);
				pos_set.y = UnityEngine.Random.Range (MIN_POS_MAKE.y, MAX_POS_MAKE.y);
				pos_set.z = 0;
			} else {

				if (ZombieNum == 0) {
					pos_set.x = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED.x, MAX_POS_MAKE_LOCKED.x);
					pos_set.y = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED.y, MAX_POS_MAKE_LOCKED.y);
					pos_set.z = 0;
				} else {

					pos_set.x = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED_ZOMBIE.x, MAX_POS_MAKE_LOCKED_ZOMBIE.x);
					pos_set.y = UnityEngine.Random.Range (MIN_POS_MAKE_LOCKED_ZOMBIE.y, MAX_POS_MAKE_LOCKED_ZOMBIE.y);
					pos_set.z = 0;
				}
			}

			spawnpos_ = pos_set;

			GameObject zombie_ = Instantiate (EffectManager_Game.instance.Zombie_Ob [ZombieNum], spawnpos_, transform.rotation) as GameObject;

			zombie_.SendMessage ("SetNumber", ZombieNum, SendMessageOptions.DontRequireReceiver);

			zombie_.transform.parent = OB_2D_ALL.transform;
		}
	}



	public void MakeZombie_Btn_Egg (int ZombieNum)
	{


		if (Mixing == false) {

			// Needs at least one egg. The egg is taken from DataStreamManager, not from this
			// class's balances.
			if (DataStreamManager.instance.NowEgg > 0 ) {

				if (EGG_NUMB < MAX_EGG) {
					// The egg count is reduced before MakeZombie_EGG saves, so this
					// decrement is in that save.
					DataStreamManager.instance.NowEgg--;
					MakeZombie_EGG (ZombieNum);

					UIEF_W_Script.instance.Make_UI_Effect (0);
				}
			} else {

			}
		}
	}



	/// <summary>
	/// Spawns a Food_Ob[1] pickup with effect 5 and hands it Gemnum through SETFOODNUM. Gem itself
	/// is not changed here.
	/// </summary>
	public void MakeGem (int Gemnum)
	{
		Vector3 spawnpos_;

		spawnpos_.x = UnityEngine.Random.Range (MIN_POS_MAKE.x, MAX_POS_MAKE.x);
		spawnpos_.y = UnityEngine.Random.Range (MIN_POS_MAKE.y, MAX_POS_MAKE.y);
		spawnpos_.z = 0;

		Instantiate (EffectManager_Game.instance.Effect_Make [5], spawnpos_, transform.rotation);

		GameObject gem_ = Instantiate (EffectManager_Game.instance.Food_Ob [1], spawnpos_, transform.rotation) as GameObject;

		gem_.SendMessage ("SETFOODNUM", Gemnum, SendMessageOptions.DontRequireReceiver);

		gem_.transform.parent = OB_2D_ALL.transform;
	}

	/// <summary>
	/// Spawns a Food_Ob[0] pickup with effect 2 carrying Znum. Food is not changed here.
	/// </summary>
	public void MakeZvirus (int Znum)
	{
		Vector3 spawnpos_;

		spawnpos_.x = UnityEngine.Random.Range (MIN_POS_MAKE.x, MAX_POS_MAKE.x);
		spawnpos_.y = UnityEngine.Random.Range (MIN_POS_MAKE.y, MAX_POS_MAKE.y);
		spawnpos_.z = 0;

		Instantiate (EffectManager_Game.instance.Effect_Make [2], spawnpos_, transform.rotation);

		GameObject food_ = Instantiate (EffectManager_Game.instance.Food_Ob [0], spawnpos_, transform.rotation) as GameObject;

		food_.SendMessage ("SETFOODNUM", Znum, SendMessageOptions.DontRequireReceiver);

		food_.transform.parent = OB_2D_ALL.transform;
	}

	// 좀비 개발
	private void toreserch_zombie (int zomnumb_)
	{
		// Buys a tier with Money at ITEM_BUY_PRICE and unlocks it. Unlike FirstCheck_DevZombie, it
		// records no discovery and posts nothing.
		int itemprice_ = DataTableManager.Instance.refZombie [zomnumb_].ITEM_BUY_PRICE;
		if (Money >= itemprice_) {
			Money = Money - itemprice_;
			DataManager.Instance.gameData.zombie_unlock [zomnumb_] = true;
			SaveAllData_InDataManager ();

			SetUI ();
			UIEF_W_Script.instance.Make_UI_Effect (0);
		} else {

		}
	}
	// 좀비 업그레이드
	private void toupgrade_zombie (int zomnumb_)
	{
		// Raises zombie_lv for the tier, paid in Money at the price from
		// GetReserchZombie_UpgradePrice.
		int itemprice_ = DataBaseScript.instance.GetReserchZombie_UpgradePrice (zomnumb_);

		if (Money >= itemprice_) {
			Money = Money - itemprice_;
			DataManager.Instance.gameData.zombie_lv [zomnumb_]++;
			SaveAllData_InDataManager ();

			SetUI ();
			UIEF_W_Script.instance.Make_UI_Effect (0);
			EffectManager.instance.AudioPlay (4);
        } else {

		}
	}



	// 생산시설 업그레이드
	private void Lab_Upgrade (int u_numb)
	{
		// Every lab and building upgrade follows the same steps: check the balance, deduct, raise
		// the level, save, redraw, then GETLABDATA. GETLABDATA makes HumanNum_Max, Damage_Gun and
		// the tier chances reflect the new level. Too little Money does nothing.
		int itemprice_ = DataBaseScript.instance.GetPrice_Upgrade_Lab (u_numb);

		if (Money >= itemprice_) {
			Money = Money - itemprice_;
			DataManager.Instance.gameData.lab_lv [u_numb]++;
			SaveAllData_InDataManager ();

			SetUI ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			GETLABDATA ();
			EffectManager.instance.AudioPlay (4);
		} else {

		}
	}

	// 생산시설 업그레이드
	private void Lab_Upgrade_Zomdevup (int u_numb)
	{
		// Same steps, paid in Alien.
		int itemprice_ = DataBaseScript.instance.GetPrice_Upgrade_Lab_Zomdevup (u_numb);

		if (Alien >= itemprice_) {
			Alien = Alien - itemprice_;
			DataManager.Instance.gameData.lab_lv [u_numb]++;
			SaveAllData_InDataManager ();

			SetUI ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			GETLABDATA ();
			EffectManager.instance.AudioPlay (4);
		} else {

		}
	}


	// 생산시설 업그레이드
	private void Lab_Upgrade_With_ZVirus (int u_numb)
	{
		// Same steps, paid in Food.
		int itemprice_ = DataBaseScript.instance.GetPrice_Upgrade_Lab_ZVirus (u_numb);
		if (Food >= itemprice_) {
			Food = Food - itemprice_;
			DataManager.Instance.gameData.lab_lv [u_numb]++;
			SaveAllData_InDataManager ();

			SetUI ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			GETLABDATA ();
			EffectManager.instance.AudioPlay (4);
		} else {

		}
	}

	// 리서치 3
	private void Reserch3_Upgrade (int u_numb)
	{
		// Paid in Gem. FirstBuy_ is read before reserch_unlock is set, so the complete effect uses
		// variant 1 on the first purchase and variant 0 afterwards. DataStreamManager then reloads
		// the research timers and buffs, and the side buttons are redrawn.
		int itemprice_ = DataBaseScript.instance.GetPrice_Upgrade_Reserch_3 (u_numb);

		if (Gem >= itemprice_) {

			bool FirstBuy_ = false;
			if (DataManager.Instance.gameData.reserch_unlock [u_numb] == false) {
				FirstBuy_ = true;
			} else {
				FirstBuy_ = false;
			}

			Gem = Gem - itemprice_;
			DataManager.Instance.gameData.reserch_lv [u_numb]++;
			DataManager.Instance.gameData.reserch_unlock [u_numb] = true;

			SaveAllData_InDataManager ();
			SetUI ();
			UIEF_W_Script.instance.Make_UI_Effect (0);

			GETLABDATA ();

			DataStreamManager.instance.SetTimeData_Research_data ();
			DataStreamManager.instance.GetBuffData ();
			Buff_SideBtn_Manager.instance.Set_ONOFF_BTN ();

			EffectManager.instance.AudioPlay (4);

			if (FirstBuy_) {
				EffectManager_Game.instance.Make_Effect_Complete (u_numb, 1);
			} else {
				EffectManager_Game.instance.Make_Effect_Complete (u_numb, 0);
			}

		} else {

		}
	}

	// 빌딩
	private void Building_Upgrade (int u_numb)
	{
		// Building level paid in Money; the next two methods pay in Bone and Gem.
		int itemprice_ = DataBaseScript.instance.GetPrice_Upgrade_Building (u_numb);

		if (Money >= itemprice_) {
			Money = Money - itemprice_;
			DataManager.Instance.gameData.building_lv [u_numb]++;
			SaveAllData_InDataManager ();

			SetUI ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			GETLABDATA ();

			EffectManager.instance.AudioPlay (4);

		} else {

		}
	}

	// 빌딩2
	private void Building_Upgrade_2 (int u_numb)
	{
		int itemprice_ = DataBaseScript.instance.GetPrice_Upgrade_Building_bone (u_numb);

		if (Bone >= itemprice_) {
			Bone = Bone - itemprice_;
			DataManager.Instance.gameData.building_lv [u_numb]++;
			SaveAllData_InDataManager ();

			SetUI ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			GETLABDATA ();

			EffectManager.instance.AudioPlay (4);

		} else {

		}
	}

	// 빌딩3
	private void Building_Upgrade_3 (int u_numb)
	{
		int itemprice_ = DataBaseScript.instance.GetPrice_Upgrade_Building_gem (u_numb);

		if (Gem >= itemprice_) {
			Gem = Gem - itemprice_;
			DataManager.Instance.gameData.building_lv [u_numb]++;
			SaveAllData_InDataManager ();

			SetUI ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			GETLABDATA ();

			EffectManager.instance.AudioPlay (4);
		} else {

		}
	}
	// 무기 관련 칸
	// 무기구매
	private void Buy_Weapons_c (int b_numb)
	{
		// GetPrice_Weapons returns an array: entry 0 is the buy price and entry 1 the upgrade
		// price. This method pays in Cd, and the weapon objects are redrawn after the unlock.
		int price_ = DataBaseScript.instance.GetPrice_Weapons (b_numb) [0];

		if (price_ <= Cd) {
			Cd = Cd - price_;
			DataManager.Instance.gameData.weapon_unlock [b_numb] = true;
			SaveAllData_InDataManager ();

			SetUI ();
			UIEF_W_Script.instance.Make_UI_Effect (0);

			EffectManager.instance.AudioPlay (4);

			SetObject_Weapons ();
		}
	}
	/// <summary>
	/// Unlocks weapons 1 and 5 at no cost, then saves and redraws.
	/// </summary>
	public void GetWeapons_Free_1_5 ()
	{
		DataManager.Instance.gameData.weapon_unlock [1] = true;
		DataManager.Instance.gameData.weapon_unlock [5] = true;
		SaveAllData_InDataManager ();
		SetUI ();
		EffectManager.instance.AudioPlay (4);
		SetObject_Weapons ();

	}
	/// <summary>
	/// Same as Buy_Weapons_c, but paid in Alien.
	/// </summary>
	private void Buy_Weapons_a (int b_numb)
	{
		int price_ = DataBaseScript.instance.GetPrice_Weapons (b_numb) [0];

		if (price_ <= Alien) {
			Alien = Alien - price_;
			DataManager.Instance.gameData.weapon_unlock [b_numb] = true;
			SaveAllData_InDataManager ();

			SetUI ();
			UIEF_W_Script.instance.Make_UI_Effect (0);
			EffectManager.instance.AudioPlay (4);

			SetObject_Weapons ();
		}
	}

	// 무기강화
	private void Upgrade_Weapons_c (int u_numb)
	{
		// Raises weapon_Lv using price entry 1, paid in Cd; Upgrade_Weapons_a pays in Alien.
		int price_ = DataBaseScript.instance.GetPrice_Weapons (u_numb) [1];

		if (price_ <= Cd) {
			Cd = Cd - price_;
			DataManager.Instance.gameData.weapon_Lv [u_numb]++;
			SaveAllData_InDataManager ();

			SetUI ();
			UIEF_W_Script.instance.Make_UI_Effect (0);
			EffectManager.instance.AudioPlay (4);
		}
	}

	private void Upgrade_Weapons_a (int u_numb)
	{
		int price_ = DataBaseScript.instance.GetPrice_Weapons (u_numb) [1];

		if (price_ <= Alien) {
			Alien = Alien - price_;
			DataManager.Instance.gameData.weapon_Lv [u_numb]++;
			SaveAllData_InDataManager ();

			SetUI ();
			UIEF_W_Script.instance.Make_UI_Effect (0);
			EffectManager.instance.AudioPlay (4);
		}
	}

	private void Plus_Upgrade ()
	{
		// Uses the tier stored by selectbot_zombieupinfor.
		int zomnumb_ = SelectedZombieNumber;
		int price_ = DataBaseScript.instance.GetPrice_Plus (zomnumb_);

		if (Virus_Pupple >= price_) {
			Virus_Pupple = Virus_Pupple - price_;
			DataManager.Instance.gameData.zombie_plus [zomnumb_]++;
			SaveAllData_InDataManager ();

			SetUI ();
			UIEF_W_Script.instance.Make_UI_Effect (0);
			EffectManager.instance.AudioPlay (4);

			// Redraws the info panel so the new zombie_plus value shows.
			ZombieInfor_Script.instance.SetUI_ZombieInfor ();
		} else {

		}
	}



	/// <summary>
	/// Recomputes every derived value after a level change and asks DataStreamManager to reload its
	/// stream and research timers.
	/// </summary>
	public void GETLABDATA ()
	{
		HumanNum_Max = DataBaseScript.instance.GetHumanNumb ();
		Damage_Gun = DataBaseScript.instance.GetLobbyDamage ();

		DataStreamManager.instance.GetDataStream ();
		DataStreamManager.instance.SetTimeData_Research_data ();

		PERSENT_MAKE_ZOMBIE_2 = (int)(DataBaseScript.instance. GetData_Lab_Data (6)*100);
		PERSENT_MAKE_ZOMBIE_3 = (int)(DataBaseScript.instance. GetData_Lab_Data (7)*100);
		PERSENT_MAKE_ZOMBIE_4 = (int)(DataBaseScript.instance. GetData_Lab_Data (8)*100);
		PERSENT_MAKE_ZOMBIE_5 = (int)(DataBaseScript.instance. GetData_Lab_Data (9)*100);
		PERSENT_MAKE_ZOMBIE_6 = (int)(DataBaseScript.instance. GetData_Lab_Data (10)*100);
		PERSENT_MAKE_ZOMBIE_7 = (int)(DataBaseScript.instance. GetData_Lab_Data (11)*100);
		PERSENT_MAKE_ZOMBIE_8 = (int)(DataBaseScript.instance. GetData_Lab_Data (12)*100);
	}


	// 스테이지별 시작 관련
	private void playgame (int num_)
	{
		// The game scene reads its setup from PlayerPrefs: mode 0, the stage and the Get* totals
		// reset to 0. It needs at least one zombie, and nothing is saved here.
		if (DataBaseScript.instance.Have_ZombieNumber () > 0) {
			PlayerPrefs.SetInt ("GameMode", 0);
			PlayerPrefs.SetInt ("GameStage", num_);
			PlayerPrefs.SetInt ("GetGold", 0);
			PlayerPrefs.SetInt ("GetBone", 0);
			PlayerPrefs.SetInt ("GetGem", 0);
			PlayerPrefs.SetInt ("GetVirus_Pupple", 0);
			PlayerPrefs.SetInt("mission_first", 0);

			PlayerPrefs.SetInt ("test_mode", 0);

			Application.LoadLevel ("4_Loading_togame"); 
		} else {
		}
	}




	private void playgame_boss (int num_)
	{
		// There are three paths. A normal start spends a ticket. TestMode starts with no ticket
		// left. Practice starts with test_mode set to 1 and with no ticket and no zombie check.
		if (!Bool_PMODE_MUTANT) {
			if (RAIDTICKET > 0) {
				if (DataBaseScript.instance.Have_ZombieNumber () > 0) {
					// The ticket is spent and saved before the scene changes.
					RAIDTICKET -- ;
					SaveAllData_InDataManager ();

					PlayerPrefs.SetInt ("GameMode", 1);
					PlayerPrefs.SetInt ("GameStage", num_);
					PlayerPrefs.SetInt ("GetGold", 0);
					PlayerPrefs.SetInt ("GetBone", 0);
					PlayerPrefs.SetInt ("GetGem", 0);
					PlayerPrefs.SetInt ("GetVirus_Pupple", 0);
					PlayerPrefs.SetInt("mission_first", 0);
					PlayerPrefs.SetInt ("test_mode", 0);
					Application.LoadLevel ("4_Loading_togame");
				} else {
				}
			} else if (TestMode) {
				// This path performs no zombie check and leaves GetGold, the other Get* keys and
				// test_mode at their previous values.
				SaveAllData_InDataManager ();
				PlayerPrefs.SetInt("mission_first", 0);
				PlayerPrefs.SetInt ("GameMode", 1);
				PlayerPrefs.SetInt ("GameStage", num_);
				Application.LoadLevel ("4_Loading_togame");
			}
		} else {
			// Practice path: no ticket is spent and "test_mode" is set to 1.
			SaveAllData_InDataManager ();

			PlayerPrefs.SetInt ("GameMode", 1);
			PlayerPrefs.SetInt ("GameStage", num_);
			PlayerPrefs.SetInt ("GetGold", 0);
			PlayerPrefs.SetInt ("GetBone", 0);
			PlayerPrefs.SetInt ("GetGem", 0);
			PlayerPrefs.SetInt ("GetVirus_Pupple", 0);
			PlayerPrefs.SetInt("mission_first", 0);
			PlayerPrefs.SetInt ("test_mode", 1);
			Application.LoadLevel ("4_Loading_togame");

		}
	}

	private void playgame_alien (int num_)
	{
		// Mode 2 mirrors playgame_boss; its TestMode path also leaves "mission_first" unchanged.
		if (!Bool_PMODE_ALIEN) {
			if (RAIDTICKET > 0) {
				if (DataBaseScript.instance.Have_ZombieNumber () > 0) {
					RAIDTICKET -- ;
					SaveAllData_InDataManager ();

					PlayerPrefs.SetInt ("GameMode", 2);
					PlayerPrefs.SetInt ("GameStage", num_);
					PlayerPrefs.SetInt ("GetGold", 0);
					PlayerPrefs.SetInt ("GetBone", 0);
					PlayerPrefs.SetInt ("GetGem", 0);
					PlayerPrefs.SetInt ("GetVirus_Pupple", 0);
					PlayerPrefs.SetInt("mission_first", 0);
					PlayerPrefs.SetInt ("test_mode", 0);
					Application.LoadLevel ("4_Loading_togame");
				} else {
				}
			} else if (TestMode) {
				SaveAllData_InDataManager ();
				PlayerPrefs.SetInt ("GameMode", 2);
				PlayerPrefs.SetInt ("GameStage", num_);
				Application.LoadLevel ("4_Loading_togame");
			}
		} else {
			SaveAllData_InDataManager ();
			PlayerPrefs.SetInt ("GameMode", 2);
			PlayerPrefs.SetInt ("GameStage", num_);
			PlayerPrefs.SetInt ("GetGold", 0);
			PlayerPrefs.SetInt ("GetGem", 0);
			PlayerPrefs.SetInt ("GetBone", 0);
			PlayerPrefs.SetInt ("GetVirus_Pupple", 0);
			PlayerPrefs.SetInt("mission_first", 0);
			PlayerPrefs.SetInt ("test_mode", 1);
			Application.LoadLevel ("4_Loading_togame");
		}
	}

	private void DestoryAll ()
	{
		// Sends BOOMEGG and then MagActive to every object under OB_2D_ALL.
		OB_2D_ALL.BroadcastMessage ("BOOMEGG", SendMessageOptions.DontRequireReceiver);
		OB_2D_ALL.BroadcastMessage ("MagActive", SendMessageOptions.DontRequireReceiver);
	}

	public void DeletZombies (int zombieindex_, int zombienum_)
	{
		// Stored before the broadcast so receivers can read the count during DELETEZOM.
		DeleteZombieNumb = zombienum_;
		OB_2D_ALL.BroadcastMessage ("DELETEZOM", zombieindex_, SendMessageOptions.DontRequireReceiver);
	}

	public void DeletZombies_All (int zombieindex_)
	{
		// Every object under OB_2D_ALL gets DEATH_ALL with the tier index.
		OB_2D_ALL.BroadcastMessage ("DEATH_ALL", zombieindex_, SendMessageOptions.DontRequireReceiver);
	}


	public void MixZom_ (int zombieindex_)
	{
		// A mix needs at least two zombies of the tier. StartCoroutine is given the method name as
		// a string, so it can be stopped by that name.
		if (NowHaveZombie [zombieindex_] >= 2) {
			OB_2D_ALL.BroadcastMessage ("MIX_ALL", zombieindex_, SendMessageOptions.DontRequireReceiver);
			StartCoroutine ("WaitMixZombie", zombieindex_);
			EffectSound_Game.instance.AudioPlay (4);
		}
	}

	/// <summary>
	/// Pause between the removal and the creation in WaitMixZombie, set from "Mixfast" on each run.
	/// </summary>
	float next_mix_zom_time_ = 1.3f;
	IEnumerator WaitMixZombie (int znum_)
	{
		// Set before the first wait, so buttons stay blocked for the whole mix.
		Mixing = true;
		yield return new WaitForSeconds (0.4f);

		// The counts are read before any removal: 5 zombies of tier 3 give 2 pairs and 1 left
		// over.
		int nextnum_ = NowHaveZombie [znum_] / 2;
		int nownum_ = NowHaveZombie [znum_] % 2;

		DeletZombies_All (znum_);
		RoomAni.SetBool ("WORKING", true);

		// "Mixfast" at 0 waits 1.3 seconds; any other value waits 0.1 seconds.
		if (PlayerPrefs.GetInt ("Mixfast") == 0) {
			next_mix_zom_time_ = 1.3f;
		} else {
			next_mix_zom_time_ = 0.1f;
		}
		yield return new WaitForSeconds (next_mix_zom_time_);
		RoomAni.SetBool ("WORKING", false);
        
		// Both rolls happen once per mix, so every pair in one mix gets the same step-up and
		// double-make outcome.
		int stepuproll_ = UnityEngine.Random.Range (0, 100);
		int twomakeroll_ = UnityEngine.Random.Range (0, 100);

		for (int i = 0; i < nextnum_; i++) {

			// A value of 1 makes tier znum_+1; a step-up makes 2, giving tier znum_+2, which needs
			// that tier unlocked. In the example above, the 2 pairs from tier 3 become two tier-4
			// zombies, or two tier-5 zombies on a step-up.
			int UP_PLUS_ZOMBIE = 1;
			if (DataManager.Instance.gameData.zombie_unlock [znum_ + 2]
			    && DataManager.Instance.gameData.reserch_unlock [4]
			    && PlayerPrefs.GetInt ("touch_b1") == 0
			    && stepuproll_ <= Buff_SideBtn_Manager.instance.Persent_OneStepup) {
				UP_PLUS_ZOMBIE = 2;
				UIEF_W_Script.instance.FX_STONE_BUFF (4);


			}

			MakeZombie (znum_ + UP_PLUS_ZOMBIE);

			if (DataManager.Instance.gameData.reserch_unlock [5]
			    && PlayerPrefs.GetInt ("touch_b2") == 0
			    && twomakeroll_ <= Buff_SideBtn_Manager.instance.Persent_TwoMake) {
				// The extra zombie has the same tier as the pair's result.
				MakeZombie (znum_ + UP_PLUS_ZOMBIE);

				UIEF_W_Script.instance.FX_STONE_BUFF (5);

			}
		}
		// The leftover is remade at its own tier through MakeZombie, which counts it again in
		// NowHaveZombie.
		for (int i = 0; i < nownum_; i++) {
			
			MakeZombie (znum_);
		}
		// The discovery check uses znum_+1 even when a step-up made znum_+2.
		FirstCheck_DevZombie (znum_ + 1);

		Mixing = false;
	}

	private void toexit ()
	{

		// Ends the plugin session, then quits through EXITAPP after 0.1 seconds.
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession (); StartCoroutine ("EXITAPP");

	}
	IEnumerator EXITAPP ()
	{
		yield return new WaitForSeconds (0.1f);
		Application.Quit ();
	}

	private void tox ()
	{
		// Closes the exit prompt back to normal play.
		GameState_ALL = 1;
		SetUI ();
	}




	private void togo_review ()
	{
		// The review is marked done before the store page opens.
		tox_review ();

		Application.OpenURL (Main_Vip.instance.URL_REVIEW_END);
	}

	private void tox_review ()
	{
		
		// With "review_end" at 1, Check_Review picks normal play on every later Start.
		PlayerPrefs.SetInt ("review_end", 1);

		GameState_ALL = 1;

		SetUI ();
	}


	// 광고 보상 버프
	public void ViewBuff (int buffnum)
	{
		// Turns the slot on for 600 seconds and saves. It does not call SetBtn_Buff, so the labels
		// change on the next frame while the On/Off buttons wait for the next SetBtn_Buff call.
		DataStreamManager.instance.TimeBuff [buffnum] = 600;
		DataStreamManager.instance.BuffBool [buffnum] = true;
		SaveAllData_InDataManager ();
	}


	private void SetBuff1 ()
	{
		// With INAPP[4] above 0, slot 0 is turned on for 60000 seconds without a video. Otherwise
		// a video is requested; Buff_1 sets the same slot for 600 seconds with the same UI steps.
		if (DataManager.Instance.gameData.INAPP [4] > 0) {

			DataStreamManager.instance.TimeBuff [0] = 60000;
			DataStreamManager.instance.BuffBool [0] = true;
			SetBtn_Buff ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			SaveAllData_InDataManager ();

			EffectManager.instance.AudioPlay (1);

		} else {

			UnityAds_GSS.instance.ViewViedeo_buff1 ();

		}


	}
	public void Buff_1 ()
	{
		DataStreamManager.instance.TimeBuff [0] = 600;
		DataStreamManager.instance.BuffBool [0] = true;
		SetBtn_Buff ();
		UIEF_W_Script.instance.Make_UI_Effect (0);
		SaveAllData_InDataManager ();
		EffectManager.instance.AudioPlay (1);
	}


	private void SetBuff2 ()
	{
		// Same rule as SetBuff1, for slot 1 and ViewViedeo_buff2; Buff_2 is its 600-second
		// version.
		if (DataManager.Instance.gameData.INAPP [4] > 0) {
			DataStreamManager.instance.TimeBuff [1] = 60000;
			DataStreamManager.instance.BuffBool [1] = true;
			SetBtn_Buff ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			SaveAllData_InDataManager ();
			EffectManager.instance.AudioPlay (1);
		} else {


			UnityAds_GSS.instance.ViewViedeo_buff2 ();

		}

	}
	private void SetBuff3 ()
	{
		// Costs 100 Gem for slot 2 for 600 seconds. Too few Gem does nothing.
		if (Gem >= 100) {
			Gem -= 100;
			DataStreamManager.instance.TimeBuff [2] = 600;
			DataStreamManager.instance.BuffBool [2] = true;
			SetBtn_Buff ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			SaveAllData_InDataManager ();
			EffectManager.instance.AudioPlay (1);

		} else {

		}

	}

	private void SetBuff4 ()
	{
		// Costs 200 Gem for slot 3 for 300 seconds. Slot 3 also shows Virus_Box through
		// Check_Buff_Box.
		if (Gem >= 200) {
			Gem -= 200;
			DataStreamManager.instance.TimeBuff [3] = 300;
			DataStreamManager.instance.BuffBool [3] = true;
			SetBtn_Buff ();

			UIEF_W_Script.instance.Make_UI_Effect (0);

			SaveAllData_InDataManager ();
			EffectManager.instance.AudioPlay (1);
		} else {

		}

	}

	public void Buff_2 ()
	{
		DataStreamManager.instance.TimeBuff [1] = 600;
		DataStreamManager.instance.BuffBool [1] = true;
		SetBtn_Buff ();

		UIEF_W_Script.instance.Make_UI_Effect (0);

		SaveAllData_InDataManager ();
		EffectManager.instance.AudioPlay (1);
	}



	public void GetAdsReward_gem(){
		// Grants 5 Gem and sets slot 17 to 300 seconds, then saves, refreshes the video button and
		// closes the panel.
		Gem += 5;

		DataStreamManager.instance.TimeBuff [17] = 300;
		DataStreamManager.instance.BuffBool [17] = true;

		SaveAllData_InDataManager ();

		EffectManager.instance.SystemMessage_Gem (5+(""), 0);
		EffectManager.instance.AudioPlay (1);

		Game_Option.instance.Check_Video_Btn();
		CloseUI ();
	}
	public void GetAdsReward_zvirus(){
		// Sets slot 18 to 300 seconds and grants 200 Food.
		DataStreamManager.instance.TimeBuff [18] = 300;
		DataStreamManager.instance.BuffBool [18] = true;

		Food += 200;
		SaveAllData_InDataManager ();

		EffectManager.instance.SystemMessage ("+200 "+ DataTableManager.Instance.GetLanguageData(215), 8);
		EffectManager.instance.AudioPlay (1);

		Game_Option.instance.Check_Video_Btn();
	}

	public void GetAdsReward_key(){
		// Sets slot 19 to 300 seconds and fills RAIDTICKET to Max_Raid_Ticekt.
		DataStreamManager.instance.TimeBuff [19] = 300;
		DataStreamManager.instance.BuffBool [19] = true;
		RAIDTICKET = DataBaseScript.instance.Max_Raid_Ticekt();
		SaveAllData_InDataManager ();

		EffectManager.instance.SystemMessage ("FULL : " + DataTableManager.Instance.GetLanguageData(307), 8);
		EffectManager.instance.AudioPlay (1);

		Game_Option.instance.Check_Video_Btn();
	}

	public void GetAdsReward_Alien(){
		// Sets slot 16 to 300 seconds and grants 20 Alien.
		DataStreamManager.instance.TimeBuff [16] = 300;
		DataStreamManager.instance.BuffBool [16] = true;

		Alien += 20;
		SaveAllData_InDataManager ();

		EffectManager.instance.SystemMessage ("+20 "+DataTableManager.Instance.GetLanguageData(319), 8);
		EffectManager.instance.AudioPlay (1);

		Game_Option.instance.Check_Video_Btn();
	}









	public void GetGem_InGame (int GemNumb)
	{
		// Each in-game reward below adds to a live balance and saves at once, so the amount is on
		// disk even if the scene changes right after.
		Gem += GemNumb;

		SaveAllData_InDataManager ();
	}

	public void GetFood_InGame_Buff (int getfood)
	{
		Food += getfood;

		SaveAllData_InDataManager ();
	}
	public void GetGem_InGame_Buff (int getgem_ins)
	{
		Gem += getgem_ins;

		SaveAllData_InDataManager ();
	}
	public void GetGem_InGame_Unlimit (int GemNumb)
	{
		// Same as GetGem_InGame, but saved through SaveAllData_InDataManager_Unlimit.
		Gem += GemNumb;

		SaveAllData_InDataManager_Unlimit ();
	}
}
