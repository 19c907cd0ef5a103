/*
 * Drives one zombie or egg on the 2D field. SetNumber loads its cost, food and health from data
 * tables and adds to the shared HumanNum and egg count. Update wanders it toward random points or,
 * once MIX_ALL matches its number, rushes it to a fixed point. HitZombie updates the HP bar and
 * egg sprite, and the death methods decrement the shared counters, spawn effects and destroy the
 * object, with a guard so each runs once.
 */
using UnityEngine;
using System.Collections;

public class Zombie_Script : MonoBehaviour {

	[HideInInspector]
	public int ThisNum;
	
	public int Hp;
	/// <summary>
	/// Copied from Hp in SetNumber; SetHpBar and SetHPforSprite divide by it, so SetNumber must run
	/// before any hit.
	/// </summary>
	int Hp_Max;
	[HideInInspector]
	public int HunmanNum;
	
	public int Food;
	
	/// <summary>
	/// Whichever death method runs first sets this, so the counters are decremented and the object
	/// destroyed only once.
	/// </summary>
	bool Bool_Death;
	public int Z_State;
	public Vector3 Movetopos;
	
	float MoveSpeed = 0.35f;
	public float ChangeTime = 4.5f;
	
	float Stream_Time;
	
	public bool ThisEgg;
	
	public GameObject[] OB_EGG;
	
	public GameObject Hp_Bar;
	public GameObject HPBAR_ACTIVE;
	
	public bool Mixing;
	
	// Use this for initialization
	void Start () {
		Bool_Death = false;
		HPBAR_ACTIVE.SetActive(false);
		Stream_Time = 0;
	}

	//체력바 보여주기
	void SetHpBar (){
		HPBAR_ACTIVE.SetActive(true);
		// For example, Hp 30 of Hp_Max 120 scales the bar's x to 0.25.
		float hp_ratio = (float)Hp/(float)Hp_Max;
		Hp_Bar.transform.localScale = new Vector3(hp_ratio , 1, 1);
	}
	IEnumerator WaitHpbarSet (){
		
		yield return new WaitForSeconds(3.0F);

	}
	//좀비 스탯 셋팅
	public void SetNumber (int setnum_){
		ThisNum = setnum_;
		int this_lv  = Singleton<DataManager>.Instance.gameData.zombie_lv[ThisNum];
		// Number 0 takes egg values: it has no human cost, and its food and health come from the
		// egg settings instead of refZombie.
		if(setnum_ == 0){
			HunmanNum = 0;
			Food =DataBaseScript .instance.GetEgg ();
			Hp = DataBaseScript .instance.GetEggHp ();
			
		}else {
			HunmanNum =DataTableManager.Instance.refZombie[ThisNum].ITEM_COST; 
			Food =DataTableManager.Instance.refZombie[ThisNum].ITEM_ZVIRUS_OUT;
			Hp = DataBaseScript .instance.GetZombieHealth (ThisNum, this_lv);
		}
		Hp_Max = Hp;
		Game_Script_GZ.instance.HumanNum += HunmanNum;
		if(ThisEgg){
			Game_Script_GZ.instance.EGG_NUMB++;
		}
	}
	//움직일 포지션 결정
	void SetMovePos (){
		// Picks a target with x in -1.2..1.2 and y in -0.57..1.7, and a state of 0..3, since the
		// int Range excludes 4; only state 1 moves, so about a quarter of picks walk.
		Movetopos = new Vector3 (Random.Range (-1.2f,1.2f) ,Random.Range (-0.57f,1.7f),0);
		Z_State = Random.Range (0,4);
		// With the touch_mix preference at 1, the zombie stays put: it is in state 1 but targets
		// its own position.
		if(PlayerPrefs .GetInt ("touch_mix")==1){
			Z_State =1 ;
			Movetopos = transform .position ;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!Mixing){
			Stream_Time += Time.deltaTime ;
			if(Stream_Time>= ChangeTime){
				Stream_Time =0;
				SetMovePos ();
			}
			switch (Z_State){
			case 0:
				break;
			case 1:
				Move();
				break;
			case 2:
				break;
			case 3:
				break;
			}
		}else {
			// While mixing, movement ignores ChangeTime and state and heads to Movetopos at the
			// speed set by MIX_ALL.
			transform .position = Vector2 .MoveTowards (transform .position ,Movetopos , MoveSpeed * Time.deltaTime  ) ;
		}
	}
	
	void Move (){
		if(ThisNum != 0){
			transform .position = Vector2 .MoveTowards (transform .position ,Movetopos , MoveSpeed * Time.deltaTime  ) ;
		}
		
	}
	
