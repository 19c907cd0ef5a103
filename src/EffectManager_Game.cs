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
	
	public void Make_Effect_Complete(int numb_, int ef_numb)
	{
		int GetNumb = 0;
		
		switch(numb_)
		{
			case 0:
			   GetNumb = 6;
			   break;
			case 1:
			   GetNumb = 7;
			   break;
			case 2:
			   GetNumb = 8;
			   break;
			case 3:
			   GetNumb = 9;
			   break;
			
			case 4:
			   GetNumb = 1;
			   break;
			case 5:
			   GetNumb = 2;
			   break;
			case 6:
			   GetNumb = 3;
			   break;
			case 7:
			   GetNumb = 4;
			   break;
			case 8:
			   GetNumb = 5;
			   break;
		}
		
		Instantiate(Effect_Complete[ef_numb], Buff_SideBtn_Manager.instance.ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX[GetNumb].transform.position, transform.rotation);
	}
}
