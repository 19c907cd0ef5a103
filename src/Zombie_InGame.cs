/*
 * Zombie unit that hunts, walks to and attacks tagged targets through a State field driven from
 * Update: 4 is a half-second spawn delay, 0 searches, 1 moves, 2 waits on the Attack coroutine and
 * 3 is the recovery after a hit. Set_Z_Index must come before Set_Z_Data, which builds the stats
 * from base values plus global and per-unit bonuses. GetDamage applies dodge and damage and
 * handles death; Reset_State cancels an attack from outside.
 */
using UnityEngine;
using System.Collections;

public class Zombie_InGame : MonoBehaviour
{
	public bool Melee;
	public int State;
	public GameObject BIM,FX_Slash;
	public Transform Target;
	[HideInInspector]
	public GameObject[] Enemys;
	public GameObject  Bim_Pos;
	public float Speed = 1f , AttackRange = 0.35f , Attack_F_Time = 0.3f , Attack_B_Time = 0.1f;
	public int   Hp ;
	public int   Damage_my;
	private int   Hp_Max ;
	public SpriteRenderer Sprite_This;
	public GameObject Hp_Bar;
	public GameObject HPBAR_ACTIVE;
	public GameObject FX_HITTED,FX_DIE;
	public GameObject OB_DIE;
	private float  Bar_Speed= 400, Hp_Slow  , X_SIZE ;
	public GameObject BOMB_OB;
	public int index_this;
	public int Persent_DoubleAttack;
	public int Persent_Dodge;
	private Vector3 Pos_MeleeAttack,Ins_MeleeAttack_Pos;
	/// <summary>
	/// Passive bonus percents filled by Set_Z_Data; slot 0 is double-attack chance, slot 6 dodge
	/// chance, and the others add to damage, HP, move speed, attack time and range.
	/// </summary>
	public int[] plus_passive = new int[10];
	

	void Start ()
	{
		// Registers the unit with the game script, then holds State at 4 for 0.5 s; Update has no
		// case for 4, so the unit neither searches nor moves meanwhile.
		GameScript_InGame.instance.BuildZombie ();
		StartCoroutine ("WaitActiveThis");

	
	}

	IEnumerator WaitActiveThis()
	{

		State = 4;

		yield return new WaitForSeconds (0.5f);

		State = 0;

	}

	public void Set_Z_Index(int indexthis_)
	{
		index_this = indexthis_;
	}

	public void Set_Z_Data (float[] getdata_)
	{

		int raz_add_dam = GameScript_InGame.instance.Added_Damage;
		int raz_add_hp  = GameScript_InGame.instance.Added_Hp;
		int raz_add_move = GameScript_InGame.instance.Added_Movespeed;
		int raz_add_speed= GameScript_InGame.instance.Added_At_Speed;

		// Reads this unit's upgrade level by index_this, so Set_Z_Index has to run first.
		int num_plus = Singleton<DataManager>.Instance.gameData.zombie_plus [index_this];

		// add for Passive
		int passive_count = DataBaseScript.instance.Get_Plus_Ability_Number (index_this);
		// Each passive tier unlocks cumulatively, so passive_count 8 fills slots 0 to 7 and slots 8 and 9
		// stay 0.
		if(passive_count >=1)
		{plus_passive[0] = 100;}
		if(passive_count >=2)
		{plus_passive[1] = 20;}
		if(passive_count >=3)
		{plus_passive[2] = 20;}// range
		if(passive_count >=4)
		{plus_passive[3] = 30;}
		if(passive_count >=5)
		{plus_passive[4] = 30;}
		if(passive_count >=6)
		{plus_passive[5] = 50;}
		if(passive_count >=7)
		{plus_passive[6] = 10;}// dodge
		if(passive_count >=8)
		{plus_passive[7] = 70;}


		int raz_plus_dam  	= DataBaseScript.instance.GetData_Plus_Damage(num_plus) + plus_passive[3] + plus_passive[7];
		int raz_plus_hp     = DataBaseScript.instance.GetData_Plus_Hp(num_plus) + plus_passive[5];
		int raz_plus_speed  = plus_passive[4];
		int raz_plus_attack = plus_passive[1];
		int raz_plus_range  = plus_passive[2];

		int raz_doubleattack = plus_passive[0];
		int raz_dodge = plus_passive[6];





		Damage_my 	 = (int) getdata_[0] ;
		Attack_F_Time= getdata_[1] ;
		Hp 			 = (int) getdata_[2] ;
		Speed 	     = getdata_[3] ;

		// Each bonus is a percent of the base, truncated separately: base damage 50 with 10 global
		// and 30 per-unit gives 50 + 5 + 15 = 70.
		Damage_my 	 = Damage_my + (int) ( Damage_my * 0.01f * raz_add_dam) + (int) ( Damage_my * 0.01f * raz_plus_dam);
		Hp 			 = Hp + (int) ( Hp * 0.01f * raz_add_hp) + (int) ( Hp * 0.01f * raz_plus_hp);
		Speed 	     = Speed + Speed * 0.01f * raz_add_move + Speed * 0.01f * raz_plus_speed ; 
		// Bonuses shorten the wind-up: 1.0 s with 10 and 20 percent becomes 1.0 - 0.1 - 0.2 = 0.7
		// s.
		Attack_F_Time= Attack_F_Time - Attack_F_Time * 0.01f * raz_add_speed - Attack_F_Time * 0.01f * raz_plus_attack;
		AttackRange  = AttackRange  + AttackRange  * 0.01f * raz_plus_range;

		Persent_DoubleAttack = raz_doubleattack;
		Persent_Dodge      = raz_dodge;

		// Hp_Max fixes the full-bar size, and Hp_Slow starts full so the bar does not animate at
		// spawn.
		Hp_Max = Hp ;  Hp_Slow = Hp;

		HPBAR_ACTIVE.SetActive (false);

		SetHpBar ();

	}

