/*
 * Builds the startup world. Boot resets the Host, registers builders for GamePlay and
 * 4_Loading_togame, builds the boot objects and runs a frame, then loads GamePlay and runs one
 * more. BuildBoot puts every kept manager on one Managers object, with CSV tables read from the
 * Data folder beside the program.
 */
using System;
using System.IO;
using UnityEngine;

// The scenes the editor would hold: the boot scene with the kept managers, then the lobby and the battle.
public static class Scenes
{
	public static void Register()
	{
		Host.Scenes["GamePlay"] = LobbyScene.Build;
		Host.Scenes["4_Loading_togame"] = BattleScene.Build;
	}

	public static TextAsset Csv(string name)
	{
		// Csv("Zombie") reads Data/Zombie.csv under the program's base directory. A missing file
		// throws.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", name + ".csv")));
	}

	public static void Boot()
	{
		Host.Reset();
		Register();
		Host.Build(BuildBoot);
		// One frame runs on the boot scene alone before GamePlay is loaded.
		Host.Step();
		Application.LoadLevel("GamePlay");
		Host.Step();
	}

	// the tables as the inspector binds them
	public static void BindTables(DataTableManager dt)
	{
		dt.csv_Language = Csv("Language");
		dt.csv_InforText = Csv("InforText");
		dt.csv_Zombie = Csv("Zombie");
		dt.csv_Datatext = Csv("Datatext");
		dt.csv_Weapons = Csv("Weapons");
		dt.csv_Stage = Csv("Stage");
		dt.csv_Stage_B = Csv("Stage_B");
		dt.csv_Stage_A = Csv("Stage_A");
		dt.csv_Weapon = Csv("Weapon");
	}

	static void BuildBoot()
	{
		GameObject go = new GameObject("Managers");
		DataTableManager dt = go.AddComponent<DataTableManager>();
		BindTables(dt);
		dt.KR = true;
		go.AddComponent<DataBaseScript>();
		go.AddComponent<DataStreamManager>();
		go.AddComponent<AudioSource>();

		GameObject bgmGo = new GameObject("BGM");
		bgmGo.transform.SetParent(go.transform);
		// BGM_MANAGER plays through the child BGM's AudioSource. This keeps music apart from the
		// AudioSource on Managers that EffectManager uses for PlayOneShot.
		BGM_MANAGER bgm = go.AddComponent<BGM_MANAGER>();
		bgm.thisaudio = bgmGo.AddComponent<AudioSource>();
		bgm.BGM_Clip = new AudioClip[2];
		Blank.Fill(bgm);

		// Prefabs kept with the managers: message boxes (number = style) live under an inactive holder.
		GameObject holder = new GameObject("Prefabs");
		holder.transform.SetParent(go.transform);
		// The templates stay inactive under this holder, so FindGameObjectsWithTag("MESSAGE")
		// finds only the shown copies.
		holder.SetActive(false);
		EffectManager em = go.AddComponent<EffectManager>();
		em.AudioSound_ = new AudioClip[5];
		em.AudioSound_Click = new AudioClip[4];
		em.Message_Ob = new GameObject[9];
		// Nine styles, indexed 0 to 8 as SystemMessage's numb_ picks them.
		for (int i = 0; i < em.Message_Ob.Length; i++) em.Message_Ob[i] = Message("Message_" + i, holder);
		em.Message_Gem_Ob = new GameObject[] { Message("Message_Gem", holder) };
		Blank.Fill(em);

		DebugManager dm = go.AddComponent<DebugManager>();
		dm.TestMode = true;
		go.AddComponent<UIRelay>();

		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
	}

	static GameObject Message(string name, GameObject holder)
	{
		GameObject m = new GameObject(name);
		m.tag = "MESSAGE";
		m.transform.SetParent(holder.transform);
		Label_Message lm = m.AddComponent<Label_Message>();
		Blank.Fill(lm);
		return m;
	}
}
