/*
 * Delayed bomb: setdam stores the damage and starts a timer. After Bomb_Time seconds the object
 * spawns FX_HIT, passes it Damage times Plus_Damage, then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bomb_Idle_Trigger : MonoBehaviour
{
	public GameObject FX_HIT;

	[HideInInspector]
	public int Damage;

	public bool Zombie = true;

	public int Plus_Damage = 10;

	public float Bomb_Time = 3f;

	private void Start()
	{
	}

	private IEnumerator WaitBomb_()
	{
		yield return new WaitForSeconds(Bomb_Time);
		GameObject ob_bomb_ = Object.Instantiate(FX_HIT, transform.position, transform.rotation) as GameObject;
		// With the default multiplier, damage 5 becomes 5 * 10 = 50 for the blast.
		ob_bomb_.SendMessage("setdam", Damage * Plus_Damage, SendMessageOptions.RequireReceiver);
		Object.Destroy(gameObject);
	}

	public void setdam(int getdam_int_)
	{
		Damage = getdam_int_;
		StartCoroutine("WaitBomb_");
	}
}
