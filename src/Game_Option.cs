/*
 * Drives the options screen. It reflects PlayerPrefs toggles, language, banner type and VIP state
 * onto NGUI widgets, and shows the remaining time of four video-reward buffs read from
 * DataStreamManager. Toggle handlers flip a preference, redraw through SetUI_Option and play a
 * click. Cloud save and load go through Play Game Services when the user is signed in; otherwise
 * they start sign-in. saveend and the error handlers return both the Lobby_Tutorial and the
 * Game_Script_GZ panels to state 0.
 */
using UnityEngine;
using System.Collections;

public class Game_Option : MonoBehaviour 
{
	public static Game_Option instance;
	
	public string URL_FACEBOOK;
	public string URL_MOREGAMES = "http://play.google.com/store/apps/dev?id=DEVELOPER_ID";
	public string URL_NAVER;
	
	public UISprite[] Sprite_ONOFF;
	public UILabel Label_UserName;
	public UILabel Label_UserId;
	public UILabel Label_Version;
	
	public GameObject[] Language_Selected;
	
	public UILabel Label_Banner;
	public UISprite Sprite_Banner;
	
	public GameObject[] UNITYADS_GEM;
	public GameObject[] UNITYADS_ZVIRUS;
	public GameObject[] UNITYADS_KEY;
	public GameObject[] UNITYADS_ALIEN;
	
	public UILabel Label_UA_GEM_TIME;
	public UILabel Label_UA_ZV_TIME;
	public UILabel Label_UA_KEY_TIME;
	public UILabel Label_UA_ALIEN_TIME;
	
	public GameObject[] BTN_VIP;
	
	/// <summary>
	/// Sets GET_VIP_ITEM and saves before redrawing, so SetUI_Vip sees the new flag and shows
	/// BTN_VIP[1] instead of BTN_VIP[0].
	/// </summary>
	public void toget_vip()//////////////////////////////////VIP
	{
		Game_Script_GZ.instance.Gem += 500;
		Singleton<DataManager>.Instance.gameData.GET_VIP_ITEM = true;
		Game_Script_GZ.instance.SaveAllData_InDataManager();
		
		EffectManager.instance.AudioPlay(1);
		
		SetUI_Vip();
		
		EffectManager.instance.SystemMessage_Gem("+500",0);
	}
	
	void SetUI_Vip()
	{
		if(Singleton<DataManager>.Instance.gameData.GET_VIP_ITEM)
		{
			BTN_VIP[0].SetActive(false);
			BTN_VIP[1].SetActive(true);
		}
		else
		{
			BTN_VIP[0].SetActive(true);
			BTN_VIP[1].SetActive(false);
		}
	}
	
	void Awake()
	{
		instance = this;
		
		// Runs in Awake, before any Start, and needs DataManager's game data to be loaded already.
		SetUI_Vip();//////////////////////////////////VIP
	}
	
	void Start () 
	{
		SetUI_Option();
		// Check_Video_Btn and the per-frame timers read DataStreamManager.instance, so that
		// persistent object must already exist.
		Check_Video_Btn();
		
		FPS60.instance.SetFrame();//////////////////////프레임
	}
	
	void Update()
	{
	    SetUI_StreamTime();	
	}
	
