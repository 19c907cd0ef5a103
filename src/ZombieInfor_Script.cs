/*
 * Fills the panel's labels from the creature number chosen in Game_Script_GZ and its saved plus
 * level, each time SetUI_ZombieInfor is called.
 */
using UnityEngine;

// Info panel of the creature chosen in Game_Script_GZ.SelectedZombieNumber: name, picture, plus level, plus price and bonuses.
public class ZombieInfor_Script : MonoBehaviour
{
	public static ZombieInfor_Script instance;

	public UILabel Label_Name;
	public UISprite Sprite_Zombie;
	public UILabel Label_Plus;
	public UILabel Label_Price;
	public UILabel Label_Damage;
	public UILabel Label_Hp;

	void Awake()
	{
		instance = this;
	}

	public void SetUI_ZombieInfor()
	{
		int numb_ = Game_Script_GZ.instance.SelectedZombieNumber;
		// numb_ indexes the 100-entry zombie_plus array, so it must be below 100.
		int plus_ = Singleton<DataManager>.Instance.gameData.zombie_plus[numb_];

		Label_Name.text = string.Empty + DataTableManager.Instance.GetDatatext(numb_);
		// Sprite names are "z" followed by the number, so creature 3 shows sprite "z3".
		Sprite_Zombie.spriteName = "z" + numb_;
		Label_Plus.text = "+" + plus_;
		Label_Price.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.GetPrice_Plus(numb_));
		Label_Damage.text = "+" + DataBaseScript.instance.GetData_Plus_Damage(plus_) + "%";
		Label_Hp.text = "+" + DataBaseScript.instance.GetData_Plus_Hp(plus_) + "%";
	}
}
