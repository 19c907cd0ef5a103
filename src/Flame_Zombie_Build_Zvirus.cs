/*
 * Shows a zombie card built with Z-virus, priced from the database and paid in Food. SetUI reads
 * the price, sends the zombie number to the build button, and fills stats or placeholders by
 * unlock state. For a locked zombie it hides the build button behind the locked panel. Update
 * re-checks the price against Food about every 0.3 seconds.
 */
using UnityEngine;

public class Flame_Zombie_Build_Zvirus : MonoBehaviour {

	bool StartBool = false;
	public int Zombie_Num;
	public GameObject UI_ACTIVE;
	public GameObject UI_BUILD;
	public GameObject UI_LOCKED;
	public UISprite Sprite_Zombie;
	public UISprite Sprite_Active;
	public UISprite Sprite_NeedZombie;
	public UILabel s_name;
	public UILabel s_Lv;
	public UILabel s_cost; //비용
	public UILabel s_damage; //공격력
	public UILabel s_hp;	//체력
	public UILabel s_movespeed;	//이속
	public UILabel s_zvirus; //Z-바이러스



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

		// Updates only when State_1 is 2 and GameState_ALL is 0; in other states the alpha keeps
		// its last value.
		if (Game_Script_GZ.instance.GameState_ALL == 0 && Game_Script_GZ.instance.State_1 == 2) {
			if (Price_This <= Game_Script_GZ.instance.Food) {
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
		// The price is read first, so both the labels and the final CheckPotion use it.
		Price_This = DataBaseScript.instance.GetPrice_Zombie_Z_Virus_Build (Zombie_Num);
		
		UI_BUILD.SetActive(true);
		// RequireReceiver makes Unity log an error if UI_BUILD has no SetNum handler. The button
		// is activated here and hidden later only for locked zombies.
		UI_BUILD.SendMessage ("SetNum",Zombie_Num, SendMessageOptions.RequireReceiver);

		//좀비 언락여부에 따라 활성화/비활성화
		if(Singleton<DataManager>.Instance.gameData.zombie_unlock[Zombie_Num]) {

			//색상 변경
			s_name.color = Color.white;
			s_damage.color = Color.white;
			s_hp.color = Color.white;
			s_movespeed.color = Color.white;

			//좀비 이미지 변경
			Sprite_Zombie.spriteName = "z" + Zombie_Num;
			
			//좀비 이름 변경
			s_name.text = string.Empty + DataTableManager.Instance.GetDatatext(Zombie_Num);
			
			//좀비 등급 변경
			s_Lv.text = "LV." + Singleton<DataManager>.Instance.gameData.zombie_lv[Zombie_Num];
			
			//경화 비용 변경
			s_cost.text = string.Empty + Price_This;
			
			//좀비 공격력 변경
			s_damage.text = string.Empty + DataBaseScript.instance.GetZombieDamage(Zombie_Num, Singleton<DataManager>.Instance.gameData.zombie_lv[Zombie_Num]);
			
			//좀비 체력 변경
			s_hp.text = string.Empty + DataBaseScript.instance.GetZombieHealth(Zombie_Num, Singleton<DataManager>.Instance.gameData.zombie_lv[Zombie_Num]);
			
			//좀비 이속 변경
			s_movespeed.text = string.Empty + DataBaseScript.instance.View_Number_Movespeed(DataTableManager.Instance.refZombie[Zombie_Num].ITEM_MOVESPEED);

			
			//Z-바이러스 변경
			s_zvirus.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(Price_This);
		}
		else {
			
			//좀비 이미지 변경
			Sprite_Zombie.spriteName = "z_question";
			
			//좀비 이름 변경
			s_name.text = "???";
			
			//좀비 등급 변경
			s_Lv.text = string.Empty;
			
			//경화 비용 변경
			s_cost.text = string.Empty + Price_This;
			
			//좀비 공격력 변경
			s_damage.text = "?";
			
			//좀비 체력 변경
			s_hp.text = "?";
			
			//좀비 이속 변경
			s_movespeed.text = "?";
			
			//Z-바이러스 변경
			s_zvirus.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(Price_This);
			
			//색상 변경
			s_name.color = Color.red;
			s_damage.color = Color.red;
			s_hp.color = Color.red;
			s_movespeed.color = Color.red;
		}
		
		// For a locked zombie the build button is hidden and UI_LOCKED is shown in its place.
		if(Singleton<DataManager>.Instance.gameData.zombie_unlock[Zombie_Num]) {
			
			//활성화
			UI_BUILD.SetActive(true);
			UI_LOCKED.SetActive(false);
		} else {
			
			//비활성
			UI_BUILD.SetActive(false);
			UI_LOCKED.SetActive(true);
		}

		// Called after the lock switch, so the dimming matches the price even on a locked card.
		CheckPotion ();
	}
}
