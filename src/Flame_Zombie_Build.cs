/*
 * Shows a zombie build card whose price and currency depend on the zombie number. SetUI fixes the
 * price and sends the zombie number to the build button and the optional mix-lock button. It then
 * fills the card with real stats or question-mark placeholders, depending on whether the zombie is
 * unlocked. Update re-checks affordability about every 0.3 seconds: zombie 1 against Food, and
 * every other zombie against the NowHaveZombie entry one index below its number.
 */
using UnityEngine;

public class Flame_Zombie_Build : MonoBehaviour {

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
	
	
	public GameObject BTN_LOCK_MIX;			//결합 잠금버튼
	public UISprite Sprite_LOCK_MIX;	//결합 잠금이미지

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

		// Checks run only while GameState_ALL and State_1 are both 0. For example, zombie 3 costs
		// 2 and is compared against NowHaveZombie[2].
		if (Zombie_Num == 1) {
			if (Game_Script_GZ.instance.GameState_ALL == 0 && Game_Script_GZ.instance.State_1 == 0) {
				if (Price_This <= Game_Script_GZ.instance.Food) {
					Sprite_Active.alpha = 1f;
				} else {
					Sprite_Active.alpha = 0.5f;
				}
			}
		}
		else {
			if (Game_Script_GZ.instance.GameState_ALL == 0 && Game_Script_GZ.instance.State_1 == 0) {
				if (Price_This <= Game_Script_GZ.instance.NowHaveZombie[Zombie_Num-1]) {
					Sprite_Active.alpha = 1f;
				} else {
					Sprite_Active.alpha = 0.5f;
				}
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

		// The price is a constant here, 10 for zombie 1 and 2 for any other, not a table lookup.
		Price_This = 2;
		if (Zombie_Num == 1) {
			Price_This = 10;
		}


		UI_BUILD.SetActive(true);
		// RequireReceiver makes Unity log an error if nothing on UI_BUILD handles SetNum.
		UI_BUILD.SendMessage ("SetNum",Zombie_Num, SendMessageOptions.RequireReceiver);

		//좀비 결합잠금여부에 따라 잠금버튼 보여줌
		if(BTN_LOCK_MIX != null) {

			// The mix-lock button is optional, so each use of BTN_LOCK_MIX sits behind a null
			// check.
			BTN_LOCK_MIX.SetActive(true);
			BTN_LOCK_MIX.SendMessage ("SetNum",Zombie_Num, SendMessageOptions.RequireReceiver);

		}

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

			//Z-바이러스 변경
			s_zvirus.text = string.Empty + Price_This;

			//좀비 공격력 변경
			s_damage.text = string.Empty + DataBaseScript.instance.GetZombieDamage(Zombie_Num, Singleton<DataManager>.Instance.gameData.zombie_lv[Zombie_Num]);
			
			//좀비 체력 변경
			s_hp.text = string.Empty + DataBaseScript.instance.GetZombieHealth(Zombie_Num, Singleton<DataManager>.Instance.gameData.zombie_lv[Zombie_Num]);
			
			//좀비 이속 변경
			s_movespeed.text = string.Empty + DataBaseScript.instance.View_Number_Movespeed(DataTableManager.Instance.refZombie[Zombie_Num].ITEM_MOVESPEED);



			if(BTN_LOCK_MIX != null) {
				BTN_LOCK_MIX.SetActive(true);

				// A mix-locked zombie shows a solid red lock_on icon; otherwise the icon is a
				// half-transparent gray lock_off.
				if(Singleton<DataManager>.Instance.gameData.zombie_mix_lock[Zombie_Num])
				{
					Sprite_LOCK_MIX.spriteName = "lock_on";
					Sprite_LOCK_MIX.color = Color.red;
					Sprite_LOCK_MIX.alpha = 1f;
				}
				else
				{
					Sprite_LOCK_MIX.spriteName = "lock_off";
					Sprite_LOCK_MIX.color = Color.gray;
					Sprite_LOCK_MIX.alpha = 0.5f;
				}
			}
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
			s_zvirus.text = string.Empty + Price_This;
			
			//색상 변경
			s_name.color = Color.red;
			s_damage.color = Color.red;
			s_hp.color = Color.red;
			s_movespeed.color = Color.red;
			
			
			if(BTN_LOCK_MIX != null) {
				// Locked zombies hide the mix-lock button entirely.
				BTN_LOCK_MIX.SetActive(false);
			}
		}
		
		// Zombie 1 has no needed-zombie sprite set; above it the sprite shows the previous number,
		// so zombie 4 shows z3.
		if(Zombie_Num > 1) {
			Sprite_NeedZombie.spriteName = "z" + (Zombie_Num-1);
		}
		
		// Both branches leave the build button shown and the locked panel hidden, so the unlock
		// state only changes the text and sprites above.
		if(Singleton<DataManager>.Instance.gameData.zombie_unlock[Zombie_Num]) {
			
			//활성화
			UI_BUILD.SetActive(true);
			UI_LOCKED.SetActive(false);
		} else {
			
			//비활성
			UI_BUILD.SetActive(true);
			UI_LOCKED.SetActive(false);
		}

		// Runs last, so the price set at the top is applied to the dimming right away.
		CheckPotion ();
	}
}
