/*
 * Holds prefab arrays for in-game effects and spawns a completion effect at the position of a
 * research slot's side button.
 */
using UnityEngine;

public class EffectManager_Game : MonoBehaviour 
{
	public static EffectManager_Game instance;
	
	public GameObject[] Food_Ob;
	public GameObject[] Effect_Make;
	public GameObject[] Effect_ZombieMake;
	public GameObject[] Effect_1;
	public GameObject[] Zombie_Ob;
	
	public GameObject[] Effect_Complete;
	
	public GameObject[] Effect_Etc;
	
	public GameObject UI_EF_DEVEND;
	
	public GameObject[] UI_TEXT_NUMBER;
	
	void Awake()
	{
		instance = this;
	}
	
	public void Make_Effect_Complete(int research_, int ef_numb)
	{
		int box_ = 0;
		
		// Research 0–3 map to slots 6–9 and 4–8 map to slots 1–5; any other value leaves slot 0.
		// Example: research 5 spawns over slot 2.
		switch(research_)
		{
			case 0:
			   box_ = 6;
			   break;
			case 1:
			   box_ = 7;
			   break;
			case 2:
			   box_ = 8;
			   break;
			case 3:
			   box_ = 9;
			   break;
			
			case 4:
			   box_ = 1;
			   break;
			case 5:
			   box_ = 2;
			   break;
			case 6:
			   box_ = 3;
			   break;
			case 7:
			   box_ = 4;
			   break;
			case 8:
			   box_ = 5;
			   break;
		}
		
		Instantiate(Effect_Complete[ef_numb], Buff_SideBtn_Manager.instance.ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX[box_].transform.position, transform.rotation);
	}
}