	/// <summary>
	/// Moves Hp_Slow toward Hp by 400 per second and scales the bar's x by Hp_Slow / Hp_Max, so a
	/// drop from 1000 to 600 shrinks the bar over about one second.
	/// </summary>
	private void SetHpBar ()
	{
		 
		if (Hp_Slow < Hp) {
			Hp_Slow += Time.deltaTime * Bar_Speed;
		}else if (Hp_Slow > Hp) {
			Hp_Slow -= Time.deltaTime * Bar_Speed;
		}

		X_SIZE = Hp_Slow / Hp_Max;

		Hp_Bar.transform.localScale = new Vector3(X_SIZE , 1, 1);

	}

	void GetDamage(int Damage_)
	{
		// A unit already dead this frame waits for Destroy and takes no further hit.
		if (Hp <= 0) return;

		// Integer Random.Range returns 1 to 99, so a dodge percent of 10 dodges on 10 of 99 rolls
		// and the hit is skipped entirely.
		int randnumb_dodge =Random.Range (1, 100);

		if(Persent_Dodge >= randnumb_dodge)
		{
			Debug.Log ("dodge");

			// A dodge only shows floating text from language entry 301 at this unit's position.
			GameObject ob_passive_ui = Instantiate(EffectManager_GamePlay.instance.Effect_GUI_Text[0]) as GameObject;
			string string_text_ = DataTableManager.Instance.GetLanguageData(301);
			ob_passive_ui.SendMessage("SetUI_Text",string_text_, SendMessageOptions.DontRequireReceiver);
			ob_passive_ui.SendMessage("SetPOS",transform.localPosition, SendMessageOptions.DontRequireReceiver);
		}
		else 
		{

		HPBAR_ACTIVE.SetActive (true);

		Hp = Hp - Damage_;	

		Instantiate (FX_HITTED, transform.position, transform.rotation);

		StartCoroutine ("Sprite_Alpha");
		

		if (Hp <= 0) 
		{

			// Death notifies the game script, spawns effects and an optional corpse, and an
			// optional bomb that carries this unit's own damage.
			GameScript_InGame.instance.DeathZombie();

			Instantiate (FX_DIE, transform.position, transform.rotation);

			if(OB_DIE != null)
			{
				Instantiate(OB_DIE, transform.position, transform.rotation);
			}

			if(BOMB_OB != null)
			{
				GameObject ob_bim = Instantiate(BOMB_OB, transform.position, transform.rotation) as GameObject;
				ob_bim.SendMessage("setdam" , Damage_my , SendMessageOptions.DontRequireReceiver);
			}
			Destroy (this.gameObject);
	    
		} 
			}
	}

