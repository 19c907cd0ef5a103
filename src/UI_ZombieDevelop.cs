/*
 * Shows a zombie's sprite and table name text for the number given to GetNum_, and removes itself
 * after six seconds or when DesThis plays a sound.
 */
using UnityEngine;

public class UI_ZombieDevelop : MonoBehaviour {

	public int Numb;
	public UISprite Sprite_Zombie;
	public UISprite Sprite_Glow;
	public UILabel Label_Name;

	void Start () {
		Destroy(gameObject, 6.0f);
	}

	public void GetNum_ (int gn_){
		Numb = gn_;
		SetUI ();
	}
	void SetUI (){
		Sprite_Zombie.spriteName =  "z"+ Numb; 
		Label_Name.text = "" +  DataTableManager.Instance.GetDatatext (Numb);
	}

	public void DesThis (){
		EffectManager.instance.AudioPlay (0);
		Destroy (gameObject);
	}
}
