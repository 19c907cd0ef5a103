/*
 * Damageable obstacle that subtracts the full damage and flashes gray for 0.1 seconds; at zero Hp
 * it spawns a death effect and an optional replacement object, then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Obstacle_InGame : MonoBehaviour
{
	public bool UNDEAD;
	
	public int Hp;
	private int Hp_Max;
	
	public SpriteRenderer Sprite_This;
	public GameObject FX_DIE;
	public GameObject OB_DIE; 
	
	
	private int This_Map_Lv;
	
	void Start () 
	{
		// InGameStageManager.instance must already be set when Start runs.
		This_Map_Lv = InGameStageManager.instance.Lv;	
		Hp_Max = Hp;
	}
		
	void GetDamage(int Damage_)
	{
		// UNDEAD obstacles take hits without any change.
		if (!UNDEAD)
		{
			Hp -= Damage_;
			StartCoroutine("Sprite_Alpha");
			
			if (Hp <= 0)
			{
				Instantiate(FX_DIE, transform.position, transform.rotation);
				

				if (OB_DIE)
				{
					Instantiate(OB_DIE, transform.position, transform.rotation);
				}
				Destroy(gameObject);
		
			}	
		}
		else
		{
			
		}
	}
	
	IEnumerator Sprite_Alpha()
	{
		Sprite_This.color = Color.gray;
		yield return new WaitForSeconds (0.1f);
		Sprite_This.color = Color.white;
		
	}
}
