/*
 * Keeps game timers running across scenes: egg production, raid-ticket refill, twenty buff
 * countdowns and three research count-ups. Awake makes the object persistent and publishes the
 * static instance. Start caches durations and limits from DataBaseScript and takes counts and
 * timer arrays from the shared game data. Update advances every timer by Time.deltaTime each
 * frame. When the GamePlay scene is loaded, it also pushes changes to that scene's UI scripts.
 */
using UnityEngine;
using System;
public class DataStreamManager : MonoBehaviour 
{
	public static DataStreamManager instance;
	
	
	/// <summary>
	/// TimeMakeEgg is the seconds per egg; TimeMakeEgg_Stream collects elapsed time toward the next
	/// one.
	/// </summary>
	public float TimeMakeEgg;
	public float TimeMakeEgg_Stream;
	public int MaxEgg;
	public int NowEgg;
	public float Added_Playtime;
	
	/// <summary>
	/// Seconds left until the next raid ticket, loaded from the saved RaidTime.
	/// </summary>
	public float Time_raid_T;
	public bool raid_T_Bool;
	
	TimeSpan Time_Diffence;
	
	/// <summary>
	/// Slots 16 to 19 are also read by Game_Option for its video-reward timers and buttons.
	/// </summary>
	public float[] TimeBuff = new float[20];
	public bool[] BuffBool = new bool[20];
	
	/// <summary>
	/// Only indices 0 to 2 are used. LB_Bool marks a research as unlocked, and LB_On marks that its
	/// count-up has reached the target.
	/// </summary>
	public float[] Time_LB = new float[10];
	public bool[] LB_Bool = new bool[10];
	public bool[] LB_On = new bool[10];
	
	/// <summary>
	/// Targets cached by SetTimeData_Research_data and compared every frame; call it again if the
	/// limits change.
	/// </summary>
	float gz_time;
	float gg_time;
	float gv_time;
	int max_raidticket_ins;
	
	void Awake()
	{
		// A later-created copy would replace instance.
		DontDestroyOnLoad(this);
		instance = this;
		TimeMakeEgg_Stream = 0;
	}
	
	void Start () 
	{
		Added_Playtime = 0;
		// Caching must happen here before the first Update, because StreamTime compares against
		// these cached values.
		SetTimeData_Research_data();
		GetFirstData();
		GetDataStream();
		GetBuffData();
	}
	
	public void GetBuffData()
	{
		TimeBuff = Singleton<DataManager>.Instance.gameData.LastTime_Buff;
	
		// A positive stored time marks the buff active; this loop only sets flags to true and
		// never clears them.
		for(int i=0; i<20; i++)
		{
			if(TimeBuff[i] >0)
			{
			   BuffBool[i] = true;
			}
		}
		
		LB_Bool[0] = Singleton<DataManager>.Instance.gameData.reserch_unlock[6];
		LB_Bool[1] = Singleton<DataManager>.Instance.gameData.reserch_unlock[7];
		LB_Bool[2] = Singleton<DataManager>.Instance.gameData.reserch_unlock[8];
		
		Time_LB = Singleton<DataManager>.Instance.gameData.LastTime_Etc;
		
		// A count-up already at or past its target is marked ready at once, so StreamTime stops
		// adding to it.
		if(Time_LB[0] >= DataBaseScript.instance.Time_GetZom())
		{
			LB_On[0] = true;
		}
		if(Time_LB[1] >= DataBaseScript.instance.Time_GetGem())
		{
			LB_On[1] = true;
		}
		if(Time_LB[2] >= DataBaseScript.instance.Time_GetZvirus())
		{
		   LB_On[2] = true;
		}
	}
	
	void GetFirstData()
	{
		NowEgg = Singleton<DataManager>.Instance.gameData.egg;
		Time_raid_T = Singleton<DataManager>.Instance.gameData.RaidTime;
	}
	
	public void GetDataStream()
	{
		TimeMakeEgg = DataBaseScript.instance.GetEggMakeTime();
		MaxEgg = DataBaseScript.instance.GetDataMaxEgg();
	}
	
	void Update () 
	{
		StreamTime();
	}
	
	public void SetTimeData_Research_data()
	{
		gz_time = DataBaseScript.instance.Time_GetZom();
		gg_time = DataBaseScript.instance.Time_GetGem();
		gv_time = DataBaseScript.instance.Time_GetZvirus();
		max_raidticket_ins = DataBaseScript.instance.Max_Raid_Ticekt();
	}
	