	void HitZombie (int getdam_){
		
		Vector3 text_offset = new Vector3 (0, 0.25f ,0f);
		GameObject damage_text = Instantiate (EffectManager_Game.instance.UI_TEXT_NUMBER[0] ,transform.position + text_offset, transform.rotation  )as GameObject; 
		damage_text.SendMessage ("SetTextData" ,getdam_ ,SendMessageOptions .DontRequireReceiver  );
		Instantiate(EffectManager_Game.instance.Effect_1[1] ,transform.position, transform.rotation  ); 
		Hp -= getdam_;
		SetHPforSprite ();
		SetHpBar ();
		if(Hp <= 0){
			Death ();
		}
	}
	void HitZombie_Mix (){
		if(!Mixing){
			if(ThisNum != 0){
				// A zombie at MAX_ZOMBIE_BOOK or a mix-locked one cannot start a mix, and neither
				// can number 0 or a zombie already mixing.
				if(ThisNum != DataBaseScript.instance.MAX_ZOMBIE_BOOK ){
					if(!Singleton<DataManager>.Instance.gameData.zombie_mix_lock[ThisNum]){
						
						Game_Script_GZ.instance.MixZom_(ThisNum);
					}
				}
				
			}
			
		}
	}
	//알일 경우에는 쩅했을때의 이미지가 다름
	void SetHPforSprite (){
		if(ThisEgg){
			float hp_ratio = (float) Hp / (float) Hp_Max;
			// An egg shows the first object at half health or more, for example 60 of 120, and the
			// second object below that.
			if( hp_ratio >= 0.5f){
				OB_EGG [0] .SetActive (true);
				OB_EGG [1] .SetActive (false);
			}else {
				OB_EGG [0] .SetActive (false);
				OB_EGG [1] .SetActive (true);
			}
		}
	}
	//체력이 영하일 때 이펙트 셋팅 후 애니 삭제
	void Death (){
		if(!Bool_Death){
			Bool_Death =true;
			Game_Script_GZ.instance.HumanNum -= HunmanNum;
			Game_Script_GZ.instance.NowHaveZombie [ThisNum]--;
			Instantiate(EffectManager_Game.instance.Effect_1[0] ,transform.position, transform.rotation  ); 
			GameObject food_drop = Instantiate(EffectManager_Game.instance.Food_Ob[0] ,transform.position, transform.rotation  ) as GameObject ;
			// With RequireReceiver, Unity logs an error if the dropped food object has no
			// SETFOODNUM handler.
			food_drop.SendMessage ("SETFOODNUM",Food ,SendMessageOptions .RequireReceiver  );
			
			food_drop.transform .parent = Game_Script_GZ.instance.OB_2D_ALL.transform ;
			
			EffectSound_Game2.instance.AudioPlay (0);
			if(ThisEgg){
				Game_Script_GZ.instance.EGG_NUMB--;
			}
			Destroy (gameObject);	
		}
	}
	//폭탄에 죽을 떈 캔디 음편 X
	void Death_NoSound (){
		if(!Bool_Death){
			Bool_Death =true;
			Game_Script_GZ.instance.HumanNum -= HunmanNum;
			Game_Script_GZ.instance.NowHaveZombie [ThisNum]--;
			Instantiate(EffectManager_Game.instance.Effect_1[0] ,transform.position, transform.rotation  ); 
			GameObject food_drop = Instantiate(EffectManager_Game.instance.Food_Ob[0] ,transform.position, transform.rotation  ) as GameObject ;
			food_drop.SendMessage ("SETFOODNUM",Food ,SendMessageOptions .RequireReceiver  );
			
			food_drop.transform .parent = Game_Script_GZ.instance.OB_2D_ALL.transform ;
			
			if(ThisEgg){
				Game_Script_GZ.instance.EGG_NUMB--;
			}
			Destroy (gameObject);	
		}
	}
	//폭탄아이템 사용했을 때 이펙트 셋팅 후 애니 삭제
	void Death_NoPotion (){
		if(!Bool_Death){
			Bool_Death =true;
			Game_Script_GZ.instance.HumanNum -= HunmanNum;
			Game_Script_GZ.instance.NowHaveZombie [ThisNum]--;
			// This death uses effect 3 and drops no food, unlike the other deaths.
			Instantiate(EffectManager_Game.instance.Effect_1[3] ,transform.position, transform.rotation  ); 
			
			if(ThisEgg){
				Game_Script_GZ.instance.EGG_NUMB--;
			}
			Destroy (gameObject);
		}
	}
	//낱개아이템 체크
	public void BOOMEGG (){
		if(ThisEgg){
			Death_NoSound();
		}
	}

	public void DELETEZOM (int numb_){
		if(numb_ == ThisNum){
			// Each call uses up one of the shared DeleteZombieNumb; at zero, matching zombies
			// survive.
			if(Game_Script_GZ.instance.DeleteZombieNumb >0){
				Game_Script_GZ.instance.DeleteZombieNumb--;
				Death_NoPotion();
			}
		}
	}
	
	
	public void DEATH_ALL (int numb_){
		if(numb_ == ThisNum){
			Death_NoPotion();
		}
	}
	
	public void MIX_ALL (int numb_){
		if(ThisNum == numb_){
			
			Mixing = true;
			// Sets a fixed mix destination, reached at 7 units per second instead of 0.35.
			Movetopos = new Vector3 (0.482f, 1.79f,0);
			MoveSpeed = 7.0f;
			
			
		}
	}
	
}
