/*
 * Builds the lobby scene in code: a camera, the Lobby object with Game_Script_GZ, an Options
 * object, an inactive Prefabs root, and the UI tree whose panels, cards and buttons fill the
 * script's fields. Build runs the helpers in a fixed order, and each writes into the shared gs,
 * lobby, options and prefabs fields, so later helpers depend on objects made earlier. Buttons are
 * BTN_NUM components set up by Wire with a target, a function name and a number. Card turns a
 * script's empty GameObject fields into child objects, which Wire can then rename into buttons.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Kono_Rank;

// The lobby scene "GamePlay" as the editor holds it: the lobby script and every panel, card, button and
// prefab it names. Buttons are BTN_NUM (or BTN_STAGE/BTN_BOSS) objects with unique names for `click NAME`.
public static class LobbyScene
{
	/// <summary>
	/// Each object made through Panel, sub-tab panels included; Build clears it first so a rebuild
	/// does not keep old entries.
	/// </summary>
	public static readonly List<GameObject> Panels = new List<GameObject>();
	/// <summary>
	/// Filled at the end of Build with eleven counter labels read by field name from
	/// Game_Script_GZ, then the four buff button labels.
	/// </summary>
	public static readonly List<UILabel> MainLabels = new List<UILabel>();
	/// <summary>
	/// Set at the start of Build; most buttons target lobby or options, so the helpers only work
	/// after that.
	/// </summary>
	static GameObject lobby, options, prefabs;
	static Game_Script_GZ gs;

	/// <summary>
	/// The parent is set before the local position, so x and y are relative to it; both default to
	/// 0.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Panel records the object in Panels; nothing else about it differs from Obj.
	/// </summary>
	static GameObject Panel(string name, GameObject parent)
	{
		GameObject p = Obj(name, parent);
		Panels.Add(p);
		return p;
	}

	static UILabel Label(string name, GameObject parent) { return Obj(name, parent).AddComponent<UILabel>(); }
	static UISprite Spr(string name, GameObject parent) { return Obj(name, parent).AddComponent<UISprite>(); }

	// A numbered button: a click sends fn (with its number) to the target, as the inspector wires it.
	static GameObject Btn(string name, GameObject parent, GameObject target, string fn, int num = 0)
	{
		return Wire(Obj(name, parent), name, target, fn, num);
	}

	/// <summary>
	/// The rename comes first, which lets a Card-made child such as Card_Lab_3_UI_BUILD become the
	/// button Lab_Up_3. The number defaults to 0.
	/// </summary>
	static GameObject Wire(GameObject go, string name, GameObject target, string fn, int num = 0)
	{
		go.name = name;
		BTN_NUM b = go.AddComponent<BTN_NUM>();
		b.target = target;
		b.functionName = fn;
		b.num = num;
		return go;
	}

	// A script on its own object whose unset GameObject fields become child objects (name_field) and
	// whose labels, sprites and art are blank placeholders.
	static T Card<T>(string name, GameObject parent, float x = 0, float y = 0) where T : Component
	{
		// Card<Flame_Lab_Lab>("Card_Lab_3", …) turns an empty UI_BUILD field into the child
		// "Card_Lab_3_UI_BUILD". A field named target is left alone, since buttons store the
		// object they call there; fields that are already set are kept.
		GameObject go = Obj(name, parent, x, y);
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(GameObject) && f.Name != "target" && f.GetValue(c) == null)
				f.SetValue(c, Obj(name + "_" + f.Name, go));
		Blank.Fill(c);
		return c;
	}

	// Sub-tab buttons (sending fn with their index) and the panels they show.
	static GameObject[] SubTabs(GameObject inven, string fn, out UISprite[] sprites, params string[] names)
	{
		// Tab i sends fn with number i to lobby, and panels[i] is the panel of the same name:
		// "Lab_Money" gives the button Lab_Money_Tab with number 0 and the panel Lab_Money, which
		// is also recorded in Panels.
		GameObject[] panels = new GameObject[names.Length];
		sprites = new UISprite[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			sprites[i] = Btn(names[i] + "_Tab", inven, lobby, fn, i).AddComponent<UISprite>();
			panels[i] = Panel(names[i], inven);
		}
		return panels;
	}

	/// <summary>
	/// Returns the object and its "_Off" twin under the same parent.
	/// </summary>
	static GameObject[] Pair(string name, GameObject parent)
	{
		return new GameObject[] { Obj(name, parent), Obj(name + "_Off", parent) };
	}

	/// <summary>
	/// Build clears the static lists first. Prefabs come before the script, the world before the
	/// UI, BuildMenu before reading the buff labels, and BuildManagers last.
	/// </summary>
	public static void Build()
	{
		Panels.Clear();
		MainLabels.Clear();
		GameObject cam = Obj("Main Camera", null, 0, 0);
		cam.transform.position = new Vector3(0, 0, -10);
		cam.tag = "MainCamera";
		// Size 3 gives a view 6 units tall.
		cam.AddComponent<Camera>().orthographicSize = 3;

		lobby = Obj("Lobby", null);
		options = Obj("Options", null);
		prefabs = Obj("Prefabs", null);
		// Inactive, so the prefabs made under it stay out of the running scene.
		prefabs.SetActive(false);
		BuildPrefabs();

		gs = lobby.AddComponent<Game_Script_GZ>();
		// Spawn rectangles in world units: the main area runs x -1.2..1.2, y -0.57..1.7; the two
		// locked areas split the band y -1.6..-0.9 into a left part (x -1.2..-0.2) and a right
		// part (x 0.2..1.2).
		gs.MIN_POS_MAKE = new Vector2(-1.2f, -0.57f);
		gs.MAX_POS_MAKE = new Vector2(1.2f, 1.7f);
		gs.MIN_POS_MAKE_LOCKED = new Vector2(-1.2f, -1.6f);
		gs.MAX_POS_MAKE_LOCKED = new Vector2(-0.2f, -0.9f);
		gs.MIN_POS_MAKE_LOCKED_ZOMBIE = new Vector2(0.2f, -1.6f);
		gs.MAX_POS_MAKE_LOCKED_ZOMBIE = new Vector2(1.2f, -0.9f);

		BuildWorld();
		GameObject ui = Obj("UI Root", null);
		gs.UI_BLACK_FADE = Obj("UI_BLACK_FADE", ui);
		BuildAlways(ui);
		BuildClose(ui);
		BuildStatePanels(ui);
		BuildMenu(ui);
		// Runs after every builder, so only fields still empty get placeholders, among them the
		// four Sprite_ZVIRUS_BOX_IMG slots and counters such as Label_Money that no helper builds.
		Blank.Fill(gs);
		// Must follow the Fill above, since several of these labels exist only as its
		// placeholders.
		foreach (string f in new[] { "Label_Money", "Label_Food", "Label_Gem", "Label_Alien", "Label_Bone", "Label_Cd", "Label_HumanNum", "Label_NormalZombie", "Label_Key_1", "Label_ZombieBook", "Label_Potion_Pupple" })
			MainLabels.Add((UILabel)typeof(Game_Script_GZ).GetField(f).GetValue(gs));
		// Label_Buff_Btn is made by BuildShop, which BuildMenu runs.
		for (int i = 0; i < 4; i++) MainLabels.Add(gs.Label_Buff_Btn[i]);

		BuildManagers(ui);
	}

	// Prefabs under the inactive root: creatures per tier, drops, effects, popups.
	static void BuildPrefabs()
	{
		// The Effects manager lives at the scene root; only the prefabs it points to go under the
		// inactive root.
		GameObject effects = Obj("Effects", null);
		EffectManager_Game eg = effects.AddComponent<EffectManager_Game>();
		int max = DataBaseScript.instance.MAX_ZOMBIE_BOOK;
		eg.Zombie_Ob = new GameObject[max + 1];
		for (int n = 0; n <= max; n++)
		{
			// Tier 0 is the egg: it gets the ZOMBIE tag and two egg-state children, while tiers
			// 1..max are ZOMBIE_MIX with an empty OB_EGG.
			Zombie_Script z = Card<Zombie_Script>(n == 0 ? "Egg" : "Zombie_" + n, prefabs);
			z.ThisEgg = n == 0;
			z.gameObject.tag = n == 0 ? "ZOMBIE" : "ZOMBIE_MIX";
			z.OB_EGG = n == 0 ? new GameObject[] { Obj("Egg_Whole", z.gameObject), Obj("Egg_Cracked", z.gameObject) } : new GameObject[0];
			// Card makes HPBAR_ACTIVE and Hp_Bar as siblings under the card, so the bar is moved
			// inside its frame here.
			z.Hp_Bar.transform.SetParent(z.HPBAR_ACTIVE.transform);
			z.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
			eg.Zombie_Ob[n] = z.gameObject;
		}
		GameObject food = Obj("Food_Drop", prefabs);
		food.tag = "FOOD";
		food.AddComponent<Food_Script>();
		food.AddComponent<CircleCollider2D>().radius = 0.15f;
		Gem_Follow gem = Obj("Gem_Drop", prefabs).AddComponent<Gem_Follow>();
		gem.gameObject.tag = "Gem";
		gem.gameObject.AddComponent<CircleCollider2D>().radius = 0.15f;
		// Index 0 is food and index 1 is the gem.
		eg.Food_Ob = new GameObject[] { food, gem.gameObject };
		eg.Effect_Make = Fx("FX_Make", 6);
		eg.Effect_ZombieMake = Fx("FX_ZombieMake", 3);
		eg.Effect_1 = Fx("FX_Hit", 4);
		eg.Effect_Complete = Fx("FX_Complete", 2);
		eg.Effect_Etc = Fx("FX_Etc", 1);
		eg.UI_EF_DEVEND = Card<UI_ZombieDevelop>("UI_EF_DEVEND", prefabs).gameObject;
		// The close button calls DesThis on the panel itself, not on the lobby.
		Btn("DevEnd_Close", eg.UI_EF_DEVEND, eg.UI_EF_DEVEND, "DesThis");
		eg.UI_TEXT_NUMBER = new GameObject[] { Card<UI_TEXT_Ingame>("Damage_Text", prefabs).gameObject };
	}

	/// <summary>
	/// Fx("FX_Make", 6) gives untagged prefabs FX_Make_0 to FX_Make_5 under the root.
	/// </summary>
	static GameObject[] Fx(string name, int count)
	{
		GameObject[] a = new GameObject[count];
		for (int i = 0; i < count; i++) a[i] = Obj(name + "_" + i, prefabs);
		return a;
	}

	// The room: creatures' field, food and gem counters they fly to, the virus box, the weapons on show.
	static void BuildWorld()
	{
		gs.OB_2D_ALL = Obj("Field", null);
		Obj("Target_Food", null, -1.5f, 2.4f);
		Obj("Target_Gem", null, 1.5f, 2.4f);
		GameObject room = Obj("Room", null);
		gs.RoomAni = room.AddComponent<Animator>();
		gs.Sprite_ZVIRUSBOX = Obj("ZVirusBox", room, 0, -2f).AddComponent<SpriteRenderer>();
		// Four empty slots; Blank.Fill(gs) in Build later gives each one a placeholder sprite.
		gs.Sprite_ZVIRUS_BOX_IMG = new Sprite[4];
		gs.Virus_Box = Obj("Virus_Box", room, 1.8f, -1.8f);
		gs.Virus_Box.tag = "SUPER_VIRUS";
		gs.Virus_Box.AddComponent<CircleCollider2D>().radius = 0.3f;
		// Each weapon in the table gets a shown object and an empty-rack object under the room,
		// paired by index.
		int weapons = DataTableManager.Instance.refWeapons.Count;
		gs.OB_WEAPONS_ON = new GameObject[weapons];
		gs.OB_WEAPONS_OFF = new GameObject[weapons];
		for (int i = 0; i < weapons; i++)
		{
			gs.OB_WEAPONS_ON[i] = Obj("Room_Weapon_" + i, room);
			gs.OB_WEAPONS_OFF[i] = Obj("Room_Weapon_" + i + "_Empty", room);
		}
	}

	// Always on: counters, bottom tabs, the left buff column with the side stones, the fast-build bar.
	static void BuildAlways(GameObject ui)
	{
		// Twelve bottom tabs; tab i sends selectbot with number i to lobby, for tabs 0 to 10.
		GameObject a = gs.UI_ALWAYS = Panel("UI_ALWAYS", ui);
		gs.Sprite_Btn_Bot = new UISprite[12];
		string[] tabs = { "Zombie", "Lab", "Building", "Weapon", "Shop", "Option", "Hunting", "Book", "Quest", "ZombieResearch", "Research", "ZombieInfo" };
		for (int i = 0; i < tabs.Length; i++)
		{
			// Tab 11 only shows its highlight: its panel opens through Info_Zombie_n (selectbot_zombieupinfor).
			GameObject t = i < 11 ? Btn("Tab_" + tabs[i], a, lobby, "selectbot", i) : Obj("Tab_" + tabs[i], a);
			gs.Sprite_Btn_Bot[i] = t.AddComponent<UISprite>();
			// Only tabs 0 to 8 get a text label, with CSVNUM equal to the tab index.
			if (i <= 8) Label("Tab_" + tabs[i] + "_Text", t).gameObject.AddComponent<Language_Csv_Data>().CSVNUM = i;
		}
		Unlock_Manager um = Obj("Unlock", a).AddComponent<Unlock_Manager>();
		// GameObject.Find sees only active objects; it finds the tab because the loop above made
		// it and UI_ALWAYS is still active.
		um.BTN_HUNTING = GameObject.Find("Tab_Hunting");
		um.BTN_HUNTING_LOCKED = Obj("Tab_Hunting_Locked", a);

		// Index 0 is the open column and index 1 the collapsed one; each carries the button that
		// switches to the other.
		gs.UI_LEFT_ONOFF = new GameObject[] { Obj("Left_Open", a), Obj("Left_Closed", a) };
		Btn("Left_Hide", gs.UI_LEFT_ONOFF[0], lobby, "todeactive_left");
		Btn("Left_Show", gs.UI_LEFT_ONOFF[1], lobby, "toactive_left");
		gs.Sprite_Buff = new UISprite[4];
		gs.Label_Buff = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			gs.Sprite_Buff[i] = Spr("Buff_Icon_" + (i + 1), gs.UI_LEFT_ONOFF[0]);
			gs.Label_Buff[i] = Label("Label_Buff_" + (i + 1), gs.Sprite_Buff[i].gameObject);
		}
		gs.BUFF_RED = new GameObject[] { Obj("Buff_Red_0", gs.UI_LEFT_ONOFF[0]), Obj("Buff_Red_1", gs.UI_LEFT_ONOFF[0]) };
		Buff_SideBtn_Manager sb = Obj("Side_Stones", gs.UI_LEFT_ONOFF[0]).AddComponent<Buff_SideBtn_Manager>();
		sb.ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX = new GameObject[10];
		// Ten stones in a column at x -2.4, from y 1.5 down in steps of 0.3, so stone 9 sits at y
		// -1.2.
		for (int i = 0; i < 10; i++) sb.ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX[i] = Obj("Stone_" + i, sb.gameObject, -2.4f, 1.5f - i * 0.3f);
		// Reads Reserch_Box right after AddComponent, so entries 6 to 8 must already hold indices
		// 0 to 9; each chosen stone is renamed after that index and wired to Collect_Stone with
		// number 0, 1 or 2.
		for (int i = 0; i < 3; i++) Wire(sb.ONOFF_LEFT_STONE_OBJECT_ACTIVE_BOX[sb.Reserch_Box[6 + i]], "Stone_" + sb.Reserch_Box[6 + i], sb.gameObject, "Collect_Stone", i);

		gs.UI_BOT_ONOFF = new GameObject[] { Obj("FastBuild_Open", a), Obj("FastBuild_Closed", a) };
		Btn("FastBuild_Hide", gs.UI_BOT_ONOFF[0], lobby, "todeactive_bot");
		Btn("FastBuild_Show", gs.UI_BOT_ONOFF[1], lobby, "toactive_bot");
		int max = DataBaseScript.instance.MAX_ZOMBIE_BOOK;
		// Index 0 hatches an egg, and index n from 1 to max sends MakeZombie_Btn with number n.
		gs.BTN_ZOMBIE_BUILD = new GameObject[max + 1];
		gs.BTN_ZOMBIE_BUILD[0] = Btn("Fast_Egg", gs.UI_BOT_ONOFF[0], lobby, "MakeZombie_Btn_Egg", 0);
		for (int n = 1; n <= max; n++) gs.BTN_ZOMBIE_BUILD[n] = Btn("Fast_Combine_" + n, gs.UI_BOT_ONOFF[0], lobby, "MakeZombie_Btn", n);
	}

	// The normal view (state 1): make and hatch buttons, egg bar, the menu button.
	static void BuildClose(GameObject ui)
	{
		// Make_Zombie sends number 1 to its handler, and Hatch_Egg sends 0.
		GameObject c = gs.UI_CLOSE = Panel("UI_CLOSE", ui);
		GameObject make = Btn("Make_Zombie", c, lobby, "MakeZombie_Btn_DEFAULT", 1);
		gs.EF_GLOW_BUILD_ZOMBIE = Obj("Make_Zombie_Glow", make);
		GameObject hatch = Btn("Hatch_Egg", c, lobby, "MakeZombie_Btn_Egg", 0);
		gs.EF_GLOW_BUILD_EGG = Obj("Hatch_Egg_Glow", hatch);
		gs.Sprite_Bar_NormalZombie = Spr("Egg_Bar", hatch);
		gs.Label_NormalZombie = Label("Label_NormalZombie", hatch);
		gs.UI_LABEL_NOTMONSTER = Obj("Hint_NoCreature", c);
		Btn("Menu", c, lobby, "OpenUI");
		Btn("Collect_All", c, lobby, "DestoryAll");
	}

	// Exit, loading, cloud save/load and review prompts.
	static void BuildStatePanels(GameObject ui)
	{
		// Save and load answers go to options, while exit and review answers go to lobby.
		gs.UI_EXIT = Panel("UI_EXIT", ui);
		Btn("Exit_Yes", gs.UI_EXIT, lobby, "toexit");
		Btn("Exit_No", gs.UI_EXIT, lobby, "tox");
		gs.UI_LOADING = Panel("UI_LOADING", ui);
		gs.UI_SAVE = Panel("UI_SAVE", ui);
		Btn("Save_Yes", gs.UI_SAVE, options, "tosave");
		Btn("Save_No", gs.UI_SAVE, options, "tox");
		gs.UI_LOAD = Panel("UI_LOAD", ui);
		Btn("Load_Yes", gs.UI_LOAD, options, "toload");
		Btn("Load_No", gs.UI_LOAD, options, "tox");
		gs.UI_REVIEW = Panel("UI_REVIEW", ui);
		Btn("Review_Go", gs.UI_REVIEW, lobby, "togo_review");
		Btn("Review_Later", gs.UI_REVIEW, lobby, "tox_review");
	}

	// The menu (state 0): one panel per bottom tab, each with its sub-tabs and cards.
	static void BuildMenu(GameObject ui)
	{
		// The inventory panels follow the bottom tab order, so inv[i] is the panel of tab i.
		GameObject o = gs.UI_OPEN = Panel("UI_OPEN", ui);
		Btn("Close_Menu", o, lobby, "CloseUI");
		string[] names = { "Inven_Zombie", "Inven_Lab", "Inven_Building", "Inven_Weapon", "Inven_Shop", "Inven_Option", "Inven_Hunting", "Inven_Book", "Inven_Quest", "Inven_ZombieResearch", "Inven_Research", "Inven_ZombieInfo" };
		GameObject[] inv = gs.UI_INVEN_ALL = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) inv[i] = Panel(names[i], o);
		gs.Label_InvenNormalZombie = Label("Label_InvenNormalZombie", inv[0]);
		gs.Sprite_Bar_NormalZombie_ininven = Spr("Egg_Bar_Inven", inv[0]);
		gs.Sprite_Bar_NormalZombie_Hide = Spr("Egg_Bar_Hide", inv[0]);
		gs.Label_Food_computer = Label("Label_Food_computer", inv[0]);

		gs.UI_T_S_1 = SubTabs(inv[0], "SelectZombieInven", out gs.SPR_T_S_1, "Zombie_Combine", "Zombie_Egg", "Zombie_ZVirus");
		gs.UI_T_S_2 = SubTabs(inv[1], "SelectLabInven", out gs.SPR_T_S_2, "Lab_Money", "Lab_Alien", "Lab_Food");
		gs.UI_T_S_3 = SubTabs(inv[2], "SelectBuildingInven", out gs.SPR_T_S_3, "Building_Money", "Building_Bone", "Building_Gem");
		gs.UI_T_S_4 = SubTabs(inv[3], "SelectAlienInven", out gs.SPR_T_S_4, "Weapon_Cd", "Weapon_Alien");
		gs.UI_T_S_5 = SubTabs(inv[4], "SelectShopInven", out gs.SPR_T_S_5, "Shop_Buff", "Shop_Gem", "Shop_Video");
		gs.UI_T_S_6 = SubTabs(inv[5], "SelectOptionInven", out gs.SPR_T_S_6, "Option_Main", "Option_Language", "Option_Cloud");
		gs.UI_T_S_7 = SubTabs(inv[6], "SelectHuntingInven", out gs.SPR_T_S_7, "Hunting_Stage", "Hunting_Boss", "Hunting_Alien");
		gs.UI_T_S_8 = SubTabs(inv[7], "SelectBookInven", out gs.SPR_T_S_8, "Book_Zombie", "Book_Stats");
		gs.UI_T_S_9 = SubTabs(inv[8], "SelectQuestInven", out gs.SPR_T_S_9, "Quest_Daily", "Quest_Achieve");
		gs.UI_T_S_12 = SubTabs(inv[11], "SelectZombieUpInforInven", out gs.SPR_T_S_12, "ZombieInfo_Main", "ZombieInfo_Plus");

		// BuildShop must run before BuildOptions, which fetches the Game_Option component that
		// BuildShop adds.
		BuildZombieCards();
		BuildLabs();
		BuildBuildings();
		BuildWeapons();
		BuildShop();
		BuildOptions();
		BuildHunting();
		gs.Label_ZombieBook = Label("Label_ZombieBook", gs.UI_T_S_8[0]);
		gs.Label_ZombieHave = Label("Label_ZombieHave", gs.UI_T_S_8[1]);
		Btn("Quest_Achievements", gs.UI_T_S_9[1], options, "toachieve");
		Btn("Quest_Leaderboards", gs.UI_T_S_9[1], options, "toleader");

		// zombie research: unlock a tier with Money, level it up, open its info panel
		int max = DataBaseScript.instance.MAX_ZOMBIE_BOOK;
		// One row per tier, 0 through max; its three buttons all send the tier as the number.
		gs.BTN_ZOMBIE_RESERCH = new GameObject[max + 1];
		for (int n = 0; n <= max; n++)
		{
			GameObject row = gs.BTN_ZOMBIE_RESERCH[n] = Obj("ZombieResearch_" + n, inv[9]);
			Btn("Research_Zombie_" + n, row, lobby, "toreserch_zombie", n);
			Btn("Upgrade_Zombie_" + n, row, lobby, "toupgrade_zombie", n);
			Btn("Info_Zombie_" + n, row, lobby, "selectbot_zombieupinfor", n);
		}
		// research with Gem (0..8); the side stones show what is unlocked, those of 6 to 8 when full
		for (int n = 0; n < 9; n++) Btn("Research_" + n, inv[10], lobby, "Reserch3_Upgrade", n);

		// The card's empty GameObject fields become children of the main info panel.
		Card<ZombieInfor_Script>("ZombieInfo", gs.UI_T_S_12[0]);
		Btn("Plus_Upgrade", gs.UI_T_S_12[1], lobby, "Plus_Upgrade");
		gs.Label_Potion_Pupple = Label("Label_Potion_Pupple", gs.UI_T_S_12[1]);
		gs.Label_Potion_Blue = Label("Label_Potion_Blue", gs.UI_T_S_12[1]);
	}

	static void BuildZombieCards()
	{
		int max = DataBaseScript.instance.MAX_ZOMBIE_BOOK;
		for (int n = 1; n <= max; n++)
		{
			Flame_Zombie_Build c = Card<Flame_Zombie_Build>("Card_Zombie_" + n, gs.UI_T_S_1[0]);
			c.Zombie_Num = n;
			// The number stays 0; the tier is on the card's Zombie_Num, and tier 1 uses its own
			// handler.
			Wire(c.UI_BUILD, "Combine_" + n, lobby, n == 1 ? "MakeZombie_Btn_1" : "MakeZombie_Btn");
			Wire(c.BTN_LOCK_MIX, "MixLock_" + n, lobby, "MixLock_Btn");
			c.Sprite_LOCK_MIX = c.BTN_LOCK_MIX.AddComponent<UISprite>();
			Flame_Zombie_Build_Zvirus v = Card<Flame_Zombie_Build_Zvirus>("Card_ZVirus_" + n, gs.UI_T_S_1[2]);
			v.Zombie_Num = n;
			Wire(v.UI_BUILD, "ZVirus_Make_" + n, lobby, "MakeZombie_NoCost_Z_Virus");
		}
		// The egg card's empty fields become children of the egg sub-tab, next to a hatch button
		// with number 0.
		Card<Flame_Zombie_Egg>("Card_Egg", gs.UI_T_S_1[1]);
		Btn("Egg_Hatch", gs.UI_T_S_1[1], lobby, "MakeZombie_Btn_Egg", 0);
	}

	// Labs: 0..5 with Money, 6..12 (make chances of tiers 2..8) with Alien, and Food upgrades of 0..5.
	static void BuildLabs()
	{
		for (int n = 0; n <= 5; n++)
		{
			// Money labs 0 to 5 go on sub-tab 0; their Food upgrades are plain buttons on sub-tab
			// 2 that carry the lab number.
			Flame_Lab_Lab c = Card<Flame_Lab_Lab>("Card_Lab_" + n, gs.UI_T_S_2[0]);
			c.Numb = n;
			Wire(c.UI_BUILD, "Lab_Up_" + n, lobby, "Lab_Upgrade");
			Btn("Lab_Food_Up_" + n, gs.UI_T_S_2[2], lobby, "Lab_Upgrade_With_ZVirus", n);
		}
		for (int n = 6; n <= 12; n++)
		{
			// Labs 6 to 12 go on the Alien sub-tab and have Zombie_Dev set.
			Flame_Lab_ZombieDev c = Card<Flame_Lab_ZombieDev>("Card_Lab_" + n, gs.UI_T_S_2[1]);
			c.Numb = n;
			c.Zombie_Dev = true;
			Wire(c.UI_BUILD, "Lab_Up_" + n, lobby, "Lab_Upgrade_Zomdevup");
		}
		gs.Label_Alien_lab = Label("Label_Alien_lab", gs.UI_T_S_2[1]);
		gs.Label_Cd_lab = Label("Label_Cd_lab", gs.UI_T_S_2[1]);
	}

	// The buildings the battle reads: 0..2 (damage, HP, speed) with Money, 3..4 (attack speed, critical chance) with Bone, 5 (critical damage) with Gem.
	static void BuildBuildings()
	{
		// type picks both the sub-tab and the handler: building 4 has type 1, so it lands on
		// Building_Bone and sends Building_Upgrade_2.
		string[] fn = { "Building_Upgrade", "Building_Upgrade_2", "Building_Upgrade_3" };
		int[] type = { 0, 0, 0, 1, 1, 2 };
		for (int n = 0; n < type.Length; n++)
		{
			Flame_Building_1 c = Card<Flame_Building_1>("Card_Building_" + n, gs.UI_T_S_3[type[n]]);
			c.Numb = n;
			c.Type_This = type[n];
			Wire(c.UI_BUILD, "Building_Up_" + n, lobby, fn[type[n]]);
		}
	}

	// Weapons of the table, paid in Cd (type 0) or Alien (type 1).
	static void BuildWeapons()
	{
		for (int n = 0; n < DataTableManager.Instance.refWeapons.Count; n++)
		{
			// W_TYPE indexes the two weapon sub-tabs, so it must be 0 or 1.
			int t = DataTableManager.Instance.refWeapons[n].W_TYPE;
			Flame_Weapons c = Card<Flame_Weapons>("Card_Weapon_" + n, gs.UI_T_S_4[t]);
			c.Numb = n;
			c.Type_This = t;
			Wire(c.UI_BUILD, "Weapon_Buy_" + n, lobby, t == 0 ? "Buy_Weapons_c" : "Buy_Weapons_a");
			Wire(c.UI_UPGRADE, "Weapon_Up_" + n, lobby, t == 0 ? "Upgrade_Weapons_c" : "Upgrade_Weapons_a");
		}
	}

	// Shop: buffs 1..4 (1 and 2 by a video, 3 and 4 for Gem), free weapons, VIP, video rewards.
	static void BuildShop()
	{
		GameObject buffs = gs.UI_T_S_5[0];
		gs.Btn_BuffOn = new GameObject[4];
		gs.Btn_BuffOff = new GameObject[4];
		gs.Label_Buff_Btn = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			// Index i makes buff i + 1, whose button sends SetBuff1 to SetBuff4.
			gs.Btn_BuffOn[i] = Obj("Buff_" + (i + 1) + "_Running", buffs);
			gs.Label_Buff_Btn[i] = Label("Label_Buff_Btn_" + (i + 1), buffs);
			gs.Btn_BuffOff[i] = Btn("Buff_" + (i + 1), buffs, lobby, "SetBuff" + (i + 1));
		}
		for (int i = 2; i < 4; i++)
		{
			// Buffs 3 and 4 get a Gem price check, 100 and 200.
			Btn_Alpha_Gold ag = gs.Btn_BuffOff[i].AddComponent<Btn_Alpha_Gold>();
			ag.TSA = Btn_Alpha_Gold.Type_State_ALPHA.GEM;
			ag.Value_Need = i == 2 ? 100 : 200;
			ag.Sprite_Btn = gs.Btn_BuffOff[i].AddComponent<UISprite>();
		}
		Btn("Free_Weapons", gs.UI_T_S_5[1], lobby, "GetWeapons_Free_1_5");
		// Game_Option is added here; BuildOptions fetches it later.
		Game_Option go = options.AddComponent<Game_Option>();
		go.BTN_VIP = new GameObject[] { Btn("Vip_Get", gs.UI_T_S_5[1], options, "toget_vip"), Obj("Vip_Done", gs.UI_T_S_5[1]) };
		string[] ads = { "Gem", "ZVirus", "Key", "Alien" };
		string[] rewards = { "GetAdsReward_gem", "GetAdsReward_zvirus", "GetAdsReward_key", "GetAdsReward_Alien" };
		GameObject[][] pairs = new GameObject[4][];
		for (int i = 0; i < 4; i++)
			pairs[i] = new GameObject[] { Btn("Ad_" + ads[i], gs.UI_T_S_5[2], lobby, rewards[i]), Obj("Ad_" + ads[i] + "_Wait", gs.UI_T_S_5[2]) };
		// Each pair is a button and its waiting object, and the timer labels sit under the waiting
		// objects.
		go.UNITYADS_GEM = pairs[0];
		go.UNITYADS_ZVIRUS = pairs[1];
		go.UNITYADS_KEY = pairs[2];
		go.UNITYADS_ALIEN = pairs[3];
		go.Label_UA_GEM_TIME = Label("Ad_Gem_Time", pairs[0][1]);
		go.Label_UA_ZV_TIME = Label("Ad_ZVirus_Time", pairs[1][1]);
		go.Label_UA_KEY_TIME = Label("Ad_Key_Time", pairs[2][1]);
		go.Label_UA_ALIEN_TIME = Label("Ad_Alien_Time", pairs[3][1]);
	}

	// Options: toggles, banner, links, reset, test grant, languages, cloud save/load.
	static void BuildOptions()
	{
		// BuildShop has already added this component.
		Game_Option go = options.GetComponent<Game_Option>();
		GameObject m = gs.UI_T_S_6[0];
		go.URL_FACEBOOK = "https://www.facebook.com/GAME_PAGE";
		go.URL_NAVER = "https://cafe.naver.com/GAME_CAFE";
		string[] toggles = { "Btn_DT_Z", "Btn_GT_H", "Btn_BGM", "Btn_EFFECTSOUND", "Btn_Mix_fast" };
		string[] toggleNames = { "Opt_DamageText", "Opt_HitText", "Opt_Bgm", "Opt_Sound", "Opt_MixFast" };
		go.Sprite_ONOFF = new UISprite[5];
		// Toggle i is named toggleNames[i] and sends toggles[i]; its sprite goes into
		// Sprite_ONOFF[i].
		for (int i = 0; i < 5; i++) go.Sprite_ONOFF[i] = Btn(toggleNames[i], m, options, toggles[i]).AddComponent<UISprite>();
		GameObject banner = Btn("Opt_Banner", m, options, "toadsbanner");
		go.Sprite_Banner = banner.AddComponent<UISprite>();
		go.Label_Banner = Label("Opt_Banner_Text", banner);
		string[] links = { "tofacebook", "tomoregames", "toreview", "tocommunity", "toachieve", "toleader", "toreset", "totest" };
		string[] linkNames = { "Opt_Facebook", "Opt_MoreGames", "Opt_Review", "Opt_Community", "Opt_Achievements", "Opt_Leaderboards", "Opt_Reset", "Opt_Test" };
		for (int i = 0; i < links.Length; i++) Btn(linkNames[i], m, options, links[i]);
		go.Language_Selected = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Buttons are named from the Language enum and send their index; an index with no enum
			// name prints as its number.
			GameObject b = Btn("Lang_" + (Language)i, gs.UI_T_S_6[1], options, "BTN_LANGUAGE", i);
			go.Language_Selected[i] = Obj("Lang_" + (Language)i + "_Selected", b);
		}
		Btn("Cloud_Save", gs.UI_T_S_6[2], options, "to_s_save");
		Btn("Cloud_Load", gs.UI_T_S_6[2], options, "to_s_load");
		// Runs last so only fields still empty get placeholders.
		Blank.Fill(go);
	}

	// Stages of the three tables; the boss and alien tabs have their practice toggles and key counts.
	static void BuildHunting()
	{
		// Stage and alien buttons share BTN_STAGE and differ by type, 0 or 2; boss buttons use
		// BTN_BOSS.
		StageButtons<BTN_STAGE>("Stage_", gs.UI_T_S_7[0], DataTableManager.Instance.refStage.Count, 0, "playgame");
		StageButtons<BTN_BOSS>("Boss_", gs.UI_T_S_7[1], DataTableManager.Instance.refStage_B.Count, 1, "playgame_boss");
		StageButtons<BTN_STAGE>("Alien_", gs.UI_T_S_7[2], DataTableManager.Instance.refStage_A.Count, 2, "playgame_alien");
		gs.Sprite_PMODE_MUTANT = Btn("Practice_Boss", gs.UI_T_S_7[1], lobby, "topractice_mutant").AddComponent<UISprite>();
		gs.Sprite_PMODE_ALIEN = Btn("Practice_Alien", gs.UI_T_S_7[2], lobby, "topractice_alien").AddComponent<UISprite>();
		gs.Label_Key_1 = Label("Label_Key_1", gs.UI_T_S_7[1]);
		gs.Label_Key_2 = Label("Label_Key_2", gs.UI_T_S_7[2]);
	}

	/// <summary>
	/// Numbers run from 1 to count. Card skips the target field, so the target is set here.
	/// </summary>
	static void StageButtons<T>(string prefix, GameObject parent, int count, int type, string fn) where T : Component
	{
		for (int n = 1; n <= count; n++)
		{
			T b = Card<T>(prefix + n, parent);
			if (b is BTN_STAGE s) { s.num = n; s.type_this = type; s.target = lobby; s.functionName = fn; }
			if (b is BTN_BOSS o) { o.num = n; o.target = lobby; o.functionName = fn; }
		}
	}

	// The scene's other managers: effects, sounds, tutorial, SDK wrappers, fonts, ban check, test screen.
	static void BuildManagers(GameObject ui)
	{
		// The clip arrays are allocated before Blank.Fill, so each slot gets a placeholder clip.
		GameObject snd = Obj("Sound", null);
		snd.AddComponent<AudioSource>();
		// Only the first sound object sets OnEnable_Bool.
		snd.AddComponent<EFFECT_GAME>().OnEnable_Bool = true;
		EffectSound_Game es = snd.AddComponent<EffectSound_Game>();
		es.AudioSound_ = new AudioClip[5];
		Blank.Fill(es);
		GameObject snd2 = Obj("Sound2", null);
		snd2.AddComponent<AudioSource>();
		snd2.AddComponent<EFFECT_GAME>();
		EffectSound_Game2 es2 = snd2.AddComponent<EffectSound_Game2>();
		es2.AudioSound_ = new AudioClip[4];
		Blank.Fill(es2);

		UIEF_W_Script fx = Obj("UI_Effects", ui).AddComponent<UIEF_W_Script>();
		fx.UI_Effect = Fx("FX_UI", 1);
		fx.FX_Stone = Obj("FX_Stone", prefabs);
		fx.EF_Eat_Zvirus = Obj("FX_Eat_ZVirus", prefabs);
		Food_Follow fly = Obj("Food_Fly", prefabs).AddComponent<Food_Follow>();
		fly.gameObject.tag = "FOOD";
		fly.gameObject.AddComponent<CircleCollider2D>().radius = 0.15f;
		fx.Food_Follow_Ob = fly.gameObject;

		Lobby_Tutorial tu = Obj("Tutorial", ui).AddComponent<Lobby_Tutorial>();
		tu.UI_TUTORIAL = Panel("UI_TUTORIAL", tu.gameObject);
		Btn("Tutorial_End", tu.UI_TUTORIAL, tu.gameObject, "toend");
		tu.UI_WAIT_CLOUD = Panel("UI_WAIT_CLOUD", tu.gameObject);

		Obj("FPS60", null).AddComponent<FPS60>().FrameRate = 60;
		Obj("Main_Vip", null).AddComponent<Main_Vip>();
		Obj("SocialManager", null).AddComponent<SocialManager>();
		GameObject ads = Obj("Ads", null);
		ads.AddComponent<UnityAds_GSS>();
		ads.AddComponent<FullAD_Ingame>();
		ads.AddComponent<Tapjoy_Script>();
		FontManager fm = Obj("Fonts", null).AddComponent<FontManager>();
		fm.Font_UI = new Font[10];
		Blank.Fill(fm);
		Check_Reset_User ban = Obj("Ban_Check", null).AddComponent<Check_Reset_User>();
		ban.BAN_USER = new string[] { "BANNED-0001" };
		ban.BAN_USER_OUT = new string[] { "BANNED-0002" };
		Obj("TestScreen", null).AddComponent<Test>().idid = 400;
	}
}
