/*
 * Runs the battle scene through Host and Program.Exec and checks what the player would see. Most
 * tests begin with Battle, which boots the game, stocks tiers 1 to 5 in the save, reloads the
 * lobby and sends the stage start, so each one starts from a newly built world. The helpers then
 * tap world points, advance frames and find spawned copies by their "(Clone)" names and tags. Each
 * test spawns or shoots, advances time with Host.Run or Sec, asserts on HP, states, effects,
 * texts, sounds and the log, and ends with NoError. D, G and the finders read global singletons
 * and scene objects, so two tests must never run at the same time.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle scene "4_Loading_togame", started from the lobby as the stage button does.
public class BattleTests
{
	/// <summary>
	/// Read from the DataManager singleton on every use, so it always sees the save of the world
	/// the last Battle built.
	/// </summary>
	static GameData D { get { return Singleton<DataManager>.Instance.gameData; } }
	static GameScript_InGame G { get { return GameScript_InGame.instance; } }

	// A save with creatures of tiers 1 to 5, then the lobby's stage start (what BTN_STAGE sends).
	static void Battle(Action<GameData> save = null, params string[] start)
	{
		Host.Quiet = true;
		Scenes.Boot();
		// Escape closes the first-start tutorial, as L.Start does when no tutorial is asked for.
		Do("key escape");
		// Tier 1 gets three, tiers 2 and 3 two, tiers 4 and 5 one; Start_StageRowGivesTheLevel
		// reads these back as the slot counts 3, 2, 2, 1, 1, 0.
		D.Zombie[1] = 3; D.Zombie[2] = 2; D.Zombie[3] = 2; D.Zombie[4] = 1; D.Zombie[5] = 1;
		// Runs after the default counts are set, so a test can override them, as
		// End_PracticeWinAndLossPayNothing does to leave only one tier-1 unit.
		if (save != null) save(D);
		// Reloads the lobby so that it reads the edited save, then runs one frame before the start
		// commands are sent.
		Host.Load("GamePlay");
		Host.Step();
		// Any start commands replace the default completely, so they must end with the launch
		// itself, for example topractice_mutant followed by playgame_boss 1.
		Do(start.Length > 0 ? start : new[] { "send Lobby playgame 1" });
		// no critical roll unless a test sets the chance (0 would still give 1 in 100)
		if (Application.loadedLevelName == "4_Loading_togame") G.Critical_Persent = -1;
	}

	static void Do(params string[] lines) { foreach (string l in lines) Program.Exec(l); }
	/// <summary>
	/// Converts seconds into Host.Run frames at 20 per second, rounded: Sec(1.75f) runs 35 frames
	/// and Sec(0.6f) runs 12.
	/// </summary>
	static void Sec(float s) { Host.Run((int)Math.Round(s * 20)); }
	/// <summary>
	/// Uses the invariant culture so that -1.5 is written "-1.5", not "-1,5", when the current
	/// culture uses a decimal comma.
	/// </summary>
	static string F(float v) { return v.ToString(CultureInfo.InvariantCulture); }
	static void Tap(float x, float y) { Do("tap " + F(x) + " " + F(y)); }
	/// <summary>
	/// True when GameObject.Find returns an object with that name; the tests expect false once an
	/// object has been destroyed or hidden.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name) != null; }
	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	/// <summary>
	/// Only copies tagged FX whose name is the prefab name plus "(Clone)" count, so objects placed
	/// in the scene are never included.
	/// </summary>
	static GameObject[] Copies(string name) { return GameObject.FindGameObjectsWithTag("FX").Where(g => g.name == name + "(Clone)").ToArray(); }
	/// <summary>
	/// Units.Single() fails unless exactly one ZOMBIE-tagged unit is on the field.
	/// </summary>
	static Zombie_InGame[] Units { get { return GameObject.FindGameObjectsWithTag("ZOMBIE").Select(g => g.GetComponent<Zombie_InGame>()).ToArray(); } }
	static string[] Texts(string name) { return GameObject.FindGameObjectsWithTag("UI_TEXT").Where(g => g.name == name + "(Clone)").Select(g => g.GetComponent<UI_TEXT_Ingame>().Label_TEXT.text).ToArray(); }
	/// <summary>
	/// The component converts to true only when it is present; any object without Obstacle_InGame
	/// is read as Gore_InGame, so a name with neither component throws.
	/// </summary>
	static int Hp(string name) { GameObject g = GameObject.Find(name); return g.GetComponent<Obstacle_InGame>() ? g.GetComponent<Obstacle_InGame>().Hp : g.GetComponent<Gore_InGame>().Hp; }
	/// <summary>
	/// Fails if any log line from the whole test begins with "ERROR".
	/// </summary>
	static void NoError() { Assert.DoesNotContain(Host.Log, l => l.StartsWith("ERROR")); }

	// A prefab fired from one point at another, with its damage set as the shooter does.
	static GameObject Shoot(string prefab, Vector3 from, Vector3 to, int dam)
	{
		// Atan2 gives the angle measured from +x, and subtracting 90 turns the prefab's up axis
		// toward the target: from (0,-1) to (0,0), atan2(1,0) is 90°, so the rotation is 0.
		float a = Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg - 90f;
		GameObject b = (GameObject)UnityEngine.Object.Instantiate(BattleScene.Prefab(prefab), from, Quaternion.Euler(0f, 0f, a));
		b.SendMessage("setdam", dam);
		return b;
	}

	static Vector3 Pos(string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void Units_WaitOnSpawn_ThenWalkToGoreBeforeHumans()
	{
		Battle();
		Assert.Equal("4_Loading_togame", Application.loadedLevelName);
		Tap(0f, -3f);
		Zombie_InGame u = Units.Single();
		// Five frames after spawning, the unit is still in state 4 at the tapped spot; slot 0 has
		// dropped from 3 to 2 and there is one unit on the field.
		Host.Run(5);
		Assert.Equal(4, u.State);
		Assert.Equal(-3f, u.transform.position.y, 3);
		Assert.Equal(2, G.ZombieNumber[0]);
		Assert.Equal(1, G.Field_Zombie);
		Assert.Single(Copies("SFX_Build"));
		Assert.Single(Copies("SFX_Dust"));
		Assert.Equal("2", Get<Btn_Zombie_InGame>("Btn_Zombie_0").L_Num.text);
		Sec(1f);
		// After one second it is in state 1, walking straight up toward Gore_0, which is why x
		// stays at 0.
		Assert.Equal(1, u.State);
		Assert.Equal("Gore_0", u.Target.name);
		Assert.True(u.transform.position.y > -3f + 0.1f);
		Assert.Equal(0f, u.transform.position.x, 3);
		// Once the gore is removed, a human is the only target left to choose.
		UnityEngine.Object.Destroy(GameObject.Find("Gore_0"));
		Sec(0.2f);
		Assert.StartsWith("Human_", u.Target.name);
		NoError();
	}

	[Fact]
	public void Units_MeleeHitsCountOnGore_ThenHumanLosesDamage()
	{
		Battle();
		Tap(0f, 0f);
		Zombie_InGame u = Units.Single();
		Sec(2.2f);
		// Gore counts hits, not damage, so one slash takes it from 3 to 2.
		Assert.Equal(2, Hp("Gore_0"));
		Assert.Single(Copies("FX_Slash"));
		Assert.Single(Copies("FX_Blood_2"));
		Sec(3f);
		Assert.False(Active("Gore_0"));
		Assert.Single(Copies("FX_Gore"));
		Assert.StartsWith("Human_", u.Target.name);
		Sec(12f);
		string h = u.Target.name;
		Assert.True(Vector2.Distance(u.transform.position, Pos(h)) <= u.AttackRange);
		// Humans start at 60 HP and each tier-1 hit takes 10, so the loss must be a positive
		// multiple of 10.
		Assert.True(Hp(h) < 60 && (60 - Hp(h)) % 10 == 0);
		Assert.Contains("10", Texts("Text_Damage"));
		NoError();
	}

	[Fact]
	public void Units_RangedAimsAndShootsFromAfar()
	{
		Battle();
		Do("click Btn_Zombie_1", "tap 0 -1.5");
		Zombie_InGame u = Units.Single();
		Assert.Equal("Zombie_Gunner(Clone)", u.name);
		Sec(1.75f);
		Assert.Equal(-1.5f, u.transform.position.y, 3);
		// Gore_0 lies straight up from x 0, so the aim has a z rotation of 0°.
		Assert.Equal(0f, u.Bim_Pos.transform.rotation.eulerAngles.z, 1);
		Assert.Single(Copies("Bim_Bullet"));
		Assert.Contains("SFX_ATTACK0", Host.Sounds);
		Sec(0.5f);
		Assert.Equal(2, Hp("Gore_0"));
		Assert.Empty(Copies("Bim_Bullet"));
		NoError();
	}

	[Fact]
	public void Units_DoubleAttackAtFullPassive()
	{
		// Five plus points on tier 1 give a 100% double-attack chance, so one attack lands two
		// slashes and takes the gore from 3 to 1.
		Battle(d => d.zombie_plus[1] = 5);
		Zombie_InGame u;
		Tap(0f, 0f);
		u = Units.Single();
		Assert.Equal(100, u.Persent_DoubleAttack);
		Sec(2.6f);
		Assert.Equal(2, Copies("FX_Slash").Length);
		Assert.Equal(1, Hp("Gore_0"));
		Assert.Contains("double attack(melee).", Host.Log);
		Assert.Equal(DataTableManager.Instance.GetLanguageData(299), Texts("Text_Double").Single());
		NoError();
	}

	[Fact]
	public void Units_DodgeCostsNoHp_TextShowsOverTheUnit()
	{
		Battle();
		Tap(-2f, -3f);
		Zombie_InGame u = Units.Single();
		u.Persent_Dodge = 100;
		Shoot("Bim_Human", new Vector3(-2f, -2f, 0f), u.transform.position, 20);
		Host.Run(4);
		// A tier-1 unit has 50 HP, and the dodged 20-damage shot leaves it untouched.
		Assert.Equal(50, u.Hp);
		Assert.Contains("dodge", Host.Log);
		GameObject t = GameObject.FindGameObjectsWithTag("UI_TEXT").Single(g => g.name == "Text_Dodge(Clone)");
		Assert.Equal(DataTableManager.Instance.GetLanguageData(301), t.GetComponent<UI_TEXT_Ingame>().Label_TEXT.text);
		EffectManager_GamePlay ef = EffectManager_GamePlay.instance;
		// The text is placed by taking the unit's world point into the world camera's viewport and
		// back out through the UI camera.
		Vector3 want = ef.UIcam.ViewportToWorldPoint(ef.Worldcam.WorldToViewportPoint(u.transform.position));
		Assert.Equal(want.x, t.transform.position.x, 3);
		Assert.Equal(want.y, t.transform.position.y, 3);
		NoError();
	}

	[Fact]
	public void Units_HitFlashesAndSlidesTheHpBar_DeathLeavesBombAndCorpse()
	{
		Battle();
		Do("click Btn_Zombie_4", "tap 2 -3");
		Zombie_InGame u = Units.Single();
		int hp = u.Hp;
		// The HP bar stays hidden while the unit is at full health.
		Assert.False(u.HPBAR_ACTIVE.activeSelf);
		Assert.Equal(1f, u.Hp_Bar.transform.localScale.x, 3);
		Shoot("Bim_Human", new Vector3(2f, -2f, 0f), u.transform.position, 200);
		Host.Run(5);
		Assert.Equal(hp - 200, u.Hp);
		Assert.True(u.HPBAR_ACTIVE.activeSelf);
		Assert.Equal(Color.red, u.Sprite_This.color);
		float x = u.Hp_Bar.transform.localScale.x;
		// Five frames after the hit, the bar has started to shrink but has not yet reached Hp/hp;
		// a second later it matches exactly, so it slides instead of jumping.
		Assert.True(x < 1f && x > (float)u.Hp / hp);
		Assert.Contains("200", Texts("Text_Damage_Zombie"));
		Sec(1f);
		Assert.Equal((float)u.Hp / hp, u.Hp_Bar.transform.localScale.x, 3);
		Assert.Equal(Color.white, u.Sprite_This.color);

		Do("click Btn_Zombie_3", "tap -2 -3");
		Zombie_InGame b = Units.Single(z => z.name == "Zombie_Bomber(Clone)");
		Host.Run(2);
		// Slot 3's only unit is now out, which leaves a count of 0 and two units on the field.
		Assert.Equal(0, G.ZombieNumber[3]);
		Assert.Equal(2, G.Field_Zombie);
		// two hits in one frame: the unit dies once
		Shoot("Bim_Human", new Vector3(-2f, -2f, 0f), b.transform.position, 1000);
		Shoot("Bim_Human", new Vector3(-2f, -2f, 0f), b.transform.position, 1000);
		Host.Run(4);
		// A destroyed Unity object converts to false.
		Assert.False(b);
		Assert.Equal(1, G.Field_Zombie);
		Assert.Single(Copies("FX_Die"));
		Assert.Single(Copies("Corpse"));
		Assert.Single(Copies("Bomb_Idle"));
		Sec(1f);
		Assert.Empty(Copies("Bomb_Idle"));
		// The blast that follows the second-long bomb idle carries ten times the bomber's own
		// damage.
		Assert.Equal(b.Damage_my * 10, Copies("Blast").Single().GetComponent<Attack_Trigger>().Damage);
		NoError();
	}

	[Fact]
	public void Units_BuildingAndPlusBonuses()
	{
		Battle(d => { d.building_lv[0] = 5; d.building_lv[1] = 5; d.building_lv[2] = 10; d.building_lv[3] = 10; d.zombie_plus[1] = 10; d.zombie_plus[2] = 15; d.zombie_plus[3] = 40; });
		Tap(0f, -3f);
		Zombie_InGame u = Units.Single();
		// each bonus is a float percent, truncated: 10 * 0.01f comes out a hair under 0.1
		Assert.Equal(10 + (int)(10 * 0.01f * 10) + (int)(10 * 0.01f * 100), u.Damage_my);
		// The tier-1 base of 50 HP plus two flat bonuses of 5 and 50.
		Assert.Equal(50 + 5 + 50, u.Hp);
		// Tier 1's table speed of 0.4, which DataTests also reads, raised by 20%.
		Assert.Equal(0.4f * 1.2f, u.Speed, 4);
		Assert.Equal(1f - 0.2f - 0.2f, u.Attack_F_Time, 4);
		Assert.Equal(0.35f, u.AttackRange, 4);
		Assert.Equal(100, u.Persent_DoubleAttack);
		Do("click Btn_Zombie_1", "tap 1 -3");
		Zombie_InGame r = Units.Single(z => z.name == "Zombie_Gunner(Clone)");
		// The gunner's range of 2.5 is raised by 20%, but unlike the rocket unit checked next, it
		// gets no dodge chance.
		Assert.Equal(2.5f * 1.2f, r.AttackRange, 4);
		Assert.Equal(0, r.Persent_Dodge);
		Do("click Btn_Zombie_2", "tap 2 -3");
		Zombie_InGame k = Units.Single(z => z.name == "Zombie_Rocket(Clone)");
		Assert.Equal(10, k.Persent_Dodge);
		Assert.Equal(0.42f * (1f + 0.2f + 0.3f), k.Speed, 4);
		// A base of 112 HP with a 10% bonus and a 450% bonus, each truncated on its own before
		// they are added.
		Assert.Equal(112 + (int)(112 * 0.01f * 10) + (int)(112 * 0.01f * (400 + 50)), k.Hp);
		NoError();
	}

	[Fact]
	public void Units_ResetStateOrALostTargetCancelsTheAttack()
	{
		Battle();
		Tap(0f, -3f);
		Zombie_InGame u = Units.Single();
		Sec(1f);
		Assert.Equal(1, u.State);
		u.Reset_State();
		Assert.Equal(0, u.State);
		Do("send Zombie_Melee(Clone) Reset_State");
		GameObject[] fx = Copies("FX_Reset");
		Assert.Equal(2, fx.Length);
		// Both resets leave an FX_Reset copy, and both copies are children of the unit so they
		// move with it.
		Assert.All(fx, f => Assert.Same(u.transform, f.transform.parent));
		Assert.Equal(1, u.State);
		Tap(0f, 0f);
		Zombie_InGame m = Units.Single(z => z != u);
		Sec(1.2f);
		// State 2 is the wind-up of the attack on the gore that is already in reach.
		Assert.Equal(2, m.State);
		// a reset in the wind-up, target still in range: the old attack does not fire
		int gore = Hp("Gore_0");
		m.Reset_State();
		Sec(1f);
		Assert.Equal(gore, Hp("Gore_0"));
		Assert.Equal(2, m.State);
		UnityEngine.Object.Destroy(GameObject.Find("Gore_0"));
		Sec(1f);
		// No slash ever appears: the reset cancelled the wound-up attack, and losing the gore
		// cancelled the next one.
		Assert.Empty(Copies("FX_Slash"));
		Assert.StartsWith("Human_", m.Target.name);
		NoError();
	}

	[Fact]
	public void Projectiles_ZombieSide_Human_Obstacle_Gore_Text()
	{
		Battle();
		Shoot("Bim_Bullet", new Vector3(-1.2f, 1f, 0f), Pos("Human_0"), 7);
		Shoot("Bim_Bullet", new Vector3(-2f, 0f, 0f), Pos("Rock"), 8);
		Shoot("Bim_Bullet", new Vector3(0f, -1f, 0f), Pos("Gore_0"), 9);
		Sec(1f);
		// 60 - 7 for the human, 50 - 8 for the rock and one hit counted on the gore; only the
		// human hit shows a damage text.
		Assert.Equal(53, Hp("Human_0"));
		Assert.Equal(42, Hp("Rock"));
		Assert.Equal(2, Hp("Gore_0"));
		Assert.Equal(new[] { "7" }, Texts("Text_Damage"));
		Assert.Single(Copies("FX_Spark"));
		Assert.Single(Copies("FX_Blood_2"));
		Assert.Single(Copies("FX_Hit"));
		Assert.Empty(Copies("Bim_Bullet"));
		Assert.Equal(3, Host.Sounds.Count(x => x == "SFX_ATTACK0"));
		// With texton1 and effectoff set, the fourth bullet still deals 5 damage, but the
		// damage-text and hit-sound counts stay where they were.
		PlayerPrefs.SetInt("texton1", 1);
		PlayerPrefs.SetInt("effectoff", 1);
		Shoot("Bim_Bullet", new Vector3(1.2f, 1f, 0f), Pos("Human_2"), 5);
		Sec(1f);
		Assert.Equal(55, Hp("Human_2"));
		Assert.Single(Texts("Text_Damage"));
		Assert.Equal(3, Host.Sounds.Count(x => x == "SFX_ATTACK0"));
		NoError();
	}

	[Fact]
	public void Projectiles_DefenderSide_Zombie_Shield_Obstacle_Both_TargetBim()
	{
		Battle();
		Tap(-1f, -3f);
		Zombie_InGame u = Units.Single();
		Shoot("Bim_Human", new Vector3(-1f, -2f, 0f), u.transform.position, 12);
		Shoot("Bim_Both", new Vector3(-1f, -2f, 0f), u.transform.position, 30);
		Shoot("Bim_Human", new Vector3(-2f, 0f, 0f), Pos("Rock"), 10);
		// A SHIELD-tagged object with a collider, made in place; the shot fired at it is destroyed
		// on contact.
		GameObject shield = new GameObject("Shield") { tag = "SHIELD" };
		shield.transform.position = new Vector3(1.5f, -1f, 0f);
		shield.AddComponent<CircleCollider2D>().radius = 0.3f;
		GameObject sb = Shoot("Bim_Human", new Vector3(1.5f, 0f, 0f), shield.transform.position, 10);
		Host.Run(10);
		// 50 - 12: the Bim_Both shot disappears without taking any HP from the unit.
		Assert.Equal(38, u.Hp);
		Assert.Equal(new[] { "12" }, Texts("Text_Damage_Zombie"));
		Assert.Equal(40, Hp("Rock"));
		Assert.Equal(2, Copies("FX_Spark").Length);
		Assert.False(sb);
		Assert.Equal(2, Copies("FX_Hit").Length);
		Assert.Empty(Copies("Bim_Both"));
		// texton2 hides damage texts over units, the same way texton1 hid them over defenders.
		PlayerPrefs.SetInt("texton2", 1);
		Shoot("Bim_Human", new Vector3(-1f, -2f, 0f), u.transform.position, 3);
		Shoot("Bim_Target", new Vector3(0f, 2f, 0f), Pos("Dummy"), 1);
		Sec(1.5f);
		Assert.Equal(35, u.Hp);
		Assert.Single(Texts("Text_Damage_Zombie"));
		// The 1-damage Bim_Target shot removes the Dummy, while Human_1 keeps its 60 HP.
		Assert.False(Active("Dummy"));
		Assert.Equal(60, Hp("Human_1"));
		Assert.Empty(Copies("Bim_Target"));
		NoError();
	}

	[Fact]
	public void Projectiles_CriticalDealsAndShowsRaisedDamage_NotForWeapons()
	{
		Battle();
		G.Critical_Persent = 100;
		G.Critical_Damage = 30;
		Shoot("Bim_Bullet", new Vector3(-1.2f, 1f, 0f), Pos("Human_0"), 40);
		Sec(1f);
		// 40 raised by 30% is 52, which leaves the human 8 of its 60 HP; the critical text sits
		// 0.15 above the human.
		Assert.Equal(60 - 52, Hp("Human_0"));
		GameObject t = GameObject.FindGameObjectsWithTag("UI_TEXT").Single(g => g.name == "Text_Critical(Clone)");
		Assert.Equal("52", t.GetComponent<UI_TEXT_Ingame>().Label_TEXT.text);
		Assert.Equal(Pos("Human_0").y + 0.15f, t.transform.position.y, 3);
		// Weapon shots skip the critical roll, so 50 shows as a plain damage text.
		Shoot("Bim_Weapon", new Vector3(1.2f, 1f, 0f), Pos("Human_2"), 50);
		Sec(1f);
		Assert.Equal(new[] { "50" }, Texts("Text_Damage"));
		NoError();
	}

	[Fact]
	public void Projectiles_ExplosionsClustersAndTimedBombs()
	{
		Battle();
		Shoot("Bim_Rocket", new Vector3(-1.2f, 1f, 0f), Pos("Human_0"), 20);
		Sec(1f);
		Attack_Trigger blast = Copies("Blast").Single().GetComponent<Attack_Trigger>();
		Assert.Equal(20, blast.Damage);
		Assert.Equal(40, Hp("Human_0"));
		// Two damage texts of 20 appear while Human_0 ends at 40.
		Assert.Equal(new[] { "20", "20" }, Texts("Text_Damage"));
		Shoot("Bim_Cluster", new Vector3(1.2f, 1f, 0f), Pos("Human_2"), 15);
		Sec(0.6f);
		Assert.Single(Copies("Cluster"));
		GameObject[] shards = Copies("Bim_Shard");
		// The cluster splits into four shards, and each carries the full 15 rather than a share of
		// it.
		Assert.Equal(4, shards.Length);
		Assert.All(shards, s => Assert.Equal(15, s.GetComponent<Attack_Trigger>().Damage));
		NoError();
	}

	[Fact]
	public void Targets_Obstacle_Undead_Gore_Dummy()
	{
		Battle();
		Do("send Rock GetDamage 20");
		Assert.Equal(30, Hp("Rock"));
		// A hit turns the rock gray for about 0.2 s; it starts at 50 HP, so 20 and then 30 destroy
		// it.
		Assert.Equal(Color.gray, Get<SpriteRenderer>("Rock").color);
		Sec(0.2f);
		Assert.Equal(Color.white, Get<SpriteRenderer>("Rock").color);
		Do("send Rock GetDamage 30");
		Assert.False(Active("Rock"));
		Assert.Single(Copies("FX_Break"));
		Assert.Single(Copies("Rubble"));
		// An undead wall falls to 0 without being removed and without the gray flash.
		Do("send Wall_Undead GetDamage 100");
		Assert.Equal(0, Hp("Wall_Undead"));
		Assert.Equal(Color.white, Get<SpriteRenderer>("Wall_Undead").color);
		// Gore loses one per hit whatever the damage: from 3, two hits of 999 leave 1 and one more
		// removes it.
		Do("send Gore_0 GetDamage 999", "send Gore_0 GetDamage 999");
		Assert.Equal(1, Hp("Gore_0"));
		Do("send Gore_0 GetDamage 1");
		Assert.False(Active("Gore_0"));
		NoError();
	}

	[Fact]
	public void Shuttle_DriftsHitDropsOneItemUnderAMarker_LeavesAfter16s()
	{
		Battle();
		Vector3 p = Pos("Shuttle");
		Host.Run(20);
		// Twenty frames, one second at Sec's rate, move the shuttle 0.3 to the left.
		Assert.Equal(p.x - 0.3f * 1f, Pos("Shuttle").x, 3);
		Tap(Pos("Shuttle").x - 0.015f, Pos("Shuttle").y);
		Assert.False(Active("Cargo"));
		Assert.False(Get<Shuttle_InGame>("Shuttle").colliderthis.enabled);
		Assert.Single(Copies("FX_Shuttle_Hit"));
		Assert.Single(Copies("Shuttle_Item"));
		Host.Step();
		EffectManager_GamePlay ef = EffectManager_GamePlay.instance;
		Vector3 want = ef.UIcam.ViewportToWorldPoint(ef.Worldcam.WorldToViewportPoint(Copies("Shuttle_Item")[0].transform.position));
		// As with the dodge text, the marker is placed by mapping the item's world point through
		// both cameras.
		Assert.Equal(want.x, Pos("Item_Marker").x, 3);
		Assert.Equal(want.y, Pos("Item_Marker").y, 3);
		Assert.Contains(Host.Log, l => l.StartsWith("position 3d: "));
		Sec(0.6f);
		Assert.False(Active("Item_Marker"));
		Assert.Empty(Copies("Shuttle_Item"));
		Assert.Single(Copies("FX_Item"));
		// Exactly one of the three item kinds drops.
		Assert.Single(new[] { "Item_Gold", "Item_Bone", "Item_Gem" }.SelectMany(Copies));
		Tap(Pos("Shuttle").x - 0.015f, Pos("Shuttle").y);
		Sec(0.6f);
		// The shuttle's collider is already off, so a second tap adds no hit effect.
		Assert.Single(Copies("FX_Shuttle_Hit"));
		// About 17.25 s of frames have now run since the start, past the 16 s stay.
		Sec(15f);
		Assert.False(Active("Shuttle"));
		NoError();
	}

	[Fact]
	public void Vehicle_FiresSelectedWeaponAtTheTap_UntilOutOfBullets()
	{
		Battle();
		// Critical hits are forced on, yet no Text_Critical appears later, because weapon damage
		// is never raised.
		G.Critical_Persent = 100;
		int shots = G.WeaponNumber[0], dam = G.WeaponDamage[0];
		Do("click Btn_Weapon_0");
		Vector3 h = Pos("Human_0");
		Tap(h.x, h.y);
		Weapon_Vehicle v = Get<Weapon_Vehicle>("Vehicle_0");
		// The vehicle body turns until its up axis points from the vehicle toward the tap.
		Vector3 up = v.OB_VEHICLE.transform.up, d = (h - v.transform.position).normalized;
		Assert.Equal(d.x, up.x, 3);
		Assert.Equal(d.y, up.y, 3);
		Assert.Equal(2, Copies("Bim_Weapon").Length);
		Assert.Equal(2, Copies("FX_Muzzle").Length);
		Assert.Equal(2, Host.Sounds.Count(s => s == "SFX_SHOT0"));
		// One shot fires two bullets but uses a single round; the button shows the new count only
		// after a frame.
		Assert.Equal(shots - 1, G.WeaponNumber[0]);
		Host.Step();
		Assert.Equal("" + (shots - 1), Get<Btn_Weapon_InGame>("Btn_Weapon_0").L_Num.text);
		Sec(2f);
		Assert.Equal(60 - 2 * dam, Hp("Human_0"));
		Assert.Equal(new[] { "" + dam, "" + dam }, Texts("Text_Damage"));
		Assert.Empty(Texts("Text_Critical"));
		G.WeaponNumber[0] = 0;
		Tap(0f, 3f);
		// With no rounds left, a tap spawns no new muzzle flashes.
		Assert.Equal(2, Copies("FX_Muzzle").Length);
		PlayerPrefs.SetInt("effectoff", 1);
		Host.Load("4_Loading_togame");
		Do("click Btn_Weapon_0", "tap 0 3");
		// In a battle loaded with effectoff set, a shot plays no sound, so the count stays at 2.
		Assert.Equal(2, Host.Sounds.Count(s => s == "SFX_SHOT0"));
		NoError();
	}

	[Fact]
	public void Buttons_ShowSlotsAndWeapons_SelectWithClick()
	{
		Battle();
		Btn_Zombie_InGame z0 = Get<Btn_Zombie_InGame>("Btn_Zombie_0");
		Assert.Equal("z1", z0.S_Zombie.spriteName);
		Assert.Equal("3", z0.L_Num.text);
		Assert.Equal("LV." + D.zombie_lv[1], z0.L_Lv.text);
		Assert.Equal(Color.green, z0.L_Num.color);
		Assert.Equal(Color.green, z0.S_Flame.color);
		Assert.Equal(Color.white, Get<Btn_Zombie_InGame>("Btn_Zombie_1").S_Flame.color);
		Assert.True(Active("Btn_Zombie_4"));
		// Five stocked tiers give five slot buttons, 0 to 4; slot 5 stays hidden.
		Assert.False(Active("Btn_Zombie_5"));
		Btn_Weapon_InGame w0 = Get<Btn_Weapon_InGame>("Btn_Weapon_0"), w1 = Get<Btn_Weapon_InGame>("Btn_Weapon_1");
		Assert.Equal("", w0.L_Lv.text);
		Assert.Equal("" + G.WeaponNumber[0], w0.L_Num.text);
		Assert.True(w0.UI_ACTIVE.activeSelf);
		Assert.True(w1.UI_DEACTIVE.activeSelf && !w1.UI_ACTIVE.activeSelf);
		Do("click Btn_Zombie_3");
		Assert.Equal(3, G.Btn_State);
		Assert.Equal(Color.green, Get<Btn_Zombie_InGame>("Btn_Zombie_3").S_Flame.color);
		Assert.Equal(Color.white, z0.S_Flame.color);
		Tap(0f, -3f);
		Host.Step();
		Assert.Equal("0", Get<Btn_Zombie_InGame>("Btn_Zombie_3").L_Num.text);
		// An empty slot shows 0 in red, and the next tap spawns nothing.
		Assert.Equal(Color.red, Get<Btn_Zombie_InGame>("Btn_Zombie_3").L_Num.color);
		Tap(1f, -3f);
		Assert.Single(Units);
		Do("click Btn_Weapon_1");
		// Weapon 1 is shown as locked, and clicking it leaves Weapon_State at 0.
		Assert.Equal(0, G.Weapon_State);
		Do("click Btn_Weapon_0");
		Assert.Equal(Color.green, w0.S_Flame.color);
		NoError();
	}

	// The last GORE and HUMAN targets fall to the game's own damage.
	static void KillTargets()
	{
		// Three single hits remove the gore, which starts at 3, and 60 damage removes each human,
		// since every human starts at 60 HP.
		Do("send Gore_0 GetDamage 1", "send Gore_0 GetDamage 1", "send Gore_0 GetDamage 1", "send Human_0 GetDamage 60", "send Human_1 GetDamage 60", "send Human_2 GetDamage 60");
	}

	[Fact]
	public void End_WinPaysTheRowAndOpensTheNextStage_BattleMusicMeanwhile()
	{
		Battle(d => PlayerPrefs.SetInt("unlock_hunting", 1));
		Assert.Contains("InGameBgm0", Host.Sounds);
		Assert.True(BGM_MANAGER.instance.thisaudio.mute);
		RefStage row = DataTableManager.Instance.refStage[1];
		KillTargets();
		// 1.5 s after the last kill the battle scene is still loaded, but the stage row's gold is
		// already stored in GetGold.
		Sec(1.5f);
		Assert.Equal("4_Loading_togame", Application.loadedLevelName);
		Assert.Equal(row.STAGE_GETGOLD, PlayerPrefs.GetInt("GetGold"));
		Sec(0.6f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		// The new game's 100 gold plus the stage row's reward; the lobby music plays again once
		// the battle music stops.
		Assert.Equal(100 + row.STAGE_GETGOLD, Game_Script_GZ.instance.Money);
		Assert.Equal(row.STAGE_GETBONE, Game_Script_GZ.instance.Bone);
		Assert.Equal(1, D.Maxstageclear[0]);
		Assert.False(BGM_MANAGER.instance.thisaudio.mute);
		Do("click Tab_Hunting");
		Assert.True(Get<BTN_STAGE>("Stage_2").Active_This);
		Assert.False(Get<BTN_STAGE>("Stage_3").Active_This);
		NoError();
	}

	[Fact]
	public void End_PracticeWinAndLossPayNothing()
	{
		Battle(null, "send Lobby topractice_mutant", "send Lobby playgame_boss 1");
		KillTargets();
		Sec(2.1f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("GetGold"));
		Assert.Equal(new[] { 100, 0, 0 }, new[] { D.money, D.bone, D.Maxstageclear[1] });
		// Array.Clear zeroes four entries from index 2, which is tiers 2 to 5, leaving one tier-1
		// unit; losing it ends the battle with nothing paid.
		Battle(d => { Array.Clear(d.Zombie, 2, 4); d.Zombie[1] = 1; });
		Tap(0f, -3f);
		Host.Run(2);
		Shoot("Bim_Human", new Vector3(0f, -2f, 0f), Units.Single().transform.position, 1000);
		Sec(2f);
		Assert.Equal("4_Loading_togame", Application.loadedLevelName);
		Sec(0.5f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(new[] { 100, 0, 0 }, new[] { D.money, D.bone, D.Maxstageclear[0] });
		NoError();
	}

	[Fact]
	public void Panels_MissionBannersInTurn_FirstVisitShowsAllThree()
	{
		Battle();
		string[] names = { "Banner_Ready", "Banner_Fight", "Intro_Stage", "Intro_Goal", "Intro_Go" };
		Func<string> on = () => string.Join(" ", names.Where(Active));
		Assert.Equal("", on());
		Host.Run(2);
		Assert.Equal("Banner_Ready Intro_Stage", on());
		Sec(2f);
		Assert.Equal("Banner_Fight Intro_Goal", on());
		Sec(2f);
		Assert.Equal("Intro_Go", on());
		Sec(2f);
		Assert.Equal("", on());
		// With mission_first set, the next visit skips Intro_Goal and Intro_Go.
		PlayerPrefs.SetInt("mission_first", 1);
		Host.Load("4_Loading_togame");
		Host.Run(2);
		Assert.Equal("Banner_Ready Intro_Stage", on());
		Sec(2f);
		Assert.Equal("Banner_Fight", on());
		Sec(2f);
		Assert.Equal("", on());
		NoError();
	}

	[Fact]
	public void Background_DissolvesThenStops()
	{
		Battle();
		Material m = Get<Renderer>("Background").material;
		float v = m.GetFloat("_DissolvePower");
		Host.Step();
		// The first frame lowers _DissolvePower by sin(0.9)·0.1·0.05, about 0.0039.
		Assert.Equal(-Mathf.Sin(0.9f) * 0.1f * 0.05f, m.GetFloat("_DissolvePower") - v, 4);
		Sec(20f);
		float end = m.GetFloat("_DissolvePower");
		// After 20 s it has stopped just past -0.5, and one more second leaves it unchanged.
		Assert.True(end < -0.5f && end > -0.51f);
		Sec(1f);
		Assert.Equal(end, m.GetFloat("_DissolvePower"));
		NoError();
	}

	[Fact]
	public void ZombieDevelop_NewTierBannerInTheLobby()
	{
		Host.Quiet = true;
		Scenes.Boot();
		// This test does not call Battle; the message with tier 3 opens the new-tier banner in the
		// lobby, which closes by itself within 6 s.
		Do("key escape", "send Lobby FirstCheck_DevZombie 3");
		UI_ZombieDevelop u = Get<UI_ZombieDevelop>("UI_EF_DEVEND(Clone)");
		Assert.Equal("z3", u.Sprite_Zombie.spriteName);
		Assert.Equal(DataTableManager.Instance.GetDatatext(3), u.Label_Name.text);
		Sec(6f);
		Assert.False(Active("UI_EF_DEVEND(Clone)"));
		// DevEnd_Close removes the banner immediately.
		Do("send Lobby FirstCheck_DevZombie 4", "click DevEnd_Close");
		Assert.False(Active("UI_EF_DEVEND(Clone)"));
		NoError();
	}

	[Fact]
	public void Start_StageRowGivesTheLevel_SavedCreaturesFillTheSlots()
	{
		// Two cleared stages make Stage_3 clickable, and these start commands replace the default
		// playgame 1.
		Battle(d => { PlayerPrefs.SetInt("unlock_hunting", 1); d.Maxstageclear[0] = 2; }, "click Tab_Hunting", "click Stage_3");
		Assert.Equal(DataTableManager.Instance.refStage[3].STAGE_LV, InGameStageManager.instance.Lv);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, G.ZombieIndex.Take(5));
		// Slots follow the tiers in order with the counts Battle stocked; slot 5 is empty.
		Assert.Equal(new[] { 3, 2, 2, 1, 1, 0 }, G.ZombieNumber.Take(6));
		NoError();
	}
}