	void StreamTime()
	{
		Added_Playtime += Time.deltaTime;
		
		// At the cap, production pauses and any partial progress is kept. On reaching the
		// interval, the overshoot is dropped. Example: with 30 s per egg, a frame that takes the
		// stream to 30.02 adds one egg and resets it to 0.
		if(MaxEgg > NowEgg)
		{
			TimeMakeEgg_Stream += Time.deltaTime;
			
			if(TimeMakeEgg <= TimeMakeEgg_Stream)
			{
				NowEgg ++;
				TimeMakeEgg_Stream = 0;
			}
		}
		
		for(int i=0; i<20; i++)
		{
			if(BuffBool[i])
			{
				// A buff reaching zero or below is clamped to 0 and deactivated on the next frame,
				// and in GamePlay the buff and video buttons are refreshed.
				if(TimeBuff[i] > 0)
				{
				   TimeBuff[i] -= Time.deltaTime;
				}
				else if(BuffBool[i])
				{
				   TimeBuff[i] = 0;
				   BuffBool[i] = false;
				
				   if(Application.loadedLevelName == "GamePlay")
				   {
				      Game_Script_GZ.instance.SetBtn_Buff();
				      Game_Option.instance.Check_Video_Btn();
				   }
				}
			}
		}
		
		
		// Refill runs only below the cached ticket maximum. When the timer runs out, it restarts
		// at RAID_TIME and grants one ticket. Inside GamePlay the grant goes through
		// Game_Script_GZ and is saved; elsewhere it goes directly into the game data.
		if(Singleton<DataManager>.Instance.gameData.RaidTicket < max_raidticket_ins)
		{
		    if(Time_raid_T > 0)
		    {
		       Time_raid_T -= Time.deltaTime;
		    }
		    else
		    {
			   Time_raid_T = DataBaseScript.instance.RAID_TIME;
			   
			   if(Application.loadedLevelName == "GamePlay")
			   {
			      Game_Script_GZ.instance.RAIDTICKET ++;
			      Game_Script_GZ.instance.SaveAllData_InDataManager();
			   }
			   else
			   {
			      Singleton<DataManager>.Instance.gameData.RaidTicket ++;
			   }
		    }
		}
		
		// Example: with a target of 600 and a value of 599.99, a 0.02 s frame gives 600.01. On the
		// next frame 600 > 600.01 fails, so the value is clamped to 600 and LB_On becomes true.
		if(LB_Bool[0] == true && LB_On[0] == false)
		{
			if(gz_time > Time_LB[0])
			{
				Time_LB[0] += Time.deltaTime;
			}
			else
			{
				Time_LB[0] = gz_time;
				LB_On[0] = true;
				
				if(Application.loadedLevelName == "GamePlay")
			    {
			      Buff_SideBtn_Manager.instance.Set_ONOFF_BTN();
			    }
			}
		}
		
		if(LB_Bool[1] == true && LB_On[1] == false)
		{
			if(gg_time > Time_LB[1])
			{
				Time_LB[1] += Time.deltaTime;	
			}
			else
			{
				Time_LB[1] = gg_time;
				LB_On[1] = true;
				
				if(Application.loadedLevelName == "GamePlay")
			    {
			      Buff_SideBtn_Manager.instance.Set_ONOFF_BTN();
			    }
			}
		}
		
		if(LB_Bool[2] == true && LB_On[2] == false)
		{
			if(gv_time > Time_LB[2])
			{
				Time_LB[2] += Time.deltaTime;
			}
			else
			{
				Time_LB[2] = gv_time;
				LB_On[2] = true;
				
				if(Application.loadedLevelName == "GamePlay")
			    {
			      Buff_SideBtn_Manager.instance.Set_ONOFF_BTN();
			    }
			}
		}
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			
		}
		else
		{
		}
	}
	
	void GetTimeDiff()
	{
		// DateTime.Parse throws if TIME_SAVE does not hold parseable date text. Only a positive
		// whole number of seconds shortens the raid timer.
		Time_Diffence = DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("TIME_SAVE"));
		
		if((int)Time_Diffence.TotalSeconds>0)
		{
			AddedRaidTime((int)Time_Diffence.TotalSeconds);
			
			Debug.Log("시간감소:" + Time_Diffence.TotalSeconds);
		}
	}
	
	public void AddedRaidTime(int AddedTime_)
	{
		// If the result goes below zero, the next StreamTime grants one ticket and restarts at
		// RAID_TIME, so time beyond one interval is not carried over.
		Time_raid_T -= AddedTime_;
	}
}
