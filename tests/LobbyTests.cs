/*
 * Drives the lobby end to end with xUnit facts. Each fact starts a game, then scripts clicks, key
 * presses, taps on scene objects, sent messages, and stretches of frames or seconds. It then
 * checks counters, labels, open panels, player prefs and host records such as opened links, log
 * lines and played sounds. Reload can take an edit of the saved data before the lobby returns, and
 * values it does not edit carry over, so the order of steps inside a fact matters. Expected
 * numbers rest on the starting values the facts reveal: 100 Money, 10 Gem, 0 Food, 5 stored eggs
 * and room for 10 creatures.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static L;

// Lobby jobs through the example's scenes and commands, then the rules and error paths they rest on.
public class LobbyTests
{
	// --- start: load, respawn, labels, first tutorial, review prompt

	[Fact]
	public void Start_ShowsCountersAndTutorialOnce_RespawnsSavedCreatures()
	{
		// The tutorial panel shows only on a first start asked for with tutorial: true. Later
		// reloads in the same fact must not bring it back.
		Start(tutorial: true);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Contains("UI_TUTORIAL", Panels);
		// The expected values are the starting values: 100 Money and 0 of 10 creature slots used.
		// The no-creature hint shows because the count is zero.
		Assert.Equal("100", G.Label_Money.text);
		Assert.Equal("0 / 10", G.Label_HumanNum.text);
		Assert.True(Active("Hint_NoCreature"));
		Do("click Tutorial_End");
		Assert.DoesNotContain("UI_TUTORIAL", Panels);

		// Saved counts per tier are respawned as field objects. One tier-1 plus two tier-2 gives
		// the three ZOMBIE_MIX objects and the "3 / 10" label.
		Reload(d => { d.Zombie[1] = 2; d.Zombie[2] = 1; });
		Assert.Equal(3, Tagged("ZOMBIE_MIX").Length);
		Assert.Equal(3, G.HumanNum);
		Assert.Equal("3 / 10", G.Label_HumanNum.text);
		Assert.DoesNotContain("UI_TUTORIAL", Panels);
		Assert.False(Active("Hint_NoCreature"));
		NoErrors();
	}

	[Fact]
	public void Start_ContinuesTheGameSavedInThePrefsFile()
	{
		// GetTempFileName creates the file, so it is deleted at once. The prefs file then starts
		// out missing, like a first install.
		string file = System.IO.Path.GetTempFileName();
		System.IO.File.Delete(file);
		// Points saved prefs at the temp file so that quitting and booting again read back what
		// the first run wrote. The finally block clears the path and deletes the file even when an
		// assertion throws, so later facts keep their own prefs.
		PlayerPrefs.file = file;
		try
		{
			Start(tutorial: true);
			Do("click Tutorial_End");
			// Grant adds 10000 Money to the starting 100. Making one creature then still leaves
			// 10100, which is the value asserted after Boot, because creatures made from Food cost
			// no Money.
			Grant();
			Do("click Make_Zombie", "quit");
			Scenes.Boot();
			Assert.Equal(10100, G.Money);
			Assert.Equal(1, G.NowHaveZombie[1]);
			Assert.Single(Tagged("ZOMBIE_MIX"));
			Assert.DoesNotContain("UI_TUTORIAL", Panels);
		}
		finally
		{
			PlayerPrefs.file = null;
			System.IO.File.Delete(file);
		}
	}

	/// <summary>
	/// The review prompt is tied to the highest cleared stage. At 4 the state stays 1, and at 5 it
	/// switches to 10 with the review panel open.
	/// </summary>
	[Fact]
	public void Start_ReviewPromptAfterStage5_UntilAnswered()
	{
		Start();
		Reload(d => d.Maxstageclear[0] = 4);
		Assert.Equal(1, G.GameState_ALL);
		Reload(d => d.Maxstageclear[0] = 5);
		Assert.Equal(10, G.GameState_ALL);
		Assert.Contains("UI_REVIEW", Panels);
		// Answering the prompt opens the review link and drops the state back to 1. The later
		// Reload checks that the answer is remembered, so the prompt does not come back.
		Do("click Review_Go");
		Assert.Equal(Main_Vip.instance.URL_REVIEW_END, Host.OpenedUrls.Last());
		Assert.Equal(1, G.GameState_ALL);
		Reload();
		Assert.Equal(1, G.GameState_ALL);
		NoErrors();
	}

	// --- eggs: the timer fills the store up to MaxEgg; hatching puts an egg on the field

	[Fact]
	public void Eggs_HatchFromStore_TimerRefillsUpToMax()
	{
		Start();
		// Six clicks against a store of 5 make the sixth click a no-op. The store and the saved
		// egg count both end at 0, with five eggs on the field.
		for (int i = 0; i < 6; i++) Do("click Hatch_Egg");
		Assert.Equal(0, DS.NowEgg);
		Assert.Equal(0, D.egg);
		Assert.Equal(5, G.EGG_NUMB);
		Assert.Equal(5, Tagged("ZOMBIE").Length);
		// The counter uses NGUI color markup. The count is wrapped in red when the store is empty
		// and in the blue tag once an egg is back.
		Assert.Equal("[FF0000]0[-]/5", G.Label_NormalZombie.text);
		Assert.False(Active("Hatch_Egg_Glow"));
		// Collect_All clears the field eggs. One extra frame is stepped before the field is
		// checked, because that check runs only after the frame.
		Do("click Collect_All", "frames 1");
		Assert.Equal(0, G.EGG_NUMB);
		Assert.Empty(Tagged("ZOMBIE"));
		Seconds(DS.TimeMakeEgg);
		Assert.Equal(1, DS.NowEgg);
		Assert.Equal("[6699FF]1[-]/5", G.Label_NormalZombie.text);
		// Ten egg periods would make ten eggs, but the store stops at 5. The leftover timer is
		// reset to 0 and the bar shows full, so time spent at the cap is not banked.
		Seconds(DS.TimeMakeEgg * 10);
		Assert.Equal(5, DS.NowEgg);
		Assert.Equal(0, DS.TimeMakeEgg_Stream);
		Assert.Equal(1f, G.Sprite_Bar_NormalZombie.fillAmount);
		// Setting the store to 10 directly lets ten eggs be hatched at once. Fast_Combine_1 is
		// expected to use up every field egg and yield exactly one tier-1 creature.
		DS.NowEgg = 10;
		for (int i = 0; i < 10; i++) Do("click Hatch_Egg");
		Do("click Fast_Combine_1", "frames 1");
		Assert.Equal(1, G.NowHaveZombie[1]);
		Assert.Equal(0, G.EGG_NUMB);
		NoErrors();
	}

	// --- taps: egg damage, the drop flying home, gems, the super virus box, menus block taps

	[Fact]
	public void Tap_BreaksEgg_FoodArrivesOnceAtTarget()
	{
		Start();
		Do("click Hatch_Egg");
		GameObject egg = Tagged("ZOMBIE")[0];
		Zombie_Script z = egg.GetComponent<Zombie_Script>();
		// A fresh egg has 3 HP, and each tap deals 1. The first tap leaves 2, shows the HP bar and
		// spawns a damage popup reading "1".
		Tap(egg);
		Assert.Equal(2, z.Hp);
		Assert.True(z.HPBAR_ACTIVE.activeSelf);
		Assert.Equal("1", Find<UI_TEXT_Ingame>("Damage_Text(Clone)").Label_TEXT.text);
		Tap(egg);
		// After the second tap the egg swaps to its cracked look. The third tap breaks it, and it
		// is gone once the next frame has run.
		Assert.True(z.OB_EGG[1].activeSelf);
		Tap(egg);
		Do("frames 1");
		Assert.Empty(Tagged("ZOMBIE"));
		Assert.Equal(0, G.EGG_NUMB);
		GameObject drop = GameObject.Find("Food_Fly(Clone)");
		// Food is not credited when the egg breaks but when the flying drop reaches its target. It
		// is still 0 right after the break, and 2 after 100 frames, when the drop object has been
		// destroyed.
		Assert.Equal(0, G.Food);
		Do("frames 100");
		Assert.True(drop == null);
		Assert.Equal(2, G.Food);
		Assert.Equal("2", G.Label_Food.text);
		// Forty more frames must leave Food at 2. This proves that the drop pays out only once.
		Do("frames 40");
		Assert.Equal(2, G.Food);
		NoErrors();
	}

	[Fact]
	public void Tap_GemDropAndSuperVirusBox_MenuBlocksTaps()
	{
		Start();
		// A gem drop of 3 flies home like the Food drop, so 100 frames are stepped before the
		// total reads 13 (10 + 3).
		Do("send Lobby MakeGem 3", "frames 100");
		Assert.Equal(13, G.Gem);
		Reload(d => d.gem = 500);
		// Buff_4 turns on the super virus box. A tap on the box while the shop menu is open must
		// give nothing, because open menus block field taps.
		Do("click Tab_Shop", "click Buff_4");
		Assert.True(Active("Virus_Box"));
		Do("tap 1.8 -1.8", "frames 100");
		Assert.Equal(0, G.Food);
		// After the menu is closed, the same tap point hits the box, which pays 10 Food once its
		// drop has landed.
		Do("click Close_Menu", "tap 1.8 -1.8", "frames 100");
		Assert.Equal(10, G.Food);
		NoErrors();
	}

	// --- make from Food

	[Fact]
	public void Make_FromFood_TakesFoodAndSlot_MessagesWhenShortOrFull()
	{
		Start();
		// A make from Food costs 10, so with 0 Food it only posts the "Not enough Z-Virus" message
		// and adds no creature.
		Do("click Make_Zombie");
		Assert.Contains("\"Not enough Z-Virus\"", Messages);
		Assert.Equal(0, G.NowHaveZombie.Sum());
		Reload(d => d.food = 25);
		// With 25 Food, one make plus Combine_1 (which also makes a tier-1 here) spends 20. That
		// leaves 5 and two tier-1 creatures. Owning creatures sets the unlock_hunting pref and
		// shows the hunting tab.
		Do("click Make_Zombie", "click Tab_Zombie", "click Zombie_Combine_Tab", "click Combine_1");
		Assert.Equal(5, G.Food);
		Assert.Equal(2, G.NowHaveZombie[1]);
		Assert.Equal(2, G.HumanNum);
		Assert.Equal(1, PlayerPrefs.GetInt("unlock_hunting"));
		Assert.True(Active("Tab_Hunting"));
		// Ten tier-1 creatures fill the 10 slots. The paid make is then refused with a message and
		// no Food is taken.
		Reload(d => { d.food = 100; d.Zombie[1] = 10; });
		Do("click Make_Zombie");
		Assert.Contains("\"No room for more zombies\"", Messages);
		// The no-cost make skips the Food charge, but it also must respect the slot limit. Food
		// stays 100 and the count stays 10.
		Do("send Lobby MakeZombie_NoCost");
		Assert.Equal(100, G.Food);
		Assert.Equal(10, G.NowHaveZombie[1]);
		NoErrors();
	}

	[Fact]
	public void Make_NoCostAndZVirus_NeedSlotAndFood()
	{
		Start();
		Do("send Lobby MakeZombie_NoCost");
		Assert.Equal(1, G.NowHaveZombie[1]);
		// Making a tier-2 from Z-Virus costs 35 Food: 40 drops to 5. The second click fails on
		// Food alone.
		Reload(d => { d.food = 40; d.zombie_unlock[2] = true; });
		Do("click Tab_Zombie", "click Zombie_ZVirus_Tab", "click ZVirus_Make_2");
		Assert.Equal(5, G.Food);
		Assert.Equal(1, G.NowHaveZombie[2]);
		Do("click ZVirus_Make_2");
		Assert.Equal(1, G.NowHaveZombie[2]);
		// Tier 3 is not unlocked, so its make button is hidden and its card shows "???" instead of
		// a name.
		Assert.False(Active("ZVirus_Make_3"));
		Assert.Equal("???", Find<Flame_Zombie_Build_Zvirus>("Card_ZVirus_3").s_name.text);
		// The tier-2 creature made earlier survives the reload. Together with nine tier-1
		// creatures that makes 10 of 10, so the Z-Virus make is refused on room and Food stays 40.
		Reload(d => { d.food = 40; d.Zombie[1] = 9; });
		Do("click Tab_Zombie", "click Zombie_ZVirus_Tab", "click ZVirus_Make_2");
		Assert.Equal(new[] { 40, 1 }, new[] { G.Food, G.NowHaveZombie[2] });
		Assert.Contains("\"No room for more zombies\"", Messages);
		NoErrors();
	}

	[Fact]
	public void Make_DefaultRoll_UsesLabChances()
	{
		Start();
		// lab_lv[6] at 100 gives a tier-2 make chance of 10000, against 100 for level 1. lab_lv[0]
		// raises the slot cap so that five makes fit. All five rolls are expected to come out tier
		// 2, and five makes at 10 Food each spend 50 of the 100.
		Reload(d => { d.food = 100; d.lab_lv[0] = 20; d.lab_lv[6] = 100; });
		Assert.Equal(10000, G.PERSENT_MAKE_ZOMBIE_2);
		for (int i = 0; i < 5; i++) Do("click Make_Zombie");
		Assert.Equal(5, G.NowHaveZombie[2]);
		Assert.Equal(50, G.Food);
		NoErrors();
	}

	// --- combine tier n-1 into n; the merge lock blocks it

	[Fact]
	public void Combine_TwoOfTierBelow_UnlocksTier_LockBlocks()
	{
		Start();
		Reload(d => d.Zombie[1] = 3);
		// Combine_2 takes two tier-1 creatures for one tier-2. From 3 that leaves 1 and 1. Making
		// a tier for the first time unlocks it, records it as discovered and shows the reveal
		// popup without leaving the lobby state.
		Do("click Tab_Zombie", "click Zombie_Combine_Tab", "click Combine_2");
		Assert.Equal(1, G.NowHaveZombie[1]);
		Assert.Equal(1, G.NowHaveZombie[2]);
		Assert.Equal(2, Tagged("ZOMBIE_MIX").Length);
		Assert.True(D.zombie_unlock[2]);
		Assert.Equal(2, D.Infor_ZombieDiscovery);
		Assert.Equal("Runner", Find<UI_ZombieDevelop>("UI_EF_DEVEND(Clone)").Label_Name.text);
		Assert.Equal(1, G.GameState_ALL);
		// A second Combine_2 with only one tier-1 left must change nothing.
		Do("click Combine_2");
		Assert.Equal(1, G.NowHaveZombie[1]);
		Reload(d => d.Zombie[1] = 4);
		// MixLock_1 locks merging of tier 1, flips its sprite to lock_on and makes Combine_2 post
		// "Merge is locked" with the four creatures untouched.
		Do("click Tab_Zombie", "click Zombie_Combine_Tab", "click MixLock_1");
		Assert.True(D.zombie_mix_lock[1]);
		Assert.Equal("lock_on", Find<UISprite>("MixLock_1").spriteName);
		Do("click Combine_2");
		Assert.Contains("\"Merge is locked\"", Messages);
		Assert.Equal(4, G.NowHaveZombie[1]);
		NoErrors();
	}

	[Fact]
	public void Combine_StepUpAndDoubleResearch_OnlyIntoUnlockedTiers()
	{
		Start();
		// Research 4 and 5 at level 100 make the double and step-up outcomes certain. From 4
		// tier-1 creatures, one Combine_2 consumes 2 and yields two tier-2 creatures. The step-up
		// to tier 3 does not happen while tier 3 is locked.
		Reload(d => { d.Zombie[1] = 4; d.reserch_unlock[4] = true; d.reserch_lv[4] = 100; d.reserch_unlock[5] = true; d.reserch_lv[5] = 100; });
		Do("click Tab_Zombie", "click Zombie_Combine_Tab", "click Combine_2");
		Assert.Equal(2, G.NowHaveZombie[1]);
		Assert.Equal(2, G.NowHaveZombie[2]);
		Assert.Equal(0, G.NowHaveZombie[3]);
		Reload(d => d.zombie_unlock[3] = true);
		// With tier 3 unlocked, two tier-1 creatures yield one tier-3 (step-up) plus an extra
		// tier-2 (double). That takes the 2 carried-over tier-2 creatures to 3.
		Do("click Tab_Zombie", "click Zombie_Combine_Tab", "click Combine_2");
		Assert.Equal(1, G.NowHaveZombie[3]);
		Assert.Equal(3, G.NowHaveZombie[2]);
		// With the touch_b2 pref set to 1, the same combine yields only the tier-3. Tier 2 stays
		// at 3 while tier 3 goes from 1 to 2.
		PlayerPrefs.SetInt("touch_b2", 1);
		Reload(d => d.Zombie[1] = 2);
		Do("click Tab_Zombie", "click Zombie_Combine_Tab", "click Combine_2");
		Assert.Equal(2, G.NowHaveZombie[3]);
		Assert.Equal(3, G.NowHaveZombie[2]);
		NoErrors();
	}

	// --- merge by double tap: pairs go up a tier, an odd one stays; locks and the top tier stop it

	[Fact]
	public void Merge_DoubleTap_PairsGoUp_OddOneStays()
	{
		Start();
		Reload(d => d.Zombie[3] = 5);
		GameObject z = Tagged("ZOMBIE_MIX")[0];
		// A single tap followed by 40 frames must not merge. Only a second tap on the same
		// creature starts a merge.
		Tap(z);
		Do("frames 40");
		Assert.Equal(5, G.NowHaveZombie[3]);
		Tap(z);
		// The double tap sets Mixing, which clears when the merge finishes. Five tier-3 creatures
		// form two pairs, giving two tier-4 creatures and one tier-3 left over: 3 objects in all.
		// Tier 4 is newly unlocked.
		Tap(z);
		Assert.True(G.Mixing);
		Do("frames 40");
		Assert.False(G.Mixing);
		Assert.Equal(1, G.NowHaveZombie[3]);
		Assert.Equal(2, G.NowHaveZombie[4]);
		Assert.Equal(3, Tagged("ZOMBIE_MIX").Length);
		Assert.True(D.zombie_unlock[4]);
		NoErrors();
	}

	[Fact]
	public void Merge_LockedTierOrTopTierOrTouchMix_DoesNothing()
	{
		Start();
		// Tier 2 is merge-locked and tier 30 is the top tier. Double taps on every creature must
		// leave both counts at 2.
		Reload(d => { d.Zombie[2] = 2; d.zombie_mix_lock[2] = true; d.Zombie[30] = 2; });
		foreach (GameObject z in Tagged("ZOMBIE_MIX")) { Tap(z); Tap(z); }
		Do("frames 40");
		Assert.Equal(2, G.NowHaveZombie[2]);
		Assert.Equal(2, G.NowHaveZombie[30]);
		// With the touch_mix pref set to 1, a double tap on a tier that is no longer locked still
		// does nothing, and Mixing is never set.
		PlayerPrefs.SetInt("touch_mix", 1);
		Reload(d => d.zombie_mix_lock[2] = false);
		GameObject one = Tagged("ZOMBIE_MIX")[0];
		Tap(one);
		Tap(one);
		Do("frames 40");
		Assert.False(G.Mixing);
		Assert.Equal(2, G.NowHaveZombie[2]);
		NoErrors();
	}

	// --- merge unlocking a tier reports the leaderboard and the achievements to Play Games

	[Fact]
	public void Merge_UnlockingTier5_ReportsAchievementAndScore()
	{
		Start();
		// Play Games is signed in first, because the achievement and the score are recorded only
		// for a signed-in session in this fact.
		Prime31.PlayGameServices.authenticate();
		Reload(d => { d.Zombie[4] = 2; for (int i = 2; i <= 4; i++) d.zombie_unlock[i] = true; });
		GameObject z = Tagged("ZOMBIE_MIX")[0];
		Tap(z);
		Tap(z);
		Do("frames 40");
		// Merging the two tier-4 creatures reaches tier 5 for the first time. That reports exactly
		// one achievement and a score of 5 on the Zombie_Book_Per board, and the quest buttons
		// then open those lists.
		Assert.Equal(1, G.NowHaveZombie[5]);
		Assert.Equal(new[] { "achievement_DEV5Z" }, Prime31.PlayGameServices.achievements);
		Assert.Equal(5, Prime31.PlayGameServices.scores["Zombie_Book_Per"]);
		Do("click Tab_Quest", "click Quest_Achieve_Tab", "click Quest_Achievements");
		Assert.Contains("PlayGameServices: achievements [achievement_DEV5Z]", Host.Log);
		Do("click Quest_Leaderboards");
		Assert.Contains("PlayGameServices: leaderboards [Zombie_Book_Per 5]", Host.Log);
		NoErrors();
	}

	// --- zombie research (unlock with Money) and upgrade; too little Money changes nothing

	[Fact]
	public void ZombieResearch_UnlockAndUpgrade_CostMoney()
	{
		Start();
		// Researching tier 2 with only 100 Money fails. Upgrading tier 1 costs 50 and raises its
		// level from 1 to 2.
		Do("click Tab_ZombieResearch", "click Research_Zombie_2");
		Assert.False(D.zombie_unlock[2]);
		Do("click Upgrade_Zombie_1");
		Assert.Equal(50, G.Money);
		Assert.Equal(2, D.zombie_lv[1]);
		// At 200 Money the tier-2 research succeeds and leaves 40, so it costs 160. It also turns
		// on the fast-combine button of that tier.
		Reload(d => d.money = 200);
		Do("click Tab_ZombieResearch", "click Research_Zombie_2");
		Assert.True(D.zombie_unlock[2]);
		Assert.Equal(40, G.Money);
		Assert.True(Active("Fast_Combine_3"));
		Do("click Tab_Zombie", "click Zombie_Combine_Tab");
		Assert.Equal("LV.2", Find<Flame_Zombie_Build>("Card_Zombie_1").s_Lv.text);
		Assert.Equal("Runner", Find<Flame_Zombie_Build>("Card_Zombie_2").s_name.text);
		NoErrors();
	}

	// --- labs: Money labs (capacity, eggs, damage...), Alien labs (make chances), Food upgrades

	[Fact]
	public void Labs_UpgradeWithMoneyAlienFood_ChangeTheirEffects()
	{
		Start();
		// Lab 0 costs 100 Money for +2 slots (10 to 12). Lab 3 gives a gun damage of 2. Alien lab
		// 6 costs 10 Alien and sets the tier-2 make chance to 100.
		Reload(d => { d.money = 1000; d.alien = 100; d.food = 60; });
		Do("click Tab_Lab", "click Lab_Up_0");
		Assert.Equal(900, G.Money);
		Assert.Equal(12, G.HumanNum_Max);
		Assert.Equal("Lv.1", Find<Flame_Lab_Lab>("Card_Lab_0").s_Lv.text);
		Do("click Lab_Up_3");
		Assert.Equal(2, G.Damage_Gun);
		Do("click Lab_Alien_Tab", "click Lab_Up_6");
		Assert.Equal(90, G.Alien);
		Assert.Equal(100, G.PERSENT_MAKE_ZOMBIE_2);
		// Lab 7 stays locked behind a level-5 requirement, which is shown on its lock label.
		Assert.True(Active("Card_Lab_7_UI_LOCK"));
		Assert.Equal("Lv.5", Find<Flame_Lab_ZombieDev>("Card_Lab_7").Label_LockLv.text);
		// Food lab 2 costs 50 Food (60 to 10) and cuts egg time from 30 to 29 seconds. The second
		// click cannot be paid with 10 Food, so the level stays 1.
		Do("click Lab_Food_Tab", "click Lab_Food_Up_2");
		Assert.Equal(10, G.Food);
		Assert.Equal(29, DS.TimeMakeEgg);
		Do("click Lab_Food_Up_2");
		Assert.Equal(1, D.lab_lv[2]);
		NoErrors();
	}

	// --- research with Gem: the side stone of the research shows, chances follow the level

	[Fact]
	public void Research_WithGem_ShowsSideStoneAndSetsChance()
	{
		Start();
		// Research costs Gem, and 10 is too little. At 200 Gem, two clicks spend 150 and reach
		// level 2.
		Do("click Tab_Research", "click Research_4");
		Assert.False(D.reserch_unlock[4]);
		Reload(d => d.gem = 200);
		Assert.False(Active("Stone_1"));
		Do("click Tab_Research", "click Research_4", "click Research_4");
		Assert.Equal(50, G.Gem);
		Assert.Equal(2, D.reserch_lv[4]);
		// Reaching a level turns on research 4's side stone. It also sets the one-step-up chance
		// to 2 and plays a completion effect.
		Assert.True(Active("Stone_1"));
		Assert.Equal(2, Buff_SideBtn_Manager.instance.Persent_OneStepup);
		Assert.True(Active("FX_Complete_1(Clone)"));
		NoErrors();
	}

	// --- buildings with Money, Bone, Gem

	[Fact]
	public void Buildings_UpgradeWithTheirCurrency()
	{
		Start();
		// Building 0 costs 200 Money (300 to 100), and its card moves from +2% to +4%. Building 1
		// then cannot be paid from the 100 left.
		Reload(d => { d.money = 300; d.bone = 30; d.gem = 40; });
		Do("click Tab_Building", "click Building_Up_0");
		Assert.Equal(100, G.Money);
		Assert.Equal("+2% -> [99ff00]+4%[-]", Find<Flame_Building_1>("Card_Building_0").s_infor.text);
		Do("click Building_Up_1");
		Assert.Equal(0, D.building_lv[1]);
		// The Bone and Gem buildings spend 20 Bone and 30 Gem, leaving 10 of each.
		Do("click Building_Bone_Tab", "click Building_Up_4", "click Building_Gem_Tab", "click Building_Up_5");
		Assert.Equal(10, G.Bone);
		Assert.Equal(10, G.Gem);
		Assert.Equal(1, D.building_lv[4]);
		Assert.Equal(1, D.building_lv[5]);
		NoErrors();
	}

	// --- weapons: buy with Cd or Alien, upgrade, the free pair 1 and 5

	[Fact]
	public void Weapons_BuyUpgradeAndFreePair()
	{
		Start();
		// The weapon room stays hidden until weapon 1 is owned.
		Assert.False(Active("Room_Weapon_1"));
		Reload(d => { d.cd = 650; d.alien = 1000; });
		// Weapon 1 costs 500 Cd (650 to 150) and shows its room and upgrade button. Two upgrades
		// of weapon 0 spend the remaining 150 and take it from level 1 to level 3.
		Do("click Tab_Weapon", "click Weapon_Buy_1");
		Assert.Equal(150, G.Cd);
		Assert.True(D.weapon_unlock[1]);
		Assert.True(Active("Room_Weapon_1"));
		Assert.True(Active("Weapon_Up_1"));
		Do("click Weapon_Up_0", "click Weapon_Up_0");
		Assert.Equal(3, D.weapon_Lv[0]);
		Assert.Equal(0, G.Cd);
		// Alien weapons are bought from their own tab. Weapon 4 costs 200 Alien.
		Do("click Weapon_Alien_Tab", "click Weapon_Buy_4");
		Assert.True(D.weapon_unlock[4]);
		Assert.Equal(800, G.Alien);
		Reload(d => d.weapon_unlock[1] = false);
		// The free offer grants weapons 1 and 5 together and shows weapon 5's room.
		Do("click Tab_Shop", "click Shop_Gem_Tab", "click Free_Weapons");
		Assert.True(D.weapon_unlock[1]);
		Assert.True(D.weapon_unlock[5]);
		Assert.True(Active("Room_Weapon_5"));
		NoErrors();
	}

	// --- plus upgrade with purple virus and the info panel of the chosen creature

	[Fact]
	public void Plus_InfoPanelOfChosenCreature_UpgradeWithPurpleVirus()
	{
		Start();
		Reload(d => d.virus_pupple = 15);
		// The info panel opens for the tier whose button was clicked, so it names tier 2.
		Do("click Tab_ZombieResearch", "click Info_Zombie_2");
		Assert.Contains("Inven_ZombieInfo ZombieInfo_Main", Panels);
		Assert.Equal("Runner", Find<ZombieInfor_Script>("ZombieInfo").Label_Name.text);
		// A plus upgrade costs 10 purple virus (15 to 5). The second click fails for lack of
		// virus, leaving plus at 1.
		Do("click ZombieInfo_Plus_Tab", "click Plus_Upgrade");
		Assert.Equal(1, D.zombie_plus[2]);
		Assert.Equal(5, G.Virus_Pupple);
		Assert.Equal("+1", ZombieInfor_Script.instance.Label_Plus.text);
		Do("click Plus_Upgrade");
		Assert.Equal(1, D.zombie_plus[2]);
		NoErrors();
	}

	// --- buffs 1 to 4: 1 and 2 by a video (or bought for good), 3 and 4 for Gem; they run out

	[Fact]
	public void Buffs_VideoAndGem_TimersRunOut()
	{
		Start();
		// Buff 1 starts without a charge, here by a video. Its button swaps for the running view,
		// and after one frame the 10-minute timer reads 09:59.
		Do("click Tab_Shop", "click Buff_1");
		Assert.True(DS.BuffBool[0]);
		Assert.True(Active("Buff_1_Running"));
		Assert.False(Active("Buff_1"));
		Do("frames 1");
		Assert.Equal("09:59", G.Label_Buff_Btn[0].text);
		// Buff 3 costs Gem and fails at 10. At 300 Gem, buffs 3 and 4 together use it all.
		Do("click Buff_3");
		Assert.False(DS.BuffBool[2]);
		Assert.Equal(10, G.Gem);
		Reload(d => d.gem = 300);
		Do("click Tab_Shop", "click Buff_3", "click Buff_4");
		Assert.Equal(0, G.Gem);
		Assert.True(Active("Virus_Box"));
		// Buff 4 lasts 300 seconds. After 301 it is off, the virus box is hidden and the label
		// reads OFF, while buff 3 still runs.
		Seconds(301);
		Assert.False(DS.BuffBool[3]);
		Assert.False(Active("Virus_Box"));
		Assert.Equal("OFF", G.Label_Buff_Btn[3].text);
		Assert.True(DS.BuffBool[2]);
		// Another 300 seconds (601 in all) end buff 1 and buff 3, and the red marker of buff 2
		// shows.
		Seconds(300);
		Assert.False(DS.BuffBool[0]);
		Assert.False(DS.BuffBool[2]);
		Assert.True(G.BUFF_RED[1].activeSelf);
		NoErrors();
	}

	[Fact]
	public void Buffs_BoughtForGood_NeedNoVideo()
	{
		Start();
		// INAPP[4] set to 1 means the buff is bought for good. Buff 2 then starts with no UnityAds
		// call and a timer of 60000.
		Reload(d => d.INAPP[4] = 1);
		Do("click Tab_Shop", "click Buff_2");
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("UnityAds"));
		Assert.Equal(60000, DS.TimeBuff[1], 0);
		NoErrors();
	}

	// --- ad rewards and their cooldowns

	[Fact]
	public void AdRewards_GiveAndCoolDown()
	{
		Start();
		Reload(d => d.RaidTicket = 1);
		// The Gem video pays 5 (10 to 15) and posts "5" while the lobby state stays 1.
		Do("click Tab_Shop", "click Shop_Video_Tab", "click Ad_Gem");
		Assert.Equal(15, G.Gem);
		Assert.Contains("\"5\"", Messages);
		Assert.Equal(1, G.GameState_ALL);
		// The Z-Virus video pays 200 Food and the Alien video pays 20. The key video adds 2
		// tickets (1 to 3) and reports the keys full.
		Do("click Tab_Shop", "click Ad_ZVirus", "click Ad_Key", "click Ad_Alien");
		Assert.Equal(200, G.Food);
		Assert.Equal(3, G.RAIDTICKET);
		Assert.Equal(20, G.Alien);
		Assert.Contains("\"+200 Z-Virus\"", Messages);
		Assert.Contains("\"FULL : Key\"", Messages);
		Assert.Contains("\"+20 Alien\"", Messages);
		// The Gem video then waits 300 seconds, starting at 04:59. Messages clear within 3
		// seconds, and both videos are offered again after the wait.
		Assert.False(Active("Ad_Gem"));
		Assert.True(Active("Ad_Gem_Wait"));
		Assert.Equal("04:59", Game_Option.instance.Label_UA_GEM_TIME.text);
		Seconds(3);
		Assert.Equal("", Messages);
		Seconds(300);
		Assert.True(Active("Ad_Gem"));
		Assert.True(Active("Ad_Alien"));
		NoErrors();
	}

	// --- menus: bottom tabs open and toggle, sub-tabs, side and bottom bars kept, practice toggles

	[Fact]
	public void Menus_TabsToggle_BarsKept_PracticeToggles()
	{
		Start();
		// Opening a bottom tab sets the state to 0, opens the menu panels and dims its tab sprite.
		// The sub-tab choice is remembered: reopening via Menu returns to Lab_Alien.
		Do("click Tab_Lab");
		Assert.Equal(0, G.GameState_ALL);
		Assert.Equal("UI_ALWAYS UI_OPEN Inven_Lab Lab_Money", Panels);
		Assert.Equal("list_off_b", G.Sprite_Btn_Bot[1].spriteName);
		Do("click Lab_Alien_Tab");
		Assert.Equal(Color.green, G.SPR_T_S_2[1].color);
		// Clicking the tab that is already open closes the menu.
		Do("click Tab_Lab");
		Assert.Equal("UI_ALWAYS UI_CLOSE", Panels);
		Do("click Menu");
		Assert.Contains("Inven_Lab Lab_Alien", Panels);
		// Switching tabs here also triggers an interstitial ad.
		Do("click Tab_Zombie");
		Assert.Contains("FullAD: interstitial ad", Host.Log);
		// The collapsed left and fast-build bars stay collapsed after Reload, so their state is
		// saved.
		Do("click Close_Menu", "click Left_Hide", "click FastBuild_Hide");
		Assert.True(Active("Left_Closed"));
		Assert.True(Active("FastBuild_Closed"));
		Reload();
		Assert.True(Active("Left_Closed"));
		Assert.False(Active("FastBuild_Open"));
		Do("click Left_Show");
		Assert.True(Active("Left_Open"));
		// The hunting tab does nothing while locked. Once the pref is set, practice mode toggles
		// on and off.
		Do("click Tab_Hunting");
		Assert.False(Active("Tab_Hunting"));
		PlayerPrefs.SetInt("unlock_hunting", 1);
		Reload();
		Do("click Tab_Hunting", "click Hunting_Boss_Tab", "click Practice_Boss");
		Assert.True(G.Bool_PMODE_MUTANT);
		Assert.Equal("Btn_On", G.Sprite_PMODE_MUTANT.spriteName);
		Do("click Practice_Boss");
		Assert.Equal("Btn_Off", G.Sprite_PMODE_MUTANT.spriteName);
		NoErrors();
	}

	// --- stages: a creature is needed, locked stages send nothing, boss and alien need a ticket
	// unless practising (or in test mode)

	[Fact]
	public void Stages_StartWithCreature_LockedStageDoesNothing()
	{
		Start();
		PlayerPrefs.SetInt("unlock_hunting", 1);
		// Clearing stage 1 makes stage 2 playable and keeps stage 3 locked. With no creature,
		// Stage_1 stays in the lobby.
		Reload(d => d.Maxstageclear[0] = 1);
		Do("click Tab_Hunting", "click Stage_1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.True(Active("Stage_2_BTN_ACTVIE"));
		Assert.True(Active("Stage_3_BTN_LOCKED"));
		// With a creature, locked stage 3 still stays in the lobby. Stage 2 loads the game with
		// mode 0 and stage 2 in the prefs.
		Reload(d => d.Zombie[1] = 1);
		Do("click Tab_Hunting", "click Stage_3");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Do("click Stage_2");
		Assert.Equal("4_Loading_togame", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
		Assert.Equal(2, PlayerPrefs.GetInt("GameStage"));
		NoErrors();
	}

	[Fact]
	public void Stages_BossNeedsTicket_PracticeAndTestModeDoNot()
	{
		Start();
		PlayerPrefs.SetInt("unlock_hunting", 1);
		// With no tickets, Boss_2 is locked and Boss_1 stays in the lobby with the key label red.
		Reload(d => { d.Zombie[1] = 1; d.RaidTicket = 0; DS.Time_raid_T = 600; });
		Do("click Tab_Hunting", "click Hunting_Boss_Tab", "click Boss_2");
		Assert.True(Active("Boss_2_BTN_LOCKED"));
		Do("click Boss_1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(Color.red, G.Label_Key_1.color);
		// Practice lets Boss_1 start without a ticket. It sets test_mode to 1 and spends nothing.
		Do("click Practice_Boss", "click Boss_1");
		Assert.Equal("4_Loading_togame", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("test_mode"));
		Assert.Equal(0, D.RaidTicket);
		// The alien raid spends one of two tickets, uses mode 2 and sets test_mode back to 0.
		Reload(d => d.RaidTicket = 2);
		Do("click Tab_Hunting", "click Hunting_Alien_Tab", "click Alien_1");
		Assert.Equal("4_Loading_togame", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
		Assert.Equal(0, PlayerPrefs.GetInt("test_mode"));
		Assert.Equal(1, D.RaidTicket);
		Reload(d => d.RaidTicket = 0);
		// With TestMode set, the boss raid starts in mode 1 even with no tickets.
		G.TestMode = true;
		Do("click Tab_Hunting", "click Hunting_Boss_Tab", "click Boss_1");
		Assert.Equal("4_Loading_togame", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		NoErrors();
	}

	// --- over time: raid tickets come back one per RAID_TIME; research side-stone timers fill

	[Fact]
	public void Time_RaidTicketsRefill_ResearchTimersFill()
	{
		Start();
		// With the refill timer at 600, the key label reads 0 of 3 with 09:59 left. After 601
		// seconds one ticket has come back and the label turns green.
		Reload(d => { d.RaidTicket = 0; d.gem = 100; DS.Time_raid_T = 600; });
		Assert.Equal("0/3 (09:59)", G.Label_Key_1.text);
		Seconds(601);
		Assert.Equal(1, G.RAIDTICKET);
		Assert.Equal(1, D.RaidTicket);
		Assert.Equal(Color.green, G.Label_Key_1.color);
		// Research 6 starts its side-stone timer. The stone becomes full only after Time_GetZom
		// seconds have passed.
		Do("click Tab_Research", "click Research_6");
		Assert.True(DS.LB_Bool[0]);
		Assert.False(DS.LB_On[0]);
		Seconds(DataBaseScript.instance.Time_GetZom() + 1);
		Assert.True(DS.LB_On[0]);
		Seconds(10);
		Assert.Equal(2, G.RAIDTICKET);
		// Lab 4 raised to level 5 lifts the ticket cap. With 3 tickets, the next refill gives a
		// fourth.
		Reload(d => { d.RaidTicket = 3; d.lab_lv[4] = 4; d.money = 10000; });
		Do("click Tab_Lab", "click Lab_Up_4");
		Seconds(601);
		Assert.Equal(4, G.RAIDTICKET);
		NoErrors();
	}

	// --- side stones of research 6 to 8: shown while full; a click collects the stone and its timer starts again

	[Fact]
	public void SideStones_FullStoneCollected_StaysFullWithNoRoom()
	{
		Start();
		Grant();
		// Grant pays for research 6 to 8. Ten tier-1 creatures then fill every slot before the
		// stones are full.
		Do("click Tab_Research", "click Research_6", "click Research_7", "click Research_8", "click Close_Menu");
		Reload(d => d.Zombie[1] = 10);
		Assert.False(Active("Stone_3"));
		// Once full, stone 3 shows, but a click with no room posts a message and keeps the stone
		// and the count as they were.
		Seconds(DataBaseScript.instance.Time_GetGem() + 1);
		Do("click Stone_3");
		Assert.Contains("\"No room for more zombies\"", Messages);
		Assert.True(Active("Stone_3"));
		Assert.Equal(10, G.NowHaveZombie[1]);
		// With room, stone 3 gives one tier-1 creature. The saved time for that stone goes back to
		// 0, so its timer starts again.
		Reload(d => d.Zombie[1] = 0);
		Do("click Stone_3");
		Assert.Equal(1, G.NowHaveZombie[1]);
		Assert.Equal(0f, DataTests.Saved().LastTime_Etc[0]);
		// Stones 4 and 5 pay out Gem and Food by drops, so 100 frames are stepped before the
		// totals are read. All three stones are then hidden, and the timer of stone 5 has run
		// about 5 seconds.
		Do("click Stone_4", "click Stone_5", "frames 100");
		Assert.Equal(9870, G.Gem);
		Assert.Equal(10010, G.Food);
		Assert.False(Active("Stone_3") || Active("Stone_4") || Active("Stone_5"));
		Assert.InRange(DS.Time_LB[2], 4f, 6f);
		NoErrors();
	}

	// --- back key, exit and its quit, the tutorial's back key

	[Fact]
	public void BackKey_TogglesExit_ExitQuits_TutorialEnds()
	{
		Start(tutorial: true);
		// The first escape during the tutorial ends it and returns to state 1. The next escape
		// opens the exit panel, and another one closes it.
		Do("key escape");
		Assert.Equal(0, Lobby_Tutorial.instance.State_ALL_UI);
		Assert.Equal(1, G.GameState_ALL);
		Do("key escape");
		Assert.Equal("UI_EXIT", Panels);
		Do("key escape");
		Assert.Equal(1, G.GameState_ALL);
		// An escape in a menu closes the menu rather than asking to exit. Exit_No returns to state
		// 1.
		Do("click Tab_Book", "key escape");
		Assert.Equal(1, G.GameState_ALL);
		Do("key escape", "click Exit_No");
		Assert.Equal(1, G.GameState_ALL);
		// State_ALL_UI at 2 makes escape change nothing.
		Lobby_Tutorial.instance.State_ALL_UI = 2;
		Do("key escape");
		Assert.Equal(1, G.GameState_ALL);
		Lobby_Tutorial.instance.State_ALL_UI = 0;
		// Exit_Yes ends the Igaworks session at once but quits only after 3 frames.
		Do("key escape", "click Exit_Yes");
		Assert.Contains("Igaworks: session ended", Host.Log);
		Assert.False(Host.QuitCalled);
		Do("frames 3");
		Assert.True(Host.QuitCalled);
		NoErrors();
	}

	// --- options: toggles, language, banner, VIP, links, reset, test grant, save/load panels

	[Fact]
	public void Options_TogglesSoundsAndBgm()
	{
		Start();
		BGM_MANAGER bgm = BGM_MANAGER.instance;
		// Background music plays unmuted at start, and opening options plays a sound.
		Assert.True(bgm.thisaudio.isPlaying);
		Assert.False(bgm.thisaudio.mute);
		Do("click Tab_Option");
		Assert.Contains("EffectManager.AudioSound_0", Host.Sounds);
		// Opt_Bgm mutes and unmutes the music and flips its sprite. Opt_Sound saves effectoff=1,
		// after which tab clicks play no sound.
		Do("click Opt_Bgm");
		Assert.True(bgm.thisaudio.mute);
		Assert.Equal("Btn_Off", Game_Option.instance.Sprite_ONOFF[2].spriteName);
		Do("click Opt_Bgm");
		Assert.False(bgm.thisaudio.mute);
		Do("click Opt_Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("effectoff"));
		int heard = Host.Sounds.Count;
		Do("click Option_Language_Tab", "click Tab_Option");
		Assert.Equal(heard, Host.Sounds.Count);
		// The damage-text, hit-text and fast-merge switches save their prefs and light their
		// buttons.
		Do("click Tab_Option", "click Option_Main_Tab", "click Opt_DamageText", "click Opt_HitText", "click Opt_MixFast");
		Assert.Equal(1, PlayerPrefs.GetInt("texton1"));
		Assert.Equal(1, PlayerPrefs.GetInt("texton2"));
		Assert.Equal("Btn_On", Game_Option.instance.Sprite_ONOFF[4].spriteName);
		NoErrors();
	}

	[Fact]
	public void Options_MixFast_ShortensMerge()
	{
		Start();
		// With Mixfast set to 1, a merge is done after 12 frames instead of about 40.
		PlayerPrefs.SetInt("Mixfast", 1);
		Reload(d => d.Zombie[1] = 2);
		GameObject z = Tagged("ZOMBIE_MIX")[0];
		Tap(z);
		Tap(z);
		Do("frames 12");
		Assert.Equal(1, G.NowHaveZombie[2]);
		NoErrors();
	}

	[Fact]
	public void Options_LanguageReloadsLobbyInThatLanguage()
	{
		Start();
		Assert.Equal("Zombie", Find<UILabel>("Tab_Zombie_Text").text);
		// Choosing Korean saves Language=1, marks it selected and reloads the labels in Korean
		// with the Korean font.
		Do("click Tab_Option", "click Option_Language_Tab", "click Lang_KR");
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.True(Game_Option.instance.Language_Selected[1].activeSelf);
		Assert.False(Game_Option.instance.Language_Selected[0].activeSelf);
		Assert.Equal("좀비", Find<UILabel>("Tab_Zombie_Text").text);
		Assert.Same(FontManager.Instance.Font_UI[1], Find<UILabel>("Tab_Zombie_Text").trueTypeFont);
		Do("click Make_Zombie");
		Assert.Contains("\"Z-바이러스가 부족합니다\"", Messages);
		// After Japanese is chosen, table entry 214 reads in English.
		Do("click Tab_Option", "click Option_Language_Tab", "click Lang_JP");
		Assert.Equal("No room for more zombies", DataTableManager.Instance.GetLanguageData(214));
		NoErrors();
	}

	[Fact]
	public void Options_BannerVipLinksTestGrantAndReset()
	{
		Start();
		// Opt_Banner switches the banner to type 2 and shows that ad.
		Do("click Tab_Option", "click Opt_Banner");
		Assert.Equal("TYPE 2", Game_Option.instance.Label_Banner.text);
		Assert.Contains("FullAD: banner TYPE 2", Host.Log);
		// The four link buttons open their four links in click order.
		Do("click Opt_Facebook", "click Opt_MoreGames", "click Opt_Review", "click Opt_Community");
		Assert.Equal(new[] { Game_Option.instance.URL_FACEBOOK, Game_Option.instance.URL_MOREGAMES, Main_Vip.instance.URL_REVIEW_END, Game_Option.instance.URL_NAVER }, Host.OpenedUrls);
		// The VIP reward pays 500 Gem once (10 to 510), saves that it was taken and swaps the
		// button for the done view.
		Do("click Tab_Shop", "click Shop_Gem_Tab", "click Vip_Get");
		Assert.Equal(510, G.Gem);
		Assert.True(D.GET_VIP_ITEM);
		Assert.True(Active("Vip_Done"));
		Assert.False(Active("Vip_Get"));
		Assert.Contains("\"+500\"", Messages);
		// Grant adds 10000 Gem and Money, 5 tickets and weapon 6.
		Grant();
		Assert.Equal(10510, G.Gem);
		Assert.Equal(10100, G.Money);
		Assert.Equal(5, G.RAIDTICKET);
		Assert.True(D.weapon_unlock[6]);
		// Reset quits, puts saved Gem back to 10 and clears the GameData pref.
		Do("click Tab_Option", "click Opt_Reset");
		Assert.True(Host.QuitCalled);
		Assert.Equal(10, D.gem);
		Assert.Equal("", PlayerPrefs.GetString("GameData"));
		NoErrors();
	}

	// --- cloud save and load through Play Games; the wait panel; failures

	[Fact]
	public void Cloud_SaveThenLoad_PutsSavedValuesBack()
	{
		Start();
		// The save prompt opens without the menu. The first Save_Yes only signs in, so no snapshot
		// exists yet.
		Do("click Tab_Option", "click Option_Cloud_Tab", "click Cloud_Save");
		Assert.Equal("UI_ALWAYS UI_SAVE", Panels);
		Do("click Save_Yes");
		Assert.True(Prime31.PlayGameServices.isSignedIn());
		Assert.Empty(Prime31.PlayGameServices.snapshots);
		Reload(d => d.gem = 77);
		// The second save writes the USERDATA_GZS snapshot holding 77 Gem and returns to state 0
		// with the tutorial hidden.
		Do("click Tab_Option", "click Option_Cloud_Tab", "click Cloud_Save", "click Save_Yes");
		Assert.True(Prime31.PlayGameServices.snapshots.ContainsKey("USERDATA_GZS"));
		Assert.Contains("\"Data Save(Complete)\"", Messages);
		Assert.Equal(0, Lobby_Tutorial.instance.State_ALL_UI);
		Assert.Equal(0, G.GameState_ALL);
		// Hatching (5 to 4 eggs) and the VIP reward (77 to 577) change the data after the save, so
		// the load can be seen undoing them.
		Do("click Close_Menu", "click Hatch_Egg");
		Assert.Equal(4, DS.NowEgg);
		Do("click Tab_Shop", "click Shop_Gem_Tab", "click Vip_Get");
		Assert.Equal(577, D.gem);
		// Loading restores saved Gem at once. Eggs, VIP and the shown Gem catch up within 31
		// frames.
		Do("click Tab_Option", "click Option_Cloud_Tab", "click Cloud_Load", "click Load_Yes");
		Assert.Contains("\"Data Load(Complete)\"", Messages);
		Assert.Equal(77, D.gem);
		Do("frames 31");
		Assert.Equal(77, G.Gem);
		Assert.Equal(5, DS.NowEgg);
		Assert.False(D.GET_VIP_ITEM);
		NoErrors();
	}

	[Fact]
	public void Cloud_NothingSavedOrFailure_ShowMessageAndCloseWait()
	{
		Start();
		Prime31.PlayGameServices.authenticate();
		// With no snapshot, the load shows NO DATA and returns to the cloud tab.
		Do("click Tab_Option", "click Option_Cloud_Tab", "click Cloud_Load", "click Load_Yes");
		Assert.Contains("\"NO DATA\"", Messages);
		Assert.Equal("UI_ALWAYS UI_OPEN Inven_Option Option_Cloud", Panels);
		Do("click Cloud_Load");
		// SendMessage clicks Load_Yes directly, so the wait panel is still open when the sign-out
		// makes the load fail. One frame later the error shows and the panel closes.
		GameObject.Find("Load_Yes").SendMessage("OnClick");
		Assert.Contains("UI_WAIT_CLOUD", Panels);
		Prime31.PlayGameServices.signOut();
		Do("frames 1");
		Assert.Contains("\"ERROR(FAIL LOAD)\"", Messages);
		Assert.DoesNotContain("UI_WAIT_CLOUD", Panels);
		NoErrors();
	}

	// --- rewards the battle hands back to the lobby

	[Fact]
	public void InGameRewards_AddAndSave()
	{
		Start();
		// The rewards add up as 10 + 5 + 3 = 18 Gem and 7 Food, and the total is saved. The
		// unlimited Gem reward also reaches the saved GameData (20).
		Do("send Lobby GetGem_InGame 5", "send Lobby GetFood_InGame_Buff 7", "send Lobby GetGem_InGame_Buff 3");
		Assert.Equal(18, G.Gem);
		Assert.Equal(7, G.Food);
		Assert.Equal(18, D.gem);
		Do("send Lobby GetGem_InGame_Unlimit 2");
		Assert.Contains("<gem>20</gem>", PlayerPrefs.GetString("GameData"));
		NoErrors();
	}

	// --- tables and getters on screen: tab captions, creature names, the Test screen

	[Fact]
	public void Tables_CaptionsNamesAndTestScreen()
	{
		Start();
		// Captions come from the tables in the first font.
		Assert.Equal("Lab", Find<UILabel>("Tab_Lab_Text").text);
		Assert.Same(FontManager.Instance.Font_UI[0], Find<UILabel>("Tab_Lab_Text").trueTypeFont);
		Do("click Tab_Lab");
		Assert.Equal("Lv.0", Find<Flame_Lab_Lab>("Card_Lab_2").s_Lv.text);
		// Lab 2 shows the 30-to-29-second egg change, and the egg card shows 30 seconds.
		Assert.Equal("30 sec -> [99ff00]29 sec[-]", Find<Flame_Lab_Lab>("Card_Lab_2").s_infor.text);
		Do("click Tab_Zombie", "click Zombie_Egg_Tab");
		Assert.Equal("30 sec", Find<Flame_Zombie_Egg>("Card_Egg").s_buildtime.text);
		// The Test screen buttons log weapon 400's name and the language table entry.
		Do("gui ITEM NAME");
		Assert.Equal(DataTableManager.Instance.refWeapon[400].ITEM_NAME, Host.Log.Last());
		Do("gui Language");
		Assert.Equal("권총", Host.Log[Host.Log.Count - 3]);
		NoErrors();
	}

	// --- cards dim what cannot be paid; Btn_Alpha_Gold dims the Gem buffs

	[Fact]
	public void Cards_AndAlphaButtons_DimWhatCannotBePaid()
	{
		Start();
		// Unaffordable items are dimmed. With 10 Gem, Buff_3 is at 0.35. With 100 Money, lab 0
		// (cost 100) shows at full alpha and lab 1 at half.
		Do("click Tab_Shop", "frames 30");
		Assert.Equal(0.35f, Find<UISprite>("Buff_3").alpha);
		Do("click Tab_Lab", "frames 10");
		Assert.Equal(1f, Find<Flame_Lab_Lab>("Card_Lab_0").Sprite_Active.alpha);
		Assert.Equal(0.5f, Find<Flame_Lab_Lab>("Card_Lab_1").Sprite_Active.alpha);
		// At 150 Gem, Buff_3 is affordable while Buff_4 stays dimmed.
		Reload(d => d.gem = 150);
		Do("click Tab_Shop", "frames 30");
		Assert.Equal(1f, Find<UISprite>("Buff_3").alpha);
		Assert.Equal(0.35f, Find<UISprite>("Buff_4").alpha);
		NoErrors();
	}

	// --- ban list: a banned id loses its purchases (saved, also to the cloud); the second list also quits

	[Fact]
	public void BanCheck_ClearsPurchases_SecondListQuits()
	{
		Start();
		Prime31.PlayGameServices.authenticate();
		// An id not on the list keeps its purchase.
		PlayerPrefs.SetString("USERID", "PLAYER-1");
		Reload(d => d.INAPP[4] = 1);
		Do("frames 1");
		Assert.Equal(1, D.INAPP[4]);
		// An id on the first list loses INAPP[4], and the change is saved to the cloud without
		// quitting. An id on the second list quits.
		PlayerPrefs.SetString("USERID", "BANNED-0001");
		Reload();
		Do("frames 1");
		Assert.Equal(0, D.INAPP[4]);
		Assert.True(Prime31.PlayGameServices.snapshots.ContainsKey("USERDATA_GZS"));
		Assert.False(Host.QuitCalled);
		PlayerPrefs.SetString("USERID", "BANNED-0002");
		Reload();
		Assert.True(Host.QuitCalled);
		NoErrors();
	}

	// --- the on-screen debug log keeps the five newest lines

	[Fact]
	public void DebugLog_ShowsNewestLinesOnScreen()
	{
		Start();
		// Six lines are sent. The newest is shown first and the fifth is line2, so line1 has
		// dropped out: five lines are kept.
		for (int i = 1; i <= 6; i++) Do("send Managers GetData line" + i);
		Assert.EndsWith("line6", Host.GuiLabels[0]);
		Assert.EndsWith("line2", Host.GuiLabels[4]);
		Assert.DoesNotContain(Host.GuiLabels, l => l.EndsWith("line1"));
		NoErrors();
	}

	// --- sounds follow the effect option; taps and drops have their own sounds

	[Fact]
	public void Sounds_TapAndDropSounds_SilentWhenOff()
	{
		Start();
		Do("click Hatch_Egg");
		// Taps, breaks and drops each play their own clip. Tapping a Food drop plays another.
		Tap(Tagged("ZOMBIE")[0]);
		Assert.Contains("EffectSound_Game.AudioSound_0", Host.Sounds);
		Tap(Tagged("ZOMBIE")[0]);
		Tap(Tagged("ZOMBIE")[0]);
		Do("frames 100");
		Assert.Contains("EffectSound_Game2.AudioSound_0", Host.Sounds);
		Assert.Contains("EffectSound_Game2.AudioSound_2", Host.Sounds);
		Do("click Hatch_Egg", "send Lobby MakeZvirus 1");
		Tap(GameObject.Find("Food_Fly(Clone)"));
		Assert.Contains("EffectSound_Game2.AudioSound_1", Host.Sounds);
		Host.Sounds.Clear();
		// With effectoff set to 1, the effect source starts muted and only the music clip plays. A
		// later hatch, tap and tab click play nothing.
		PlayerPrefs.SetInt("effectoff", 1);
		Reload();
		Assert.True(GameObject.Find("Sound").GetComponent<AudioSource>().mute);
		Assert.Equal(new[] { "BGM_MANAGER.BGM_Clip0" }, Host.Sounds);
		Host.Sounds.Clear();
		Do("click Hatch_Egg");
		Tap(Tagged("ZOMBIE")[0]);
		Do("click Tab_Lab");
		Assert.Equal(new string[0], Host.Sounds);
		NoErrors();
	}
}
