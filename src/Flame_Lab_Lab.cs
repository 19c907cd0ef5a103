/*
 * Shows one lab-upgrade card. SetUI reads the lab level and the gold upgrade price, formats the
 * stat line with a unit for each slot, and switches between the upgrade panel and the maxed panel.
 * Update re-checks about every 0.3 seconds whether Money covers the price and dims the card when
 * it does not. SetUI runs on the first Start and on each later enable.
 */
using UnityEngine;

public class Flame_Lab_Lab : MonoBehaviour {

	bool StartBool = false;
	public int Numb;
	public bool Zombie_Dev;
	public GameObject UI_BUILD;
	public GameObject UI_MAX;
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

			// Affordable means price <= Money; otherwise alpha drops to 0.5. Nothing changes when
			// GameState_ALL is not 0.
			if (Price_This <= Game_Script_GZ.instance.Money) {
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
		string suffix_ = string.Empty;
		
		// Slot 2 appends language entry 250 after a space, slot 3 adds a plus sign, and slots 6 to
		// 12 add a percent sign. Slots 0, 1, 4, 5 and any index past 12 show the bare number.
		switch (Numb) {
		case 0:
			prefix_ = string.Empty;
			suffix_ = string.Empty;
			break;
		case 1:
			prefix_ = string.Empty;
			suffix_ = string.Empty;
			break;
		case 2:
			prefix_ = string.Empty;
			suffix_ = " " + DataTableManager.Instance.GetLanguageData(250);
			break;
		case 3:
			prefix_ = "+";
			suffix_ = string.Empty;
			break;
		case 4:
			prefix_ = string.Empty;
			suffix_ = string.Empty;
			break;
		case 6:
			prefix_ = string.Empty;
			suffix_ = "%";
			break;
		case 7:
			prefix_ = string.Empty;
			suffix_ = "%";
			break;
		case 8:
			prefix_ = string.Empty;
			suffix_ = "%";
			break;
		case 9:
			prefix_ = string.Empty;
			suffix_ = "%";
			break;
		case 10:
			prefix_ = string.Empty;
			suffix_ = "%";
			break;
		case 11:
			prefix_ = string.Empty;
			suffix_ = "%";
			break;
		case 12:
			prefix_ = string.Empty;
			suffix_ = "%";
			break;
		}
		
		//업그레이드 비용 변경
		Price_This = DataBaseScript.instance.GetPrice_Upgrade_Lab(Numb);
		
		s_Price.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold (Price_This);
		
		// Called after the price is read, so the dimming matches the fresh price.
		CheckPotion ();
		
		// At max level only the current value is shown, in green, and UI_MAX replaces the build
		// panel.
		if(Singleton<DataManager>.Instance.gameData.lab_lv[Numb] < DataBaseScript.instance.LAB_UPGRADE_MAX_LV) {
			
			//활성화
			UI_BUILD.SetActive(true);
			UI_MAX.SetActive(false);
			
			s_infor.text = string.Empty + prefix_ + DataBaseScript.instance.GetData_Lab_Data(Numb) + suffix_ + " -> [99ff00]" + prefix_ + DataBaseScript.instance.GetData_Lab_Data_Next(Numb) + suffix_ + "[-]";
		}
		else {
			
			//비활성
			UI_BUILD.SetActive(false);
			UI_MAX.SetActive(true);
			
			s_infor.text = "[99ff00]" + prefix_ + DataBaseScript.instance.GetData_Lab_Data(Numb) + suffix_ + "[-]";
		}
	}
}
