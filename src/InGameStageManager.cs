using System.Collections.Generic;
using UnityEngine;

public class InGameStageManager : MonoBehaviour
{
	public static InGameStageManager instance;

	public int Lv;

	void Awake()
	{
		instance = this;

		// GameMode 0 plays the stage table, 1 the boss table, 2 the alien table.
		DataTableManager t = DataTableManager.Instance;
		Dictionary<int, RefStage>[] tables = { t.refStage, t.refStage_B, t.refStage_A };
		Lv = tables[PlayerPrefs.GetInt("GameMode")][PlayerPrefs.GetInt("GameStage")].STAGE_LV;
	}
}
