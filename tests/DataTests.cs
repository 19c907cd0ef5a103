/*
 * Checks the save data and the game's rule formulas against the loaded tables. World resets the
 * host, adds the table manager with its CSV assets bound plus DataBaseScript, then steps once so
 * the tables are read. Tests set fields of the shared GameData and compare DataBaseScript's
 * results with table values and its own constants. The save tests read the XML that DataManager
 * writes under one PlayerPrefs key, and the cloud test goes through Prime31.PlayGameServices
 * snapshots.
 */
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

public class DataTests
{
	/// <summary>
	/// The PlayerPrefs key that holds the XML-serialized GameData.
	/// </summary>
	const string KEY = "GameData";

	// A fresh world with the kept managers: tables (filled in their Start), rules, save data.
	static DataTableManager World()
	{
		Host.Reset();
		Host.Quiet = true;
		GameObject go = new GameObject("Managers");
		DataTableManager t = go.AddComponent<DataTableManager>();
		Scenes.BindTables(t);
		go.AddComponent<DataBaseScript>();
		Host.Step();
		return t;
	}

	internal static GameData Saved()
	{
		// An empty string makes Deserialize throw, so call this only after a save has been
		// written.
		return (GameData)new XmlSerializer(typeof(GameData)).Deserialize(new StringReader(PlayerPrefs.GetString(KEY)));
	}

	static GameData Data { get { return Singleton<DataManager>.Instance.gameData; } }

	[Fact]
	public void Save_ReadBack_AfterRestart()
	{
		World();
		DataManager dm = Singleton<DataManager>.Instance;
		dm.gameData.money = 1234;
		dm.gameData.Zombie[3] = 2;
		dm.gameData.zombie_unlock[5] = true;
		dm.gameData.lab_lv[6] = 4;
		dm.gameData.LastTime_Buff[17] = 12.5f;
		dm.gameData.UserName = "Tester";
		dm.SaveData_Not_Limited();
		string saved = PlayerPrefs.GetString(KEY);

		// The second World clears everything, and the saved string is written back before a new
		// DataManager is added; the checks follow AddComponent with no step, so the save is read
		// when the component is added.
		World();
		PlayerPrefs.SetString(KEY, saved);
		GameObject go = new GameObject("Data");
		DataManager dm2 = go.AddComponent<DataManager>();
		Assert.Equal(1234, dm2.gameData.money);
		Assert.Equal(2, dm2.gameData.Zombie[3]);
		Assert.True(dm2.gameData.zombie_unlock[5]);
		Assert.Equal(4, dm2.gameData.lab_lv[6]);
		Assert.Equal(12.5f, dm2.gameData.LastTime_Buff[17]);
		Assert.Equal("Tester", dm2.gameData.UserName);
	}

	[Fact]
	public void SaveData_WritesAtMostOnceASecond()
	{
		World();
		DataManager dm = Singleton<DataManager>.Instance;
		dm.gameData.money = 1;
		dm.SaveData();
		Assert.Equal(1, Saved().money);
		dm.gameData.money = 2;
		Host.Run(10);
		// A second save within the same second is deferred, not written: the stored money stays 1
		// while the live value is 2.
		dm.SaveData();
		Assert.Equal(1, Saved().money);
		Assert.Equal(2, dm.gameData.money);
		Host.Run(11);
		// The deferred save is written later without another call.
		Assert.Equal(2, Saved().money);
		dm.gameData.money = 3;
		// SaveData_Not_Limited writes at once, whatever the time since the last save.
		dm.SaveData_Not_Limited();
		Assert.Equal(3, Saved().money);
	}

	[Fact]
	public void Cloud_RoundTrip()
	{
		L.Start();
		DataManager dm = Singleton<DataManager>.Instance;
		// Authenticates before SaveData_Cloud, and runs one step before reading the snapshot under
		// USERDATA_GZS.
		Prime31.PlayGameServices.authenticate();
		dm.gameData.gem = 4321;
		dm.gameData.weapon_unlock[3] = true;
		dm.SaveData_Cloud();
		Host.Step();
		string cloud = Prime31.PlayGameServices.snapshots["USERDATA_GZS"];

		dm.DeleteAllData_Debug();
		Assert.Equal("", PlayerPrefs.GetString(KEY));
		Assert.False(dm.gameData.weapon_unlock[3]);

		// Loading from the cloud restores the live data and also writes it back to the local key.
		dm.LoadData_Cloud(cloud);
		Assert.Equal(4321, dm.gameData.gem);
		Assert.True(dm.gameData.weapon_unlock[3]);
		Assert.Equal(4321, Saved().gem);
		// Signs out so the services start signed out for the next test.
		Prime31.PlayGameServices.signOut();
	}

	[Fact]
	public void Labs_EggTimeFloor_BuildNeeds_EggVirus_LastChance()
	{
		DataTableManager t = World();
		DataBaseScript db = DataBaseScript.instance;
		Data.lab_lv[12] = 10;
		Assert.Equal(10 * db.MAKE_PERSENT_LV[6], db.GetData_Lab_Data(12), 4);
		Data.lab_lv[5] = 6;
		Assert.Equal(t.refZombie[0].ITEM_ZVIRUS_OUT + 6, db.GetEgg());
		Data.lab_lv[2] = 1000;
		// A very high lab level cannot push the egg time below EGG_TIME_MIN.
		Assert.Equal(db.EGG_TIME_MIN, db.GetEggMakeTime());
		Assert.Equal(new int[] { 6, 0 }, db.Need_Lv_ZombieBulid(6));
		// For 6 the second entry is 0; for 8 the result is 7 with NEED_LV_ZOMBIEBUILD.
		Assert.Equal(new int[] { 7, db.NEED_LV_ZOMBIEBUILD }, db.Need_Lv_ZombieBulid(8));
	}