	IEnumerator Sprite_Alpha()
	{

		Sprite_This.color = Color.red;
		yield return new WaitForSeconds (0.1f);
		Sprite_This.color= Color.white;
	}

	void Update ()
	{
		// States 2 and 3 only fall back to searching when the target is destroyed, since the
		// Attack coroutine drives their timing.
		switch (State) 
		{
			
		case 0:
			
			Serching ();
			
			break;
			
		case 1:
			
			Moving ();

			if(Target == null)
			{
				State  = 0 ;
			}
			
			break;
			
		case 2:

			//Attacking

			if(Target == null)
			{
				State  = 0 ;
			}
			
			break;
			
		case 3:


			if(Target == null)
			{
				State  = 0 ;
			}
		

			break;
			
		}

		if(Target != null && Melee == false)
		{
		LookAt2D (Target.transform);
		}

		SetHpBar ();
		
	}

	void UpdateTarget ()
	{




		// Any GORE-tagged object takes priority over HUMAN targets; only one of the two tags is
		// searched per call.
		if(GameObject.FindGameObjectWithTag("GORE") == null)
	{

		Enemys = GameObject.FindGameObjectsWithTag ("HUMAN");

		float ShortestDistance = Mathf.Infinity;
		GameObject NearestEnemy = null;

		
		foreach (GameObject enemy in Enemys) {
			
			float distance = Vector2.Distance (transform.position, enemy.transform.position);
			
			// Target is updated on each closer candidate, so it ends on the nearest; with no
			// candidates State stays 0 and the search repeats next frame.
			if (ShortestDistance > distance) {
				
				ShortestDistance = distance;
				NearestEnemy = enemy;
				
				Target = NearestEnemy.transform;

				State  = 1 ;
			}
			
		}

        
        }else 
        {

        	Enemys = GameObject.FindGameObjectsWithTag ("GORE");

		float ShortestDistance = Mathf.Infinity;
		GameObject NearestEnemy = null;

		
		foreach (GameObject enemy in Enemys) 
        	{
			
			float distance = Vector2.Distance (transform.position, enemy.transform.position);
			
			if (ShortestDistance > distance) {
				
				ShortestDistance = distance;
				NearestEnemy = enemy;
				
				Target = NearestEnemy.transform;

				State  = 1 ;
			}
			
		}

		}



	}


	void Serching ()
	{
		UpdateTarget ();
	}


	IEnumerator DoubleAttack_Melee()
	{
		// Second melee hit 0.25 s after the first, placed 70 percent of the way to the target,
		// e.g. a target 1 unit away gives a point 0.7 units out; skipped if the target is gone.
		yield return new WaitForSeconds (0.25f);

		if (Target != null) {

			Ins_MeleeAttack_Pos = (Target.transform.position - transform.position) * 0.7f;

			Pos_MeleeAttack = transform.position + Ins_MeleeAttack_Pos;

			Instantiate (FX_Slash, Pos_MeleeAttack, transform.rotation);
			GameObject ob_bim_melee_ = Instantiate (BIM, Pos_MeleeAttack, transform.rotation) as GameObject;

			ob_bim_melee_.SendMessage ("setdam", Damage_my, SendMessageOptions.RequireReceiver);

		}
	}

	IEnumerator DoubleAttack_Range()
	{
		// Ranged second shot after the same delay, re-aimed at the target's current position.
		yield return new WaitForSeconds (0.25f);
		
		if (Target != null) {



				LookAt2D (Target.transform);

				GameObject ob_bim_ = Instantiate (BIM, Bim_Pos.transform.position, Bim_Pos.transform.rotation) as GameObject;

				ob_bim_.SendMessage ("setdam", Damage_my, SendMessageOptions.RequireReceiver);



		}
	}

