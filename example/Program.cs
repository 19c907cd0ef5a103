/*
 * Drives the game from standard input. Main boots the scenes, prints the full state with Show,
 * then hands each line to Exec until input ends or quit. Exec takes a Snapshot, runs the command
 * by advancing Host frames, takes another Snapshot and prints only the keys whose values changed,
 * plus any new sounds. Click and send do not call the object at once: they enqueue the call on
 * UIRelay.queue, and UIRelay's Update drains it inside a stepped frame. Snapshot and Show read the
 * lobby only while GamePlay is loaded, and otherwise fall back to the battle view or the saved
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Plays Unity's part: boots the scenes, then turns typed lines into frames and input.
public static class Program
{
	// One argument: the file that keeps PlayerPrefs (the saved game) between runs.
	public static void Main(string[] args)
	{
		// Set before Boot, so anything that reads PlayerPrefs while the scenes are built already
		// uses this file.
		if (args.Length > 0) PlayerPrefs.file = args[0];
		Scenes.Boot();
		Console.WriteLine(Show());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without an echo, so a script can
			// carry its own comments.
			if (line == "" || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try
			{
				// Exec returns false only for quit, which has already called Application.Quit, so
				// returning here skips the call after the loop.
				if (!Exec(line)) return;
			}
			catch (Exception e)
			{
				// As the player does, a script's exception is reported and the game goes on.
				Console.WriteLine("EXCEPTION: " + e.GetType().Name + ": " + e.Message);
			}
		}
		// The input has ended: the player closes.
		Application.Quit();
	}

	// Runs one command line; false on quit.
	public static bool Exec(string line)
	{
		// Repeated spaces are dropped, so "tap  1  2" gives three words. A line of spaces alone
		// gives none and does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		// Both values are taken before the command runs. The echo then reports only what this
		// command changed: the Snapshot entries, and the sounds added past index heard.
		Dictionary<string, string> before = Snapshot();
		int heard = Host.Sounds.Count;
		switch (w[0])
		{
			case "quit": Application.Quit(); return false;
			case "show": Console.WriteLine(Show()); return true;
			// With no count one frame runs. A count that is not a number throws FormatException,
			// which Main reports before going on.
			case "frames": Host.Run(w.Length > 1 ? int.Parse(w[1]) : 1); break;
			case "tap":
				// Parsed with the invariant culture, so 1.5 means one and a half on any locale. A
				// missing X or Y throws IndexOutOfRangeException.
				Host.Tap(new Vector3(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture), 0));
				Host.Step();
				break;
			case "click":
				{
					GameObject go = Find(w[1]);
					// With RequireReceiver, Unity reports an error when nothing on the object has
					// OnClick. Two frames run even when the object was not found.
					if (go != null) UIRelay.queue.Enqueue(() => go.SendMessage("OnClick", SendMessageOptions.RequireReceiver));
					Host.Step();
					Host.Step();
					break;
				}
			case "send":
				{
					GameObject go = Find(w[1]);
					if (go != null)
					{
						int n;
						// The argument form follows the words. With no fourth word the method gets
						// no argument, and an integer fourth word is sent as an int. Anything else
						// is sent as one string of the words from the fourth on, so "send Box
						// SetText hello world" sends "hello world".
						if (w.Length < 4) UIRelay.queue.Enqueue(() => go.SendMessage(w[2], SendMessageOptions.RequireReceiver));
						else if (int.TryParse(w[3], out n)) UIRelay.queue.Enqueue(() => go.SendMessage(w[2], n, SendMessageOptions.RequireReceiver));
						else UIRelay.queue.Enqueue(() => go.SendMessage(w[2], string.Join(" ", w.Skip(3)), SendMessageOptions.RequireReceiver));
					}
					Host.Step();
					Host.Step();
					break;
				}
			case "key":
				// Escape is the only key this command knows.
				if (w.Length > 1 && w[1] == "escape") Host.PressKey(KeyCode.Escape);
				else Console.WriteLine("unknown key");
				Host.Step();
				break;
			case "gui":
				// The caption is everything after "gui", spaces kept, so "gui Start Game" clicks
				// the caption "Start Game".
				Host.ClickGui(line.Substring(3).Trim());
				Host.Step();
				break;
			default:
				// Unknown commands print the help text and return before the compare, so no change
				// line follows.
				Console.WriteLine("commands: frames N | tap X Y | click NAME | send NAME METHOD [ARG] | key escape | gui CAPTION | show | quit");
				return true;
		}
		Dictionary<string, string> after = Snapshot();
		List<string> changes = new List<string>();
		foreach (KeyValuePair<string, string> kv in after)
		{
			string old;
			before.TryGetValue(kv.Key, out old);
			// A key missing from before (such as Money on first entering GamePlay) and an empty
			// value both read as none. Keys present only before the command, such as Money on
			// leaving the lobby, are never listed, since only after is walked.
			string was = string.IsNullOrEmpty(old) ? "none" : old, now = kv.Value == "" ? "none" : kv.Value;
			if (was != now) changes.Add(kv.Key + " " + was + " -> " + now);
		}
		// The sounds the command played (audible ones, as the stand-in records them), repeats counted.
		if (Host.Sounds.Count > heard) changes.Add("sounds " + string.Join(" ", Host.Sounds.Skip(heard).GroupBy(x => x).Select(x => x.Count() > 1 ? x.Key + " x" + x.Count() : x.Key)));
		// Nothing is printed when nothing changed.
		if (changes.Count > 0) Console.WriteLine("  " + string.Join(", ", changes));
		return true;
	}

	static GameObject Find(string name)
	{
		// GameObject.Find returns only active objects, so an inactive panel cannot be named here.
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		return go;
	}

	/// <summary>
	/// Null outside the GamePlay scene, so Snapshot and Show ignore Game_Script_GZ.instance there
	/// even if one remains.
	/// </summary>
	static Game_Script_GZ Lobby { get { return Application.loadedLevelName == "GamePlay" ? Game_Script_GZ.instance : null; } }

	// The values a command's echo compares before and after.
	public static Dictionary<string, string> Snapshot()
	{
		Dictionary<string, string> s = new Dictionary<string, string>();
		// The scene is always included, so a scene change is reported from any state.
		s["scene"] = Application.loadedLevelName;
		Game_Script_GZ g = Lobby;
		if (g != null)
		{
			s["Money"] = "" + g.Money; s["Food"] = "" + g.Food; s["Gem"] = "" + g.Gem; s["Alien"] = "" + g.Alien;
			s["Bone"] = "" + g.Bone; s["Cd"] = "" + g.Cd; s["Pupple"] = "" + g.Virus_Pupple; s["Blue"] = "" + g.Virus_Blue;
			s["Tickets"] = "" + g.RAIDTICKET;
			s["eggs"] = DataStreamManager.instance.NowEgg + "/" + DataStreamManager.instance.MaxEgg;
			s["field eggs"] = "" + g.EGG_NUMB;
			s["creatures"] = Creatures(g);
			s["capacity"] = g.HumanNum + "/" + g.HumanNum_Max;
			s["panel"] = Panels();
			s["messages"] = Messages();
			// One Hp for each object tagged ZOMBIE, space-separated, in the order
			// FindGameObjectsWithTag returns them.
			s["egg hp"] = string.Join(" ", GameObject.FindGameObjectsWithTag("ZOMBIE").Select(e => e.GetComponent<Zombie_Script>().Hp));
			// On/off only. With remaining times this entry would differ after almost every
			// command.
			s["buffs"] = Buffs(false);
		}
		else if (Application.loadedLevelName == "4_Loading_togame" && GameScript_InGame.instance != null)
			BattleScene.Snapshot(s);
		// Saved totals are read only when the live lobby counters are unavailable.
		if (g == null && Singleton<DataManager>.Instance != null)
		{
			GameData d = Singleton<DataManager>.Instance.gameData;
			s["saved"] = "Money " + d.money + " Food " + d.food + " Gem " + d.gem + " Bone " + d.bone + " Pupple " + d.virus_pupple + " Tickets " + d.RaidTicket;
		}
		return s;
	}

	static string Creatures(Game_Script_GZ g)
	{
		List<string> l = new List<string>();
		// Index 0 is skipped and only tiers held are listed: counts {0,2,0,1} give "t1:2 t3:1".
		for (int i = 1; i < g.NowHaveZombie.Length; i++) if (g.NowHaveZombie[i] > 0) l.Add("t" + i + ":" + g.NowHaveZombie[i]);
		return l.Count == 0 ? "none" : string.Join(" ", l);
	}

	static string Buffs(bool times)
	{
		DataStreamManager ds = DataStreamManager.instance;
		List<string> l = new List<string>();
		// Buffs 1 to 4 are TimeBuff indices 0 to 3. With times on, 125 seconds left shows as
		// 02:05.
		for (int i = 0; i < 4; i++) l.Add((i + 1) + ":" + (ds.BuffBool[i] ? (times ? DataBaseScript.instance.SecondToTime((int)ds.TimeBuff[i]) : "on") : "off"));
		return string.Join(" ", l);
	}

	// Names of the lobby's active panels: the state panel, the open menu tab and its sub-tab, overlays.
	public static string Panels()
	{
		List<string> l = new List<string>();
		// Null and inactive entries are skipped, so only what the player sees is named.
		foreach (GameObject p in LobbyScene.Panels) if (p != null && p.activeInHierarchy) l.Add(p.name);
		return string.Join(" ", l);
	}

	public static string Messages()
	{
		List<string> l = new List<string>();
		foreach (GameObject m in GameObject.FindGameObjectsWithTag("MESSAGE")) l.Add("\"" + m.GetComponent<Label_Message>().Label_This.text + "\"");
		return string.Join(" ", l);
	}

	// What lies in the room, with positions to tap: eggs, creatures by tier, drops.
	static string Field(Game_Script_GZ g)
	{
		List<string> l = new List<string>();
		Transform f = g.OB_2D_ALL.transform;
		for (int i = 0; i < f.childCount; i++)
		{
			Transform t = f.GetChild(i);
			Zombie_Script z = t.GetComponent<Zombie_Script>();
			string what = z == null ? t.name.Replace("(Clone)", "") : z.ThisEgg ? "egg(hp " + z.Hp + ")" : "t" + z.ThisNum;
			l.Add(what + "@" + P(t.position.x) + "," + P(t.position.y));
		}
		return l.Count == 0 ? "empty" : string.Join(" ", l);
	}

	/// <summary>
	/// Two decimals in the invariant culture, so -0.5 prints as -0.50 on any locale.
	/// </summary>
	static string P(float v) { return v.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }

	public static string Show()
	{
		List<string> o = new List<string>();
		AudioSource music = BGM_MANAGER.instance.thisaudio;
		o.Add("scene " + Application.loadedLevelName + "  time " + Time.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)
			+ "  music " + (!music.isPlaying ? "stopped" : music.mute ? "muted" : "playing"));
		Game_Script_GZ g = Lobby;
		if (g == null)
		{
			if (Application.loadedLevelName == "4_Loading_togame" && GameScript_InGame.instance != null) o.Add(BattleScene.Show());
			// Only the saved entry of Snapshot is printed here.
			foreach (KeyValuePair<string, string> kv in Snapshot()) if (kv.Key == "saved") o.Add(kv.Key + ": " + kv.Value);
			return string.Join("\n", o);
		}
		DataStreamManager ds = DataStreamManager.instance;
		o.Add("Money " + g.Money + "  Food " + g.Food + "  Gem " + g.Gem + "  Alien " + g.Alien + "  Bone " + g.Bone + "  Cd " + g.Cd
			+ "  Pupple " + g.Virus_Pupple + "  Blue " + g.Virus_Blue + "  Tickets " + g.RAIDTICKET + "/" + DataBaseScript.instance.Max_Raid_Ticekt()
			+ " (next " + DataBaseScript.instance.SecondToTime((int)ds.Time_raid_T) + ")");
		o.Add("eggs stored " + ds.NowEgg + "/" + ds.MaxEgg + " (next " + ds.TimeMakeEgg_Stream.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "/" + ds.TimeMakeEgg + "s)  on field " + g.EGG_NUMB);
		o.Add("creatures " + Creatures(g) + "  capacity " + g.HumanNum + "/" + g.HumanNum_Max + (g.Mixing ? "  (merging)" : ""));
		o.Add("field " + Field(g));
		// The ad cooldowns are TimeBuff entries 17, 18, 19 and 16, shown as gem, zvirus, key and
		// alien.
		o.Add("buffs " + Buffs(true) + "  ad cooldowns gem " + DataBaseScript.instance.SecondToTime((int)ds.TimeBuff[17]) + " zvirus " + DataBaseScript.instance.SecondToTime((int)ds.TimeBuff[18])
			+ " key " + DataBaseScript.instance.SecondToTime((int)ds.TimeBuff[19]) + " alien " + DataBaseScript.instance.SecondToTime((int)ds.TimeBuff[16]));
		o.Add("state " + g.GameState_ALL + "  panels: " + Panels());
		string m = Messages();
		if (m != "") o.Add("messages " + m);
		List<string> labels = new List<string>();
		foreach (UILabel lb in LobbyScene.MainLabels) if (lb != null) labels.Add(lb.name + "=" + lb.text);
		o.Add("labels " + string.Join("  ", labels));
		// Empty labels are dropped, and the gui line is left out when none remain.
		string gui = string.Join(" | ", Host.GuiLabels.Where(t => !string.IsNullOrEmpty(t)));
		if (gui != "") o.Add("gui " + gui);
		return string.Join("\n", o);
	}
}

// NGUI hands a press on from UICamera's Update, after the frame's Start calls: click and send wait for it.
public class UIRelay : MonoBehaviour
{
	/// <summary>
	/// Filled by Exec and emptied in one Update. An action queued during the drain also runs in
	/// that Update, because the loop checks Count again.
	/// </summary>
	public static readonly Queue<Action> queue = new Queue<Action>();

	void Update()
	{
		while (queue.Count > 0) queue.Dequeue()();
	}
}
