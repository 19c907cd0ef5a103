/*
 * Keeps a building-upgrade card in sync with saved levels and the player's currency. SetUI runs on
 * the first Start and again on each later enable. It reads the building level, prices the upgrade
 * in the currency chosen by Type_This, and shows either current -> next values or the maxed state.
 * Between refreshes, Update re-checks affordability about every 0.3 seconds and dims the card when
 * the price is out of reach.
 */
using UnityEngine;

public class Flame_Building_1 : MonoBehaviour {

	/// <summary>
	/// Lets the first SetUI run from Start, so OnEnable only rebuilds the card on enables after
	/// that.
	/// </summary>
	bool StartBool = false;
	public int Type_This;		//0 - 골드, 1 - 본, 2 - 젬
	public int Numb;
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
	int nowhave_;
	float Time_Repeat = 0.3f;
	
	void Start () {
		Stream_Time = 0f;
		
		if (!StartBool) {
			StartBool = true;
			SetUI ();
		}
	}

	void CheckPotion () {
		// Updates only while GameState_ALL is 0; otherwise the alpha keeps its last value. A
		// Type_This outside 0 to 2 leaves nowhave_ unchanged.
		if (Game_Script_GZ.instance.GameState_ALL == 0) {
			
			switch (Type_This) {
			case 0:
				nowhave_ = Game_Script_GZ.instance.Money;
				break;
			case 1:
				nowhave_ = Game_Script_GZ.instance.Bone;
				break;
			case 2:
				nowhave_ = Game_Script_GZ.instance.Gem;
				break;
			}
			
			// For example, a price of 100 with 80 on hand dims the card to half alpha; equal
			// amounts count as affordable.
			if (Price_This <= nowhave_) {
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
			
			// The timer is reset to zero rather than reduced by the interval, so checks fall at
			// least 0.3 seconds apart.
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

		s_Lv.text = "Lv." + Singleton<DataManager>.Instance.gameData.building_lv[Numb];

		//수치 특수문자 설정
		string prefix_ = string.Empty;
		string suffix_ = string.Empty;
		
		// Buildings 0 to 14 show a plus sign and buildings 15 to 18 a minus sign, both as
		// percentages; any other index gets no sign or unit.
		switch (Numb) {
		case 0:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 1:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 2:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 3:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 4:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 5:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 6:  
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 7:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 8:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 9:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 10:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 11:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 12:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 13:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 14:
			prefix_ = "+";
			suffix_ = "%";
			break;
		case 15:
			prefix_ = "-";
			suffix_ = "%";
			break;
		case 16:
			prefix_ = "-";
			suffix_ = "%";
			break;
		case 17:
			prefix_ = "-";
			suffix_ = "%";
			break;
		case 18:
			prefix_ = "-";
			suffix_ = "%";
			break;
		}
		
		//업그레이드 비용 변경
		switch (Type_This) {
		case 0:
			Price_This = DataBaseScript.instance.GetPrice_Upgrade_Building(Numb);
			break;
		case 1:
			Price_This = DataBaseScript.instance.GetPrice_Upgrade_Building_bone(Numb);
			break;
		case 2:
			Price_This = DataBaseScript.instance.GetPrice_Upgrade_Building_gem(Numb);
			break;
		}
		
		s_Price.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold (Price_This);
		
		// Runs after Price_This is set, so the dimming reflects the new price at once instead of
		// waiting for Update.
		CheckPotion ();

		// Below the table's maximum level the card shows current -> next with the next value in
		// green. At or above it, UI_MAX replaces the build panel and the value and level turn
		// orange.
		if(Singleton<DataManager>.Instance.gameData.building_lv[Numb] < DataBaseScript.instance.BUILDING_UPGRADE_MAX_LV) {
			
			//활성화
			UI_BUILD.SetActive(true);
			UI_MAX.SetActive(false);

			s_infor.text = string.Empty + prefix_ + DataBaseScript.instance.GetData_Building_Data(Numb) + suffix_ + " -> [99ff00]" + prefix_ + DataBaseScript.instance.GetData_Building_Data_Next(Numb) + suffix_ + "[-]";
		}
		else {
			
			//비활성
			UI_BUILD.SetActive(false);
			UI_MAX.SetActive(true);
			
			s_infor.text = "[FF9933]" + prefix_ + DataBaseScript.instance.GetData_Building_Data(Numb) + suffix_ + "[-]";

			//레벨
			s_Lv.text = "[FF9933]Lv." + Singleton<DataManager>.Instance.gameData.building_lv[Numb];
		}
	}
}