	[Fact]
	public void Creatures_FollowTableAndLevel()
	{
		DataTableManager t = World();
		DataBaseScript db = DataBaseScript.instance;
		Assert.Equal(t.refZombie[4].ITEM_DAMAGE, db.GetZombieDamage(4, 1));
		// Level 11 doubles the level-1 damage and HP.
		Assert.Equal(t.refZombie[4].ITEM_DAMAGE * 2, db.GetZombieDamage(4, 11));
		Assert.Equal(t.refZombie[4].ITEM_HP * 2, db.GetZombieHealth(4, 11));
		Assert.Equal(t.refZombie[2].ITEM_ZVIRUS_OUT * db.ZVIRUS_BUILD_RATE, db.GetPrice_Zombie_Z_Virus_Build(2));
		Data.Zombie[0] = 9;
		Data.Zombie[1] = 2;
		Data.Zombie[7] = 3;
		// Index 0 is not counted: 2 + 3 gives 5, not 14.
		Assert.Equal(5, db.Have_ZombieNumber());
		Data.zombie_plus[2] = 12;
		Assert.Equal(12 / db.PLUS_PER_PASSIVE, db.Get_Plus_Ability_Number(2));
		Assert.Equal(12 * db.PLUS_PERSENT, db.GetData_Plus_Damage(12));
		Assert.Equal(12 * db.PLUS_PERSENT, db.GetData_Plus_Hp(12));
		// A speed of 0.5 is shown as "50".
		Assert.Equal("50", db.View_Number_Movespeed(0.5f));
	}

	[Fact]
	public void Weapons_DataPairByLevel()
	{
		DataTableManager t = World();
		DataBaseScript db = DataBaseScript.instance;
		RefWeapons w = t.refWeapons[1];
		Assert.Equal(new int[] { w.W_DAMAGE, w.W_BULLET }, db.GetData_Weapons(1, 1));
		// Level 11 doubles the damage and adds 10 bullets.
		Assert.Equal(new int[] { w.W_DAMAGE * 2, w.W_BULLET + 10 }, db.GetData_Weapons(1, 11));
		Assert.Equal("Shotgun", db.GetName_Weapons(1));
	}

	[Fact]
	public void Buildings_StoneTimes_AndTexts()
	{
		World();
		DataBaseScript db = DataBaseScript.instance;
		Data.building_lv[4] = 3;
		Assert.Equal(3 * db.BUILDING_PERSENT_LV, db.GetData_Building_Data(4));
		Assert.Equal(4 * db.BUILDING_PERSENT_LV, db.GetData_Building_Data_Next(4));
		Data.reserch_lv[6] = 5;
		// Each research level takes one TIME_STEP off TIME_GETZOM, and level 1000 on research 8
		// floors the time at TIME_MIN.
		Assert.Equal(db.TIME_GETZOM - 5 * db.TIME_STEP, db.Time_GetZom());
		Assert.Equal(db.TIME_GETGEM, db.Time_GetGem());
		Data.reserch_lv[8] = 1000;
		Assert.Equal(db.TIME_MIN, db.Time_GetZvirus());
		Assert.Equal("01:05", db.SecondToTime(65));
		// Hours are left unpadded, while minutes and seconds always take two digits.
		Assert.Equal("1:02:05", db.SecondToTime(3725));
		Assert.Equal("999", db.Get_String_Number_Gold(999));
		Assert.Equal("1.5K", db.Get_String_Number_Gold(1500));
		// Values up to 999 are printed plainly; 1500 becomes "1.5K" and 2000000 becomes "2M".
		Assert.Equal("2M", db.Get_String_Number_Gold(2000000));
	}

	[Fact]
	public void Tables_Load_WithLanguageFallback()
	{
		DataTableManager t = World();
		Assert.Equal("sec", t.GetLanguageData(250));
		PlayerPrefs.SetInt("Language", (int)Language.KR);
		// Setting the Language pref alone does not change the text; the KR flag must also be set.
		Assert.Equal("sec", t.GetLanguageData(250));
		t.KR = true;
		Assert.Equal(t.refLanguage[250].KO, t.GetLanguageData(250));
		Assert.NotEqual("sec", t.GetLanguageData(250));
		Assert.Equal(t.refDataText[1].KO, t.GetDatatext(1));
		PlayerPrefs.SetInt("Language", (int)Language.JP);
		Assert.Equal("sec", t.GetLanguageData(250));
		PlayerPrefs.SetInt("Language", 42);
		// An unknown language code gives an empty string rather than the English text.
		Assert.Equal("", t.GetLanguageData(250));
	}

	[Fact]
	public void Tables_Load_FileEndingInANewline_DecimalsWithADotInAnyCulture()
	{
		CultureInfo was = CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma, yet the tables must still read 0.4 and 0.5; the
		// finally block restores the culture for the tests that follow.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Host.Reset();
			Host.Quiet = true;
			DataTableManager t = new GameObject("Managers").AddComponent<DataTableManager>();
			Scenes.BindTables(t);
			// A trailing newline on the language table must not break loading.
			t.csv_Language = new TextAsset(t.csv_Language.text + "\n");
			Host.Step();
			Assert.Equal(0.4f, t.refZombie[1].ITEM_MOVESPEED);
			Assert.Equal(0.5f, t.refWeapon[400].ITEM_ATSPEED1);
		}
		finally
		{
			CultureInfo.CurrentCulture = was;
		}
	}
}
