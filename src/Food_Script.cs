/*
 * SETFOODNUM stores the amount, then hands the position and amount to UIEF_W_Script.Make_Food and
 * destroys this object.
 */
using UnityEngine;
using System.Collections;

public class Food_Script : MonoBehaviour 
{
	public int foodget;
	
	void Start () 
	{
	}
	
	IEnumerator WaitActive()
	{
		yield return new WaitForSeconds(1);
		
		MagActive();
	}
	
	public void SETFOODNUM(int getnum_)
	{
		foodget = getnum_;
		
		MagActive();
	}
	
	
	public void MagActive()
	{
		  UIEF_W_Script.instance.Make_Food(transform.position, foodget);
		  Destroy(gameObject);
	}
}
