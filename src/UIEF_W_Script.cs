using UnityEngine;

// Lobby UI effects and the food drop that flies to the food counter.
public class UIEF_W_Script : MonoBehaviour
{
	public static UIEF_W_Script instance;

	public GameObject[] UI_Effect;
	public GameObject FX_Stone;
	public GameObject EF_Eat_Zvirus;
	public GameObject Food_Follow_Ob;
	public float Effect_Time = 2f;

	void Awake()
	{
		instance = this;
	}

	public void Make_UI_Effect(int numb_)
	{
		Destroy(Instantiate(UI_Effect[numb_]), Effect_Time);
	}

	// The effect shows on the side stone of that research (4 step-up, 5 double make).
	public void FX_STONE_BUFF(int reserch_)
	{
		Vector3 pos_ = Buff_SideBtn_Manager.instance.ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX[Buff_SideBtn_Manager.instance.Reserch_Box[reserch_]].transform.position;
		Destroy(Instantiate(FX_Stone, pos_, FX_Stone.transform.rotation), Effect_Time);
	}

	public void EAT_ZVIRUSE_EF()
	{
		Destroy(Instantiate(EF_Eat_Zvirus), Effect_Time);
	}

	public void Make_Food(Vector3 pos_, int foodnum_)
	{
		GameObject food_ = (GameObject)Instantiate(Food_Follow_Ob, pos_, Food_Follow_Ob.transform.rotation);
		food_.SendMessage("SETFOODNUM", foodnum_);
	}
}
