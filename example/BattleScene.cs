/*
 * Builds the battle scene in code and reports what it shows as text. Build must run first: it
 * makes two cameras, an inactive "Prefabs" root that every Fx helper parents to, the managers on
 * the "InGame" object, the targets, the shuttle, one vehicle per weapon in the table and the
 * button bar, and it hands prefabs to the managers' fields. Because the root is inactive, the
 * prefabs themselves stay out of Snapshot's tag and name searches, which Unity limits to active
 * objects. Show turns Snapshot's keys into lines, and Prefab looks up a prefab by name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The battle scene "4_Loading_togame" as the editor holds it: managers, cameras, prefabs under the
// inactive "Prefabs" root, targets, shuttle, weapon vehicles, battle buttons, texts and panels.
// Portrait field (camera 5.6 x 10): units come in at the bottom, humans stand at the top.
public static class BattleScene
{
	/// <summary>
	/// Root of every prefab. It is set only by Build and read by Fx and Prefab, so neither works
	/// before Build has run.
	/// </summary>
	static Transform prefabs;

	/// <summary>
	/// Order matters here: the prefabs root exists and is inactive before the first Fx call, and
	/// DataBaseScript.instance and DataTableManager.Instance must already exist, because their
	/// sizes set the creature and weapon counts.
	/// </summary>
	public static void Build()
	{
		// Orthographic size is half the view height, so size 5 gives the 10-unit-tall field; the
		// UI camera at x 50 with size 1 sees 2 units, and UI objects parented to it use
		// coordinates relative to it.
		GameObject world = Cam("Main Camera", 0f, 5f);
		world.tag = "MainCamera";
		GameObject ui = Cam("UI Camera", 50f, 1f);
		prefabs = Obj("Prefabs", null, 0f, 0f).transform;
		// Deactivated at once, so each prefab hung under it stays inactive until copies are
		// spawned elsewhere.
		prefabs.gameObject.SetActive(false);
		GameObject fxHit = Fx("FX_Hit");

		GameObject game = Obj("InGame", null, 0f, 0f);
		game.AddComponent<AudioSource>();
		GameScript_InGame gs = game.AddComponent<GameScript_InGame>();
		game.AddComponent<InGameStageManager>();
		GameObject music = Obj("InGameBgm", null, 0f, 0f);
		InGameBgm bgm = music.AddComponent<InGameBgm>();
		bgm.thisaudio = music.AddComponent<AudioSource>();
		// Clips returns one clip here, named "InGameBgm0".
		bgm.thisaudio.clip = Clips("InGameBgm", 1)[0];

		EffectManager_GamePlay ef = game.AddComponent<EffectManager_GamePlay>();
		ef.EffectObject_ = Fxs("FX_Spark");
		ef.EffectObject_2 = Fxs("FX_Reset");
		ef.EffectObject_3_Blood = Fxs("FX_Blood_0", "FX_Blood_1", "FX_Blood_2");
		ef.Effect_GUI_Text = new[] { Text("Text_Dodge"), Text("Text_Double") };
		ef.Worldcam = world.GetComponent<Camera>();
		ef.UIcam = ui.GetComponent<Camera>();

		InGameZombieManager zm = game.AddComponent<InGameZombieManager>();
		zm.TEXT_DAMAGE = new[] { Text("Text_Damage"), Text("Text_Damage_Zombie"), Text("Text_Damage_2"), Text("Text_Damage_3"), Text("Text_Critical") };
		zm.SFX_BUILD = Fx("SFX_Build");
		zm.SFX_DUST = Fx("SFX_Dust");
		// Blast has speed 0 and passes through; it is the hit effect of the rocket and of the
		// bomber's death bomb below.
		GameObject blast = Bim("Blast", 0f, 0.5f, fxHit, pass: true);
		GameObject shard = Bim("Bim_Shard", 200f, 0.05f, fxHit);
		GameObject cluster = Fx("Cluster");
		// Cluster is the mortar projectile's hit effect; its trigger points at the shard
		// projectile with Number 4.
		Bomb_Trigger_Moreshot more = cluster.AddComponent<Bomb_Trigger_Moreshot>();
		more.OB_BIM = shard;
		more.Number = 4;
		GameObject bomb = Fx("Bomb_Idle");
		Bomb_Idle_Trigger idle = bomb.AddComponent<Bomb_Idle_Trigger>();
		idle.FX_HIT = blast;
		idle.Bomb_Time = 1f;
		// kinds: name, melee, projectile, death bomb
		GameObject[] kinds =
		{
			Unit("Zombie_Melee", true, Bim("Bim_Slash", 0f, 0.12f, fxHit), null),
			Unit("Zombie_Gunner", false, Bim("Bim_Bullet", 250f, 0.05f, fxHit, sound: 0), null),
			Unit("Zombie_Rocket", false, Bim("Bim_Rocket", 200f, 0.06f, blast, explosion: true, sound: 1), null),
			Unit("Zombie_Bomber", true, Bim("Bim_Claw", 0f, 0.12f, fxHit), bomb),
			Unit("Zombie_Mortar", false, Bim("Bim_Cluster", 150f, 0.06f, cluster, explosion: true, sound: 1), null),
		};
		// One entry per tier from 0 to MAX_ZOMBIE_BOOK, so the array is one longer than that
		// value.
		zm.OB_Zombie = new GameObject[DataBaseScript.instance.MAX_ZOMBIE_BOOK + 1];
		// Tiers cycle over the five kinds with an offset of 4: tier 0 gets kinds[4] (mortar), tier
		// 1 melee, tier 2 gunner, tier 5 mortar again, tier 6 melee.
		for (int z = 0; z < zm.OB_Zombie.Length; z++) zm.OB_Zombie[z] = kinds[(z + 4) % kinds.Length];
		// These three projectiles are not stored in any field here; they exist as children of the
		// root, where Prefab finds them by name.
		Bim("Bim_Human", 250f, 0.05f, fxHit, zombie: false);
		Bim("Bim_Both", 250f, 0.05f, fxHit, zombie: false, both: true);
		Bim("Bim_Target", 250f, 0.05f, fxHit, targetBim: true);

		InGameEFManager ie = game.AddComponent<InGameEFManager>();
		ie.EF_HIT = Fxs("EF_Hit");
		ie.EF_TEXT = Fxs("EF_Text");
		ie.EF_ETC = Fxs("EF_Etc");
		ie.SFX_EF = Clips("SFX_EF", 3);
		FxManager_GamePlay fm = game.AddComponent<FxManager_GamePlay>();
		fm.AudioSound_ = Clips("Sound", 3);
		fm.SFX_ATTACK = Clips("SFX_ATTACK", 2);
		ItemManager im = game.AddComponent<ItemManager>();
		im.Item = Fxs("Item_Gold", "Item_Bone", "Item_Gem");

		// targets: GORE first, then the humans; obstacles, an undead wall and a practice target
		Target<Gore_InGame>("Gore_0", "GORE", 0f, 0.5f, 0.2f).Hp = 3;
		// Humans stand at x -1.2, 0 and 1.2; the middle one is higher, at y 3.6 instead of 3, and
		// each has Hp 60.
		for (int i = 0; i < 3; i++) Target<Obstacle_InGame>("Human_" + i, "HUMAN", -1.2f + 1.2f * i, i == 1 ? 3.6f : 3f, 0.2f).Hp = 60;
		Target<Obstacle_InGame>("Rock", "OBSTACLE", -2f, 1.5f, 0.3f).Hp = 50;
		// The undead wall gets no Hp value here, only the UNDEAD flag.
		Target<Obstacle_InGame>("Wall_Undead", "OBSTACLE", 2f, 1.5f, 0.3f).UNDEAD = true;
		Target<Target_InGame>("Dummy", "TARGET", 0f, 4.5f, 0.2f);

		GameObject ship = Obj("Shuttle", null, 2.5f, 4f);
		Shuttle_InGame sh = ship.AddComponent<Shuttle_InGame>();
		sh.Speed = 0.3f;
		sh.colliderthis = Circle(ship, 0.3f);
		sh.EF_HIT = Fx("FX_Shuttle_Hit");
		// Snapshot reports the shuttle as loaded for as long as an active object named Cargo
		// exists.
		sh.OB_ITEM_INTHIS = Obj("Cargo", ship.transform, 0f, 0f);
		sh.OB_ITEM = Fx("Shuttle_Item");
		Shuttle_Item si = sh.OB_ITEM.AddComponent<Shuttle_Item>();
		si.EF_HIT = Fx("FX_Item");
		si.OB_ITEM = im.Item;
		// The item marker is a label under the item prefab and gets the same two cameras as the
		// effect manager.
		NGUI_PTES pt = Label("Item_Marker", si.transform).AddComponent<NGUI_PTES>();
		pt.OB_OBB = si.gameObject;
		pt.Worldcam = ef.Worldcam;
		pt.UIcam = ef.UIcam;

		// Every vehicle shares this one projectile prefab and one muzzle flash.
		GameObject bimWeapon = Bim("Bim_Weapon", 300f, 0.05f, fxHit, weapons: true);
		GameObject muzzle = Fx("FX_Muzzle");
		int weapons = DataTableManager.Instance.refWeapons.Count;
		gs.Vehicles = new Weapon_Vehicle[weapons];
		for (int w = 0; w < weapons; w++)
		{
			// Vehicles sit in a row at y -4.5, 0.8 apart: weapon 0 at x -2.4, weapon 3 at 0,
			// weapon 6 at 2.4.
			GameObject v = Obj("Vehicle_" + w, null, -2.4f + 0.8f * w, -4.5f);
			v.AddComponent<AudioSource>();
			v.AddComponent<EFFECT_GAME>();
			Weapon_Vehicle wv = v.AddComponent<Weapon_Vehicle>();
			wv.NUM_WEAPON = w;
			wv.OB_VEHICLE = Obj("Turret", v.transform, 0f, 0f);
			// Two muzzle points, 0.1 either side of the turret and 0.2 above it.
			wv.POS_BIM = new[] { Obj("Muzzle_0", wv.OB_VEHICLE.transform, -0.1f, 0.2f).transform, Obj("Muzzle_1", wv.OB_VEHICLE.transform, 0.1f, 0.2f).transform };
			wv.BIM = bimWeapon;
			wv.FX_MUZZLE = muzzle;
			wv.SFX_SHOT = Clips("SFX_SHOT", 1)[0];
			gs.Vehicles[w] = wv;
		}

		// the battle bar: creature slots and weapons; a press goes to GameScript_InGame with the button's number
		List<GameObject> bar = new List<GameObject>();
		// gs.ZombieIndex must already be allocated by GameScript_InGame itself, since nothing here
		// sizes it. Button n sits at x -0.45 + 0.1n, so n 0 to 9 spans -0.45 to 0.45, with slots
		// on row -0.8 and weapons on row -0.9.
		for (int n = 0; n < gs.ZombieIndex.Length; n++)
			bar.Add(Button<Btn_Zombie_InGame>("Btn_Zombie_" + n, ui, -0.45f + 0.1f * n, -0.8f, n, game, "Select_Zombie"));
		for (int n = 0; n < weapons; n++)
			bar.Add(Button<Btn_Weapon_InGame>("Btn_Weapon_" + n, ui, -0.45f + 0.1f * n, -0.9f, n, game, "Select_Weapon"));
		// Slot buttons come first, so weapon w sits at index ZombieIndex.Length + w.
		gs.Buttons = bar.ToArray();

		// the mission banners and the dissolving background
		UI_WaitActive wa = Obj("Mission_Banner", ui.transform, 0f, 0.5f).AddComponent<UI_WaitActive>();
		wa.UI_FIRST = Label("Banner_Ready", wa.transform);
		wa.UI_SEC = Label("Banner_Fight", wa.transform);
		UI_WaitActive3 w3 = Obj("Mission_Intro", ui.transform, 0f, 0.3f).AddComponent<UI_WaitActive3>();
		w3.UI_FIRST = Label("Intro_Stage", w3.transform);
		w3.UI_SEC = Label("Intro_Goal", w3.transform);
		w3.UI_THIRD = Label("Intro_Go", w3.transform);
		GameObject bg = Obj("Background", null, 0f, 0f);
		// The sprite is a blank placeholder for the dissolve component to work on.
		bg.AddComponent<SpriteRenderer>().sprite = new Sprite();
		bg.AddComponent<DissolveOnSceneLoad>();
	}

	// What the battle shows, by line: slots, units on the field, targets, shuttle, texts and banners.
	public static void Snapshot(Dictionary<string, string> o)
	{
		// Needs a running battle, since it reads GameScript_InGame.instance and
		// InGameStageManager.instance; it writes five keys: stage, units, targets, shuttle and
		// shown.
		GameScript_InGame g = GameScript_InGame.instance;
		List<string> s = new List<string>();
		// Only filled slots are listed, and the selected one gets a star: slot 2 selected, holding
		// tier 5 with count 3, gives "*t5:3".
		for (int i = 0; i < g.ZombieIndex.Length; i++) if (g.ZombieIndex[i] != 0) s.Add((i == g.Btn_State ? "*" : "") + "t" + g.ZombieIndex[i] + ":" + g.ZombieNumber[i]);
		// Reads like "Lv 3  slots *t5:3  on field 2  weapon 1 x4"; Weapon_State must be a valid
		// index into WeaponNumber.
		o["stage"] = "Lv " + InGameStageManager.instance.Lv + "  slots " + string.Join(" ", s) + "  on field " + g.Field_Zombie + "  weapon " + g.Weapon_State + " x" + g.WeaponNumber[g.Weapon_State];
		List<string> u = new List<string>();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("ZOMBIE"))
		{
			Zombie_InGame z = go.GetComponent<Zombie_InGame>();
			// "(Clone)" is stripped so spawned copies show their prefab name, followed by the
			// Vector3 position.
			u.Add(go.name.Replace("(Clone)", "") + go.transform.position + " hp " + z.Hp + " state " + z.State);
		}
		o["units"] = u.Count == 0 ? "none" : string.Join(", ", u);
		List<string> t = new List<string>();
		// The tags are walked in this order, so the list shows gore first, then humans, obstacles
		// and targets.
		foreach (string tag in new[] { "GORE", "HUMAN", "OBSTACLE", "TARGET" })
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
			{
				Obstacle_InGame ob = go.GetComponent<Obstacle_InGame>();
				Gore_InGame gr = go.GetComponent<Gore_InGame>();
				// Unity's bool conversion tests whether each component is present; obstacle Hp is
				// checked before gore Hp, and a plain TARGET shows only its name.
				t.Add(go.name + (ob ? " hp " + ob.Hp : gr ? " hp " + gr.Hp : ""));
			}
		o["targets"] = t.Count == 0 ? "none" : string.Join(", ", t);
		GameObject ship = GameObject.Find("Shuttle");
		// Three cases: "gone" without an active Shuttle, otherwise its position plus "loaded" or
		// "empty" depending on whether Cargo is found.
		o["shuttle"] = ship ? ship.transform.position + (GameObject.Find("Cargo") ? " loaded" : " empty") : "gone";
		List<string> l = new List<string>();
		// Floating texts are grouped by prefab name; each group shows its count and the label text
		// of the last object found.
		foreach (IGrouping<string, GameObject> k in GameObject.FindGameObjectsWithTag("UI_TEXT").GroupBy(x => x.name.Replace("(Clone)", "")))
			l.Add(k.Key + " x" + k.Count() + " \"" + k.Last().GetComponent<UI_TEXT_Ingame>().Label_TEXT.text + "\"");
		// Counts spawned drops (Item_Gold, Item_Bone, Item_Gem copies); the inactive prefabs are
		// not found.
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("FX")) if (go.name.StartsWith("Item_")) l.Add(go.name.Replace("(Clone)", ""));
		// A banner appears only while it and its parents are active.
		foreach (string b in new[] { "Banner_Ready", "Banner_Fight", "Intro_Stage", "Intro_Goal", "Intro_Go" }) if (GameObject.Find(b)) l.Add(b);
		o["shown"] = l.Count == 0 ? "none" : string.Join(", ", l);
	}

	/// <summary>
	/// One "key value" line for each entry Snapshot wrote.
	/// </summary>
	public static string Show()
	{
		Dictionary<string, string> o = new Dictionary<string, string>();
		Snapshot(o);
		return string.Join("\n", o.Select(kv => kv.Key + " " + kv.Value));
	}

	/// <summary>
	/// The parent is set before the local position, so x and y are relative to the parent, or world
	/// coordinates when there is none.
	/// </summary>
	static GameObject Obj(string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>
	/// The position is overwritten to z -10 so the camera sits in front of the z 0 plane the scene
	/// is built on.
	/// </summary>
	static GameObject Cam(string name, float x, float size)
	{
		GameObject go = Obj(name, null, x, 0f);
		go.transform.position = new Vector3(x, 0f, -10f);
		go.AddComponent<Camera>().orthographicSize = size;
		return go;
	}

	// effect and projectile prefabs are tagged "FX" so that their copies on the field can be counted
	static GameObject Fx(string name)
	{
		// Parented to the inactive root, so the object is a prefab and not part of the live scene.
		GameObject go = Obj(name, prefabs, 0f, 0f);
		go.tag = "FX";
		return go;
	}

	/// <summary>
	/// The first call for a name makes the prefab, and later calls return that same object, so
	/// every unit shares one FX_Hitted, FX_Die and Corpse.
	/// </summary>
	static GameObject Shared(string name) { return Prefab(name) ?? Fx(name); }

	// A prefab of the scene by name (the inspector's project view).
	public static GameObject Prefab(string name)
	{
		// Searches only direct children of the root; the first matching name wins, and null means
		// none.
		for (int i = 0; i < prefabs.childCount; i++) if (prefabs.GetChild(i).name == name) return prefabs.GetChild(i).gameObject;
		return null;
	}

	/// <summary>
	/// One Fx per name, in the same order.
	/// </summary>
	static GameObject[] Fxs(params string[] names) { return System.Array.ConvertAll(names, Fx); }

	/// <summary>
	/// Clips("Sound", 3) gives clips named Sound0, Sound1 and Sound2.
	/// </summary>
	static AudioClip[] Clips(string name, int n)
	{
		AudioClip[] a = new AudioClip[n];
		for (int i = 0; i < n; i++) a[i] = new AudioClip { name = name + i };
		return a;
	}

	static CircleCollider2D Circle(GameObject go, float r)
	{
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = r;
		return c;
	}

	/// <summary>
	/// The label's text starts as its own object name.
	/// </summary>
	static GameObject Label(string name, Transform parent)
	{
		GameObject go = Obj(name, parent, 0f, 0f);
		go.AddComponent<UILabel>().text = name;
		return go;
	}

	// A floating text prefab: SetUI_Text/SetTextData write its label, SetPOS places it over a world point.
	static GameObject Text(string name)
	{
		// The FX tag is replaced, so Snapshot counts these under UI_TEXT and not as drops;
		// Blank.Fill gives the unset label fields placeholders.
		GameObject go = Fx(name);
		go.tag = "UI_TEXT";
		UI_TEXT_Ingame t = go.AddComponent<UI_TEXT_Ingame>();
		Blank.Fill(t);
		return go;
	}

	/// <summary>
	/// Every option goes onto one Attack_Trigger. Sound -1 means no sound component; any other
	/// value becomes ATTACK_SOUND_NUM.
	/// </summary>
	static GameObject Bim(string name, float speed, float r, GameObject hit, bool zombie = true, bool explosion = false, bool pass = false,
		bool weapons = false, bool targetBim = false, bool both = false, int sound = -1)
	{
		GameObject go = Fx(name);
		Attack_Trigger a = go.AddComponent<Attack_Trigger>();
		a.Speed = speed;
		a.FX_HIT = hit;
		a.Zombie = zombie;
		a.Explosion = explosion;
		a.Pass = pass;
		a.Weapons = weapons;
		a.Target_Bim = targetBim;
		a.Both = both;
		a.rg = go.AddComponent<Rigidbody2D>();
		Circle(go, r);
		if (sound >= 0) go.AddComponent<INGAME_SFX_ATTACK>().ATTACK_SOUND_NUM = sound;
		return go;
	}

	/// <summary>
	/// The ZOMBIE tag replaces FX so Snapshot's unit list finds spawned copies. Ranged units get
	/// AttackRange 2.5, and melee units keep the component's own value and get the shared slash
	/// effect.
	/// </summary>
	static GameObject Unit(string name, bool melee, GameObject bim, GameObject bomb)
	{
		GameObject go = Fx(name);
		go.tag = "ZOMBIE";
		Circle(go, 0.15f);
		Zombie_InGame z = go.AddComponent<Zombie_InGame>();
		z.Melee = melee;
		if (!melee) z.AttackRange = 2.5f;
		z.BIM = bim;
		z.BOMB_OB = bomb;
		z.FX_Slash = melee ? Shared("FX_Slash") : null;
		z.Bim_Pos = Obj("Bim_Pos", go.transform, 0f, 0.1f);
		z.HPBAR_ACTIVE = Obj("HpBar", go.transform, 0f, 0.25f);
		z.Hp_Bar = Obj("Bar", z.HPBAR_ACTIVE.transform, 0f, 0f);
		z.FX_HITTED = Shared("FX_Hitted");
		z.FX_DIE = Shared("FX_Die");
		z.OB_DIE = Shared("Corpse");
		z.Sprite_This = go.AddComponent<SpriteRenderer>();
		z.Sprite_This.sprite = new Sprite();
		return go;
	}

	/// <summary>
	/// Targets are made at the scene root and stay active, not as prefabs; the component is
	/// returned so the caller can set Hp or UNDEAD.
	/// </summary>
	static T Target<T>(string name, string tag, float x, float y, float r) where T : Component
	{
		GameObject go = Obj(name, null, x, y);
		go.tag = tag;
		Circle(go, r);
		SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
		sr.sprite = new Sprite();
		T t = go.AddComponent<T>();
		if (t is Obstacle_InGame ob) { ob.Sprite_This = sr; ob.FX_DIE = Shared("FX_Break"); ob.OB_DIE = Shared("Rubble"); }
		if (t is Gore_InGame gr) { gr.Sprite_This = sr; gr.FX_DIE = Shared("FX_Gore"); }
		return t;
	}

	/// <summary>
	/// Both button types get the same number, Active/Locked children, target and function name;
	/// Blank.Fill then covers their other UI fields.
	/// </summary>
	static GameObject Button<T>(string name, GameObject ui, float x, float y, int n, GameObject target, string fn) where T : MonoBehaviour
	{
		GameObject go = Obj(name, ui.transform, x, y);
		T b = go.AddComponent<T>();
		GameObject on = Obj("Active", go.transform, 0f, 0f), off = Obj("Locked", go.transform, 0f, 0f);
		if (b is Btn_Zombie_InGame z) { z.num = n; z.UI_ACTIVE = on; z.UI_DEACTIVE = off; z.target = target; z.functionName = fn; }
		if (b is Btn_Weapon_InGame w) { w.num = n; w.UI_ACTIVE = on; w.UI_DEACTIVE = off; w.target = target; w.functionName = fn; }
		Blank.Fill(b);
		return go;
	}
}
