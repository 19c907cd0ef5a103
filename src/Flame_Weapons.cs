/*
 * Shows one weapon card with separate buy and upgrade prices, paid in the currency chosen by
 * Type_This. SetUI reads the weapon level and fetches damage and bullet stats for this level and
 * the next. It then picks one of three states: locked with a buy panel, unlocked with an upgrade
 * panel, or maxed. Update re-runs CheckPotion about every 0.3 seconds, which dims each price
 * button separately when the balance falls short.
 */
using UnityEngine;

public class Flame_Weapons : MonoBehaviour {

	bool StartBool = false;
	public int Type_This;		//0 - 골드, 1 - EX
	public int Numb;
	public GameObject UI_BUILD;
	public GameObject UI_UPGRADE;
	public GameObject UI_MAX;
	public GameObject LOCK_OB;
	public UISprite Sprite_Active;
	public UISprite Sprite_Active_U;	//구입 가능여부
	public UISprite Sprite_Item;
	public UISprite Sprite_Flame;
	public UILabel s_Lv;
	public UILabel s_name;
	public UILabel s_damage;
	public UILabel s_bullet;
	public UILabel s_buy_Price; //구입 비용
	public UILabel s_upgrade_Price; //강화 비용
	
	int Price_B_This;
	int Price_U_This;
	
	float Stream_Time;
	int nowhave_;
	
	int damage_now;
	int damage_next;
	int bullet_now;
	int bullet_next;
	int lv_this;
	string name_this;
	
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

			// Type 0 reads Cd and type 1 reads Alien; other values keep the previous nowhave_.
			switch (Type_This) {
			case 0:
				nowhave_ = Game_Script_GZ.instance.Cd;
				break;
			case 1:
				nowhave_ = Game_Script_GZ.instance.Alien;
				break;
			}


			// The buy and upgrade buttons dim separately to 0.3 alpha. For example, buy 500 and
			// upgrade 200 with 300 on hand dims only the buy button.
			if (Price_B_This <= nowhave_) {
				Sprite_Active.alpha = 1f;
			} else {
				Sprite_Active.alpha = 0.3f;
			}

			if (Price_U_This <= nowhave_) {
				Sprite_Active_U.alpha = 1f;
			} else {
				Sprite_Active_U.alpha = 0.3f;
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
		UI_UPGRADE.SetActive(true);

		UI_BUILD.SendMessage ("SetNum",Numb, SendMessageOptions.DontRequireReceiver);
		UI_UPGRADE.SendMessage ("SetNum",Numb, SendMessageOptions.DontRequireReceiver);

		lv_this = Singleton<DataManager>.Instance.gameData.weapon_Lv[Numb];

		// GetData_Weapons returns damage at index 0 and bullets at index 1. The next-level row is
		// fetched even at max level, where only the current values are displayed.
		damage_now = DataBaseScript.instance.GetData_Weapons(Numb, lv_this)[0];
		damage_next = DataBaseScript.instance.GetData_Weapons(Numb, lv_this +1)[0];

		bullet_now = DataBaseScript.instance.GetData_Weapons(Numb, lv_this)[1];
		bullet_next = DataBaseScript.instance.GetData_Weapons(Numb, lv_this +1)[1];

		// GetPrice_Weapons gives the buy price at index 0 and the upgrade price at index 1.
		Price_B_This = DataBaseScript.instance.GetPrice_Weapons(Numb)[0];
		Price_U_This = DataBaseScript.instance.GetPrice_Weapons(Numb)[1];

		name_this = DataBaseScript.instance.GetName_Weapons(Numb);
		                          
		s_Lv.text = "Lv." + lv_this;
		s_buy_Price.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold (Price_B_This);
		s_upgrade_Price.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold (Price_U_This);
		s_name.text = name_this;

		CheckPotion ();
		
		if(Singleton<DataManager>.Instance.gameData.weapon_Lv[Numb] < DataBaseScript.instance.WEAPON_UPGRADE_MAX_LV) {
			
			if(Singleton<DataManager>.Instance.gameData.weapon_unlock[Numb])
			{
				//활성화
				UI_BUILD.SetActive(false);
				UI_UPGRADE.SetActive(true);
				LOCK_OB.SetActive(false);
				
				s_damage.text = string.Empty + damage_now + " -> [99ff00]" + damage_next;
				s_bullet.text = string.Empty + bullet_now + " -> [99ff00]" + bullet_next;
			}
			else
			{
				// A weapon that is not yet unlocked shows the buy panel and the lock, hides the
				// level, and shows current stats in red.
				UI_BUILD.SetActive(true);
				UI_UPGRADE.SetActive(false);
				LOCK_OB.SetActive(true);
				s_Lv.text = string.Empty;
				s_damage.text = "[FF0000]" + damage_now;
				s_bullet.text = "[FF0000]" + bullet_now;
			}



			UI_MAX.SetActive(false);

		}
		else {
			
			//비활성
			UI_BUILD.SetActive(false);
			UI_UPGRADE.SetActive(false);
			UI_MAX.SetActive(true);
			LOCK_OB.SetActive(false);
			s_damage.text = "[FF9933]" + damage_now;
			s_bullet.text = "[FF9933]" + bullet_now;

		}
	}
}
