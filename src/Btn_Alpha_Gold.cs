/*
 * Fades a button sprite to 0.35 alpha while the gold or gem amount read from Game_Script_GZ is
 * below Value_Need, refreshing in Start, on re-enable and about once a second.
 */
using UnityEngine;

public class Btn_Alpha_Gold : MonoBehaviour {

	public enum Type_State_ALPHA{
		GOLD,
		GEM
	}
	public Type_State_ALPHA TSA;

	bool StartBool;
	public UISprite Sprite_Btn;
	
	float Stream_Time = 0f;
	float Time_Repeat = 1f;
	
	public double Value_Need;
	double Value_Now;

	// Use this for initialization
	void Start () {
		if(!StartBool){
			SetUI ();
			StartBool = true;
			
		}
	}

	void OnEnable(){
		if(StartBool){
			SetUI ();	
		}
	}

	void SetUI (){
	
		switch (TSA){
		case Type_State_ALPHA.GOLD : Value_Now = Game_Script_GZ.instance.Money;break;
		case Type_State_ALPHA.GEM : Value_Now = Game_Script_GZ.instance.Gem;break;
		}
		CheckBtn();
	}

	void Update () {
		// A refresh fires only once the accumulated time exceeds one second, and then the timer
		// restarts.
		if (Time_Repeat < Stream_Time){
			SetUI();
			Stream_Time = 0f;
		}else{Stream_Time += Time.deltaTime;}
	}
	
	void CheckBtn (){
	
		if(Value_Need <= Value_Now){
			Sprite_Btn .alpha = 1.0f;
			
		}
		else { Sprite_Btn .alpha = 0.35f;}
	}
}
