/*
 * Runs once when the scene starts and compares the stored USERID preference with two ID lists set
 * in the inspector. A match in either list zeroes the first seven INAPP entries of the shared game
 * data and saves it both locally and to the cloud. A match in BAN_USER_OUT also quits the
 * application after saving.
 */
using UnityEngine;

public class Check_Reset_User : MonoBehaviour 
{
	public string[] BAN_USER;
	public string[] BAN_USER_OUT;
	
	void Start()
	{
		Check_Ban_User();
	}
	
	void Check_Ban_User()
	{
		for(int i=0; i<BAN_USER.Length; i++)
		{
			if(BAN_USER[i] == PlayerPrefs.GetString("USERID"))
			{
				Singleton<DataManager>.Instance.gameData.INAPP[0] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[1] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[2] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[3] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[4] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[5] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[6] = 0;
				Singleton<DataManager>.Instance.SaveData();
				Singleton<DataManager>.Instance.SaveData_Cloud();
			}
		}
		// The two lists are checked independently, so an ID present in both is reset twice and
		// then quits. A duplicate ID within one list repeats the reset and saves.
		for(int i=0; i<BAN_USER_OUT.Length; i++)
		{
			if(BAN_USER_OUT[i] == PlayerPrefs.GetString("USERID"))
			{
				Singleton<DataManager>.Instance.gameData.INAPP[0] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[1] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[2] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[3] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[4] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[5] = 0;
				Singleton<DataManager>.Instance.gameData.INAPP[6] = 0;
				Singleton<DataManager>.Instance.SaveData();
				Singleton<DataManager>.Instance.SaveData_Cloud();
				Application.Quit();
			}
		}
	}
}
