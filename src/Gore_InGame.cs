/*
 * Breakable object: each hit flashes the sprite gray for 0.1 seconds, and at zero Hp it spawns an
 * optional death effect and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Gore_InGame : MonoBehaviour
{
	public int Hp;
	private int Hp_Max;
	
	public SpriteRenderer Sprite_This;
	public GameObject FX_DIE;
	
	void Start () 
	{
		Hp_Max = Hp;
	}
	
	void GetDamage(int Damage_)
	{
		// Damage_ is ignored, so an Hp of 3 needs three hits.
		Hp--;
		StartCoroutine("Sprite_Alpha");
		
		if (Hp <= 0)
		{
			if (FX_DIE)
			{
				Instantiate(FX_DIE, transform.position, transform.rotation);
			}
			

			Destroy(gameObject);
		}	
	}
	
	IEnumerator Sprite_Alpha()
	{
		Sprite_This.color = Color.gray;
		yield return new WaitForSeconds (0.1f);
		Sprite_This.color = Color.white;
		
	}
}