	IEnumerator Attack()
	{
		yield return new WaitForSeconds (Attack_F_Time);


		// After the wind-up, fires only if the target exists and State is still 2, so a target
		// lost during the wind-up, which sends Update back to State 0, cancels the hit.
		if (Target != null && State == 2) 
		{
			

				if (Melee == false) {//range unit
			
					LookAt2D (Target.transform);
					
					GameObject ob_bim_ = Instantiate (BIM, Bim_Pos.transform.position, Bim_Pos.transform.rotation) as GameObject;
					
					ob_bim_.SendMessage ("setdam", Damage_my, SendMessageOptions.RequireReceiver);


					// Same 1 to 99 roll as the dodge; a percent of 100 gives a second attack on
					// every hit.
					int randnumb_doubleattack =Random.Range (1, 100);
					if(Persent_DoubleAttack >= randnumb_doubleattack)
					{

						Debug.Log ("double attack(ranage).");

						StartCoroutine("DoubleAttack_Range");

						GameObject ob_passive_ui = Instantiate(EffectManager_GamePlay.instance.Effect_GUI_Text[1]) as GameObject;
						string string_text_ = DataTableManager.Instance.GetLanguageData(299);
						ob_passive_ui.SendMessage("SetUI_Text",string_text_, SendMessageOptions.DontRequireReceiver);
						ob_passive_ui.SendMessage("SetPOS",transform.localPosition, SendMessageOptions.DontRequireReceiver);

					}

				} else {//melee unit

					Ins_MeleeAttack_Pos = (Target.transform.position - transform.position) * 0.7f;
					
					Pos_MeleeAttack = transform.position + Ins_MeleeAttack_Pos;

					Instantiate (FX_Slash, Pos_MeleeAttack, transform.rotation);
					
					GameObject ob_bim_melee_ = Instantiate (BIM, Pos_MeleeAttack, transform.rotation) as GameObject;

					ob_bim_melee_.SendMessage ("setdam", Damage_my, SendMessageOptions.RequireReceiver);

					int randnumb_doubleattack =Random.Range (1, 100);
					if(Persent_DoubleAttack >= randnumb_doubleattack)
					{
						Debug.Log("double attack(melee).");

						StartCoroutine("DoubleAttack_Melee");

						GameObject ob_passive_ui = Instantiate(EffectManager_GamePlay.instance.Effect_GUI_Text[1]) as GameObject;
						string string_text_ = DataTableManager.Instance.GetLanguageData(299);
						ob_passive_ui.SendMessage("SetUI_Text",string_text_, SendMessageOptions.DontRequireReceiver);
						ob_passive_ui.SendMessage("SetPOS",transform.localPosition, SendMessageOptions.DontRequireReceiver);
					}

				}



			// State 3 covers the back-swing of Attack_B_Time, then searching resumes.
			State = 3;
		
			yield return new WaitForSeconds (Attack_B_Time );
			
			State = 0;


		} else 
		{
			State = 0;
		}
	}

	private void LookAt2D (Transform _Target)
	{
		float Angle_part_X = transform.position.y - _Target.position.y;
		
		float Angle_part_Y  = transform.position.x - _Target.position.x;
		
		// Angle of the target-to-self vector plus 90 degrees turns Bim_Pos's local up axis at the
		// target; a target straight to the right gives 180 + 90 = 270.
		float deadAngle_Rz = Mathf.Atan2(Angle_part_X , Angle_part_Y) * (180f / Mathf.PI) ;
		
		Bim_Pos.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f,deadAngle_Rz + 90f));

	}
	
	void Moving ()
	{


		if(Target != null)
		{

		
		if(Melee == false)
		{
		LookAt2D (Target.transform);
		}


		// In range, start Attack and set State 2 so Moving stops running; out of range, step
		// toward the target by Speed per second.
		if(Vector2.Distance(transform.position , Target.position) <= AttackRange)
		{


			StartCoroutine("Attack");
			State = 2; 


		}else 
		{



			transform.position = Vector2.MoveTowards(transform.position , Target.position ,  Speed * Time.deltaTime);

		}

		}else 
		{
			State = 0; 
		}

	
	}



	/// <summary>
	/// Cancels the current action by restarting the search and stopping a running Attack.
	/// </summary>
	public void Reset_State()
	{

		StopCoroutine("Attack");
		State = 0;

		GameObject reset_effect = Instantiate(EffectManager_GamePlay.instance.EffectObject_2[0], transform.position, transform.rotation) as GameObject;

		// Parenting makes the effect follow this unit.
		reset_effect.transform.SetParent(transform);

	}















}
