/*
 * Moves a food pickup toward the scene object Target_Food each frame. Within 0.01 units, it adds
 * foodget to Food, saves, plays sound 2, shows the eat effect and destroys itself.
 */
using UnityEngine;

public class Food_Follow : MonoBehaviour 
{
	public Transform Target;
	public int foodget;
	public float Speed = 1;
	
	void Start () 
	{
	    Target = GameObject.Find("Target_Food").transform;	
	}
	
	void Update () 
	{
	    Moving();	
	}
	
	public void SETFOODNUM(int getnum_)
	{
		foodget = getnum_;
	}
	
	void Moving()
	{
		transform.position = Vector2.MoveTowards(transform.position, Target.position, Speed * Time.deltaTime);
			
		  if(Vector2.Distance(transform.position, Target.position) <= 0.01f)
		  {
			 Game_Script_GZ.instance.Food += foodget;
			 Game_Script_GZ.instance.SaveAllData_InDataManager();
			 
			 EffectSound_Game2.instance.AudioPlay(2);
			 UIEF_W_Script.instance.EAT_ZVIRUSE_EF();
			 Destroy(gameObject);
		  }
	}
}