	void SetUI_StreamTime()
	{
		// TimeBuff slots 17, 18, 19 and 16 feed the GEM, ZV, KEY and ALIEN labels. Values are
		// truncated to whole seconds before formatting, and this runs every frame.
		Label_UA_GEM_TIME.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[17]);
		Label_UA_ZV_TIME.text = "" +DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[18]);
		Label_UA_KEY_TIME.text = "" +DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[19]);
		Label_UA_ALIEN_TIME.text = "" +DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[16]);
	}
		
	
	public void Check_Video_Btn()
	{
		// In each pair, element 0 shows while the slot is inactive and element 1 while it is
		// active. DataStreamManager calls this when a buff expires so the buttons flip back.
		if(DataStreamManager.instance.BuffBool[17] == false)
		{
			UNITYADS_GEM[0].SetActive(true);
			UNITYADS_GEM[1].SetActive(false);
		}
		else
		{
			UNITYADS_GEM[0].SetActive(false);
			UNITYADS_GEM[1].SetActive(true);
		}
		if(DataStreamManager.instance.BuffBool[18] == false)
		{
			UNITYADS_ZVIRUS[0].SetActive(true);
			UNITYADS_ZVIRUS[1].SetActive(false);
		}
		else
		{
			UNITYADS_ZVIRUS[0].SetActive(false);
			UNITYADS_ZVIRUS[1].SetActive(true);
		}
		if(DataStreamManager.instance.BuffBool[19] == false)
		{
			UNITYADS_KEY[0].SetActive(true);
			UNITYADS_KEY[1].SetActive(false);
		}
		else
		{
			UNITYADS_KEY[0].SetActive(false);
			UNITYADS_KEY[1].SetActive(true);
		}
		if(DataStreamManager.instance.BuffBool[16] == false)
		{
			UNITYADS_ALIEN[0].SetActive(true);
			UNITYADS_ALIEN[1].SetActive(false);
		}
		else
		{
			UNITYADS_ALIEN[0].SetActive(false);
			UNITYADS_ALIEN[1].SetActive(true);
		}
	}
	
	void SetUI_Option()
	{
		Label_UserName.text = "" + Singleton<DataManager>.Instance.gameData.UserName;
		Label_UserId.text = "" + Singleton<DataManager>.Instance.gameData.playerName;
		Label_Version.text = "" + PlayerPrefs.GetString("VERSION");
		
		// An unset preference reads 0. texton1, texton2, bgmoff and effectoff show On at 0, while
		// Mixfast is reversed and shows On when nonzero.
		if(PlayerPrefs.GetInt("texton1") == 0)
		{
			Sprite_ONOFF[0].spriteName = "Btn_On";
		}
		else
		{
			Sprite_ONOFF[0].spriteName = "Btn_Off";
		}
		
		if(PlayerPrefs.GetInt("texton2") == 0)
		{
			Sprite_ONOFF[1].spriteName = "Btn_On";
		}
		else
		{
			Sprite_ONOFF[1].spriteName = "Btn_Off";
		}
		
		if(PlayerPrefs.GetInt("bgmoff") == 0)
		{
			Sprite_ONOFF[2].spriteName = "Btn_On";
		}
		else
		{
			Sprite_ONOFF[2].spriteName = "Btn_Off";
		}
		
		if(PlayerPrefs.GetInt("effectoff") == 0)
		{
			Sprite_ONOFF[3].spriteName = "Btn_On";
		}
		else
		{
			Sprite_ONOFF[3].spriteName = "Btn_Off";
		}
		
		if(PlayerPrefs.GetInt("Mixfast") == 0)
		{
			Sprite_ONOFF[4].spriteName = "Btn_Off";
		}
		else
		{
			Sprite_ONOFF[4].spriteName = "Btn_On";
		}
		
		for(int i=0; i<Language_Selected.Length; i ++)
		{
			Language_Selected[i].SetActive(false);
		}
		// The stored Language value indexes the array directly: unset selects the first entry, and
		// a value beyond the array throws.
		Language_Selected[PlayerPrefs.GetInt("Language")].SetActive(true);
		
		// ADS_BANNER 0 shows TYPE 1 in white; any other value shows TYPE 2 in green.
		if(PlayerPrefs.GetInt("ADS_BANNER") == 0)
		{
			Label_Banner.text = "TYPE 1";
			
			Sprite_Banner.color = Color.white;
		}
		else
		{
			Label_Banner.text = "TYPE 2";
			
			Sprite_Banner.color = Color.green;
		}
	}
	
	/// <summary>
	/// Reloading GamePlay rebuilds the scene with the new language, so nothing is redrawn here.
	/// </summary>
	void BTN_LANGUAGE(int language_)
	{
		EffectManager.instance.AudioPlay(0);
		PlayerPrefs.SetInt("Language", language_);
		Application.LoadLevel("GamePlay");
	}
	
	void tofacebook()
	{
	    Application.OpenURL(URL_FACEBOOK);	
	}
	
	void tomoregames()
	{
	    Application.OpenURL(URL_MOREGAMES);	
	}
	
	void toreview()
	{
	    Application.OpenURL(Main_Vip.instance.URL_REVIEW_END);	
	}
	
	void tocommunity()
	{
	    Application.OpenURL(URL_NAVER);	
	}
	
	/// <summary>
	/// Each toggle handler flips its preference between 0 and 1, redraws all option sprites and
	/// plays click 0.
	/// </summary>
	void Btn_DT_Z()
	{
		if(PlayerPrefs.GetInt("texton1") == 0)
		{
			PlayerPrefs.SetInt("texton1",1);
		}
		else
		{
			PlayerPrefs.SetInt("texton1",0);
		}
		
		SetUI_Option();
		
		EffectManager.instance.AudioPlay_Click(0);
	}
	
	void Btn_GT_H()
	{
		if(PlayerPrefs.GetInt("texton2") == 0)
		{
			PlayerPrefs.SetInt("texton2",1);
		}
		else
		{
			PlayerPrefs.SetInt("texton2",0);
		}
		
		SetUI_Option();
		
		EffectManager.instance.AudioPlay_Click(0);
	}
	
	void Btn_BGM()
	{
		// Background music is also switched at once through BGM_MANAGER. The shown effect players
		// read effectoff on every play, so Btn_EFFECTSOUND needs no such call.
		if(PlayerPrefs.GetInt("bgmoff") == 0)
		{
			PlayerPrefs.SetInt("bgmoff",1);
			BGM_MANAGER.instance.Off_Bgm();
		}
		else
		{
			PlayerPrefs.SetInt("bgmoff",0);
			BGM_MANAGER.instance.On_Bgm();
		}
		
		SetUI_Option();
		
		EffectManager.instance.AudioPlay_Click(0);
	}
	
	void Btn_EFFECTSOUND()
	{
		if(PlayerPrefs.GetInt("effectoff") == 0)
		{
			PlayerPrefs.SetInt("effectoff",1);
		}
		else
		{
			PlayerPrefs.SetInt("effectoff",0);
		}
		
		SetUI_Option();
		
		EffectManager.instance.AudioPlay_Click(0);
	}
	
	void Btn_Mix_fast()
	{
		if(PlayerPrefs.GetInt("Mixfast") == 0)
		{
			PlayerPrefs.SetInt("Mixfast",1);
		}
		else
		{
			PlayerPrefs.SetInt("Mixfast",0);
		}
		
		SetUI_Option();
		
		EffectManager.instance.AudioPlay_Click(0);
	}
	
	void toachieve()
	{
		// When the user is not signed in, this only starts sign-in, and the user must press again
		// afterwards to see the list.
		if(Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.showAchievements();
		}
		else
		{
		   Prime31.PlayGameServices.authenticate();
		}
		
		EffectManager.instance.AudioPlay_Click(0);
	}
	
	void toleader()
	{
		if(Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.showLeaderboards();
		}
		else
		{
		   Prime31.PlayGameServices.authenticate();
		}
		
		EffectManager.instance.AudioPlay_Click(0);
	}
	
	void toadsbanner()
	{
		if(PlayerPrefs.GetInt("ADS_BANNER") == 0)
		{
			PlayerPrefs.SetInt("ADS_BANNER",1);
		}
		else
		{
			PlayerPrefs.SetInt("ADS_BANNER",0);
		}
		
		   SetUI_Option();
		   // After flipping ADS_BANNER, FullAD_Ingame rebuilds the banner so the new type takes
		   // effect.
		   FullAD_Ingame.instance.BannerMake();
		
		EffectManager.instance.AudioPlay_Click(0);
	}
	
	void toreset()
	{
		Singleton<DataManager>.Instance.DeleteAllData_Debug();
		Application.Quit();
	}
	
	void totest()
	{
		// Unlocks weapons 0–6 and adds 10000 to food, money, gem, alien and cd, plus 2 raid
		// tickets. It sets both virus counts to 1000000 and bone to 10000, replacing the old
		// values rather than adding. It saves locally only, then reloads GamePlay.
		Singleton<DataManager>.Instance.gameData.weapon_unlock[0] = true;
		Singleton<DataManager>.Instance.gameData.weapon_unlock[1] = true;
		Singleton<DataManager>.Instance.gameData.weapon_unlock[2] = true;
		Singleton<DataManager>.Instance.gameData.weapon_unlock[3] = true;
		Singleton<DataManager>.Instance.gameData.weapon_unlock[4] = true;
		Singleton<DataManager>.Instance.gameData.weapon_unlock[5] = true;
		Singleton<DataManager>.Instance.gameData.weapon_unlock[6] = true;
		Singleton<DataManager>.Instance.gameData.food += 10000;
		Singleton<DataManager>.Instance.gameData.money += 10000;
		Singleton<DataManager>.Instance.gameData.gem += 10000;
		Singleton<DataManager>.Instance.gameData.alien += 10000;
		Singleton<DataManager>.Instance.gameData.cd += 10000;
		Singleton<DataManager>.Instance.gameData.RaidTicket += 2;
		Singleton<DataManager>.Instance.gameData.virus_blue = 1000000;
		Singleton<DataManager>.Instance.gameData.virus_pupple = 1000000;
		Singleton<DataManager>.Instance.gameData.bone = 10000;
		
		Singleton<DataManager>.Instance.SaveData();
		Application.LoadLevel("GamePlay");
	}
	
	void to_s_save()
	{
		// to_s_save and to_s_load set GameState_ALL to 3 and 4 and redraw; tox and the end
		// handlers set it back to 0.
		Game_Script_GZ.instance.GameState_ALL = 3;
		Game_Script_GZ.instance.SetUI();
		
		EffectManager.instance.AudioPlay(0);
	}
	
	void to_s_load()
	{
		Game_Script_GZ.instance.GameState_ALL = 4;
		Game_Script_GZ.instance.SetUI();
		
		EffectManager.instance.AudioPlay(0);
	}
	
	void tosave()
	{
		if(Prime31.PlayGameServices.isSignedIn())
		{
		   //데이터 저장
		   Singleton<DataManager>.Instance.SaveData_Cloud();
		   
		   // After the cloud save is requested, the lobby stays in state 2 until saveend or
		   // save_error sets it back to 0.
		   Lobby_Tutorial.instance.State_ALL_UI = 2;
		   Lobby_Tutorial.instance.SetUI();
		}
		else
		{
		   Prime31.PlayGameServices.authenticate();
		}
	}
	
	void toload()
	{
		// When signed in, this requests the USERDATA_GZS snapshot and holds the lobby in state 2.
		// loadend takes the loaded text; loadend_error and loadend_error_2 reset the panels.
		if(Prime31.PlayGameServices.isSignedIn())
		{
		   //데이터 로드하기	
		   Prime31.PlayGameServices.loadSnapshot("USERDATA_GZS");
		   Lobby_Tutorial.instance.State_ALL_UI = 2;
		   Lobby_Tutorial.instance.SetUI();
		}
		else
		{
		   Prime31.PlayGameServices.authenticate();
		}
	}
	
	/// <summary>
	/// All three error handlers show a message for two seconds' worth of type 2 and return both
	/// panels to state 0.
	/// </summary>
	void loadend_error()
	{
		EffectManager.instance.SystemMessage("NO DATA",2);
		Lobby_Tutorial.instance.State_ALL_UI = 0;
		Lobby_Tutorial.instance.SetUI();
		Game_Script_GZ.instance.GameState_ALL = 0;
		Game_Script_GZ.instance.SetUI();
	}
	
	void loadend_error_2()
	{
		EffectManager.instance.SystemMessage("ERROR(FAIL LOAD)",2);
		Lobby_Tutorial.instance.State_ALL_UI = 0;
		Lobby_Tutorial.instance.SetUI();
		Game_Script_GZ.instance.GameState_ALL = 0;
		Game_Script_GZ.instance.SetUI();
	}
	
	void save_error()
	{
		EffectManager.instance.SystemMessage("ERROR(FAIL SAVE)",2);
		Lobby_Tutorial.instance.State_ALL_UI = 0;
		Lobby_Tutorial.instance.SetUI();
		Game_Script_GZ.instance.GameState_ALL = 0;
		Game_Script_GZ.instance.SetUI();
	}
	
	void tox()
	{
		Game_Script_GZ.instance.GameState_ALL = 0;
		Game_Script_GZ.instance.SetUI();
		
		EffectManager.instance.AudioPlay(0);
	}
	
	void saveend()
	{
		Lobby_Tutorial.instance.State_ALL_UI = 0;
		Lobby_Tutorial.instance.SetUI();
		Game_Script_GZ.instance.GameState_ALL = 0;
		Game_Script_GZ.instance.SetUI();
		
		EffectManager.instance.SystemMessage("Data Save(Complete)", 1);
		
	}
	
	void loadend(string getdata_)
	{
		EffectManager.instance.SystemMessage("Data Load(Complete)", 1);
		
		// The data is applied first; the named coroutine then waits 1.5 seconds, leaving the
		// completion message visible until GamePlay reloads.
		Singleton<DataManager>.Instance.LoadData_Cloud(getdata_);
		StartCoroutine("LoadWaitScene");
	}
	
	IEnumerator LoadWaitScene()
	{
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("GamePlay");
	}
}
