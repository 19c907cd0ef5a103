/*
 * Shows a zombie-development lab card, paid in Alien, which can be locked behind another lab's
 * level. SetUI reads the level and price, then uses the requirement pair from Need_Lv_ZombieBulid
 * to choose between the locked, upgradable and maxed panels. Update dims the card about every 0.3
 * seconds when Alien is below the price.
 */
using UnityEngine;

public class Flame_Lab_ZombieDev : MonoBehaviour {

	bool StartBool = false;
	public int Numb;
	public bool Zombie_Dev;
	public GameObject UI_BUILD;
	public GameObject UI_MAX;
	public GameObject UI_LOCK;
	public UILabel Label_LockLv;
	public UISprite Sprite_Active;	//구입 가능여부
	public UISprite Sprite_Item;
	public UISprite Sprite_Glow;
	public UILabel s_Lv;
	public UILabel s_name;
	public UILabel s_text;
	public UILabel s_infor;
	public UILabel s_Price; //업그레이드 비용
	
	int Price_This;
	
	float Stream_Time;
	float Time_Repeat = 0.3f;
	
	void Start () {
		Stream_Time = 0f;
		
		if (!StartBool) {
			StartBool = true;
			SetUI ();
		}
	}
	
	void CheckPotion () {
		
		if (Game_Script_GZ.instance.GameState_ALL == 0) {
			
			if (Price_This <= Game_Script_GZ.instance.Alien) {
				Sprite_Active.alpha = 1f;
			} else {
				Sprite_Active.alpha = 0.5f;
			}
		}
	}
	
	
	
	void Update () {
		Stream_Time += Time.deltaTime;
		
		if(Stream_Time >= Time_Repeat) {
			CheckPotion ();
			
			Stream_Time = 0f;
		}
	}
	
	void OnEnable () {
		if (StartBool) {
			SetUI ();
		}
	}
	
	void SetUI () {
		UI_BUILD.SetActive(true);
		
		UI_BUILD.SendMessage ("SetNum",Numb, SendMessageOptions.DontRequireReceiver);
		
		s_Lv.text = "Lv." + Singleton<DataManager>.Instance.gameData.lab_lv[Numb];
		
		//수치 특수문자 설정
		string prefix_ = string.Empty;
		// Every slot here uses a percent unit and no sign.
		string suffix_ = "%";
		
		//업그레이드 비용 변경
		Price_This = DataBaseScript.instance.GetPrice_Upgrade_Lab_Zomdevup(Numb);
		
		s_Price.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold (Price_This);
		
		// Affordability is set before the lock check, so a locked card still gets its alpha
		// updated.
		CheckPotion ();


		//좀비 언락 체크
		bool can_unlock = false;
		// check[0] is the lab slot whose level gates this card, and check[1] is the level it must
		// reach. For example, {2, 5} unlocks once lab_lv[2] is 5 or more.
		int[] check = DataBaseScript.instance.Need_Lv_ZombieBulid(Numb);
		if(Singleton<DataManager>.Instance.gameData.lab_lv[check[0]] >= check[1])
		{
			can_unlock = true;
		}
		else
		{
			can_unlock = false;
		}

		if(can_unlock)
		{
			// Once unlocked, the usual max-level test picks the upgrade panel or the max panel.
			if(Singleton<DataManager>.Instance.gameData.lab_lv[Numb] < DataBaseScript.instance.LAB_UPGRADE_MAX_LV) {
				
				//활성화
				UI_BUILD.SetActive(true);
				UI_MAX.SetActive(false);
				UI_LOCK.SetActive(false);
				s_infor.text = string.Empty + prefix_ + DataBaseScript.instance.GetData_Lab_Data(Numb) + suffix_ + " -> [99ff00]" + prefix_ + DataBaseScript.instance.GetData_Lab_Data_Next(Numb) + suffix_ + "[-]";
			}
			else {
				
				//비활성
				UI_BUILD.SetActive(false);
				UI_MAX.SetActive(true);
				UI_LOCK.SetActive(false);
				
				s_infor.text = "[99ff00]" + prefix_ + DataBaseScript.instance.GetData_Lab_Data(Numb) + suffix_ + "[-]";
			}
		}
		else
		{
			//비활성
			UI_BUILD.SetActive(false);
			UI_MAX.SetActive(false);
			UI_LOCK.SetActive(true);
			
			// The locked panel shows the required level, and the text still previews current ->
			// next values.
			Label_LockLv.text = "Lv." + check[1];
			
			s_infor.text = string.Empty + prefix_ + DataBaseScript.instance.GetData_Lab_Data(Numb) + suffix_ + " -> [99ff00]" + prefix_ + DataBaseScript.instance.GetData_Lab_Data_Next(Numb) + suffix_ + "[-]";
		}
	}
}
