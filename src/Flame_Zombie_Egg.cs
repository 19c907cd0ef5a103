/*
 * On each enable, fills the Z-virus label from GetEgg and the build-time label from GetEggMakeTime
 * followed by language entry 250.
 */
using UnityEngine;

public class Flame_Zombie_Egg : MonoBehaviour {

	public UILabel s_name;
	public UILabel s_z_virus;
	public UILabel s_buildtime;

	void OnEnable () {
		SetUI ();
	}
	
	void SetUI () {

		s_z_virus.text = string.Empty + DataBaseScript.instance.GetEgg ();
		s_buildtime.text = string.Empty + DataBaseScript.instance.GetEggMakeTime () + " " + DataTableManager.Instance.GetLanguageData(250);

	}
}
