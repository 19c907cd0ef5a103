using UnityEngine;

/// <summary>
/// Building upgrade card paid in the currency chosen by Type_This, with current and next value
/// until max level.
/// </summary>
public class Flame_Building_1 : MonoBehaviour {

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
		if (Game_Script_GZ.instance.GameState_ALL == 0) {
			
			// A Type_This outside 0 to 2 leaves nowhave_ at its previous value.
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
		string valuePrefix = string.Empty;
		string valueSuffix = string.Empty;
		
		// Buildings 15 to 18 show a "-" sign, 0 to 14 a "+"; other numbers get neither sign nor
		// "%".
		switch (Numb) {
		case 0:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 1:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 2:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 3:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 4:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 5:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 6:  
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 7:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 8:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 9:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 10:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 11:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 12:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 13:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 14:
			valuePrefix = "+";
			valueSuffix = "%";
			break;
		case 15:
			valuePrefix = "-";
			valueSuffix = "%";
			break;
		case 16:
			valuePrefix = "-";
			valueSuffix = "%";
			break;
		case 17:
			valuePrefix = "-";
			valueSuffix = "%";
			break;
		case 18:
			valuePrefix = "-";
			valueSuffix = "%";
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
		
		CheckPotion ();

		// Below max level the text reads like "+10% -> [99ff00]+12%[-]", the bracketed parts being
		// NGUI colour tags.
		if(Singleton<DataManager>.Instance.gameData.building_lv[Numb] < DataBaseScript.instance.BUILDING_UPGRADE_MAX_LV) {
			
			//활성화
			UI_BUILD.SetActive(true);
			UI_MAX.SetActive(false);

			s_infor.text = string.Empty + valuePrefix + DataBaseScript.instance.GetData_Building_Data(Numb) + valueSuffix + " -> [99ff00]" + valuePrefix + DataBaseScript.instance.GetData_Building_Data_Next(Numb) + valueSuffix + "[-]";
		}
		else {
			
			//비활성
			UI_BUILD.SetActive(false);
			UI_MAX.SetActive(true);
			
			// At max level only the current value is shown, in orange, with the level also tinted.
			s_infor.text = "[FF9933]" + valuePrefix + DataBaseScript.instance.GetData_Building_Data(Numb) + valueSuffix + "[-]";

			//레벨
			s_Lv.text = "[FF9933]Lv." + Singleton<DataManager>.Instance.gameData.building_lv[Numb];
		}
	}
}
