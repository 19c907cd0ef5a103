using System.Collections.Generic;
using UnityEngine;

public class InGameStageManager : MonoBehaviour
{
	public static InGameStageManager instance;

	public int Lv;
	public RefStage Stage;

	void Awake()
	{
		instance = this;

		// GameMode 0 plays the stage table, 1 the boss table, 2 the alien table.
		DataTableManager t = DataTableManager.Instance;
		Dictionary<int, RefStage>[] tables = { t.refStage, t.refStage_B, t.refStage_A };
		Stage = tables[PlayerPrefs.GetInt("GameMode")][PlayerPrefs.GetInt("GameStage")];
		Lv = Stage.STAGE_LV;
	}
}
