using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// Drives the example's scenes with the example's commands, and reads what the player sees.
public static class L
{
	public static Game_Script_GZ G { get { return Game_Script_GZ.instance; } }
	public static GameData D { get { return Singleton<DataManager>.Instance.gameData; } }
	public static DataStreamManager DS { get { return DataStreamManager.instance; } }

	// A new game in the lobby; the first-start tutorial is closed unless asked for.
	public static void Start(bool tutorial = false)
	{
		Host.Quiet = true;
		Prime31.PlayGameServices.signOut();
		Prime31.PlayGameServices.snapshots.Clear();
		Prime31.PlayGameServices.scores.Clear();
		Prime31.PlayGameServices.achievements.Clear();
		Scenes.Boot();
		if (!tutorial) Do("key escape");
	}

	public static void Do(params string[] lines)
	{
		foreach (string l in lines) Program.Exec(l);
	}

	// Changes the saved game, then loads the lobby again as a new session would.
	public static void Reload(Action<GameData> change = null)
	{
		if (change != null) change(D);
		Host.Load("GamePlay");
		Host.Step();
	}

	// The test grant of the options menu: 10000 of each currency.
	public static void Grant()
	{
		Do("click Tab_Option", "click Opt_Test", "frames 1");
	}

	public static void Tap(GameObject g)
	{
		Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", g.transform.position.x, g.transform.position.y));
	}

	public static void Seconds(float s)
	{
		Host.Run((int)Math.Ceiling(s), 1f);
	}

	public static bool Active(string name) { return GameObject.Find(name) != null; }
	public static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static string Panels { get { return Program.Panels(); } }
	public static string Messages { get { return Program.Messages(); } }

	public static void NoErrors()
	{
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("ERROR"));
	}
}
