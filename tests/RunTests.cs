/*
 * Tests run-scene components (boss, field objects, spawn tables, ride bonuses, map blocks and HUD
 * panels) by advancing frames with Host.Frame. Run builds Main with its runner and the
 * EventMapManager weights once and caches them in the static main. All tests share that scene, so
 * tests set back the fields they change, such as isDied, distance, isBlockHeart and
 * isTournamentMode. Shares writes main.gameMode and so needs Run to have been called first. Frames
 * advances frames until at least the given number of seconds of Time.time has passed.
 */
using System.Collections.Generic;
using System.Linq;
using lormevex;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// Null until the first Run call, then reused by every later test.
	/// </summary>
	static Main main;

	/// <summary>
	/// The run's scene objects, made once per test run: Main with its runner (one hit box for its
	/// normal body, a larger one for its big body) and the event spawn tables with their inspector
	/// weights, besides the UI.
	/// </summary>
	static Main Run()
	{
		if (main != null) return main;
		Ui.Scene();
		main = new GameObject("Main").AddComponent<Main>();
		main.player = Ui.Child<Player>(main.gameObject, "player");
		main.player.x = 100f;
		// Unity Rect takes x, y, width and height: the normal body is 40 by 60 centred on the
		// runner's x, and the big body is 80 by 120.
		main.player.bodies = new[] { new Rect(-20, 0, 40, 60), new Rect(-40, 0, 80, 120) };

		GameObject tables = new GameObject("EventMapManager");
		// The table object stays inactive while its weights are set, so its component becomes
		// active only once the weights are in place.
		tables.SetActive(false);
		EventMapManager weights = tables.AddComponent<EventMapManager>();
		// Weights are relative within each table. Pongku is bronze 1, gold 3 and fireball 4; boss
		// is silver 1 and coin 1; soul is coin ball 1 and heart 3. The share tests below expect
		// these ratios.
		weights.pongkuObjChance.bronzeStar = 1;
		weights.pongkuObjChance.goldStar = 3;
		weights.pongkuObjChance.fireball = 4;
		weights.bossShootObjChance.silverStar = 1;
		weights.bossShootObjChance.evtCoin = 1;
		weights.soulShootObjChance.coinBall = 1;
		weights.soulShootObjChance.heart5 = 3;
		tables.SetActive(true);
		// One frame lets the new objects start before the first test uses them.
		Host.Frame();
		return main;
	}

	static void Frames(float seconds)
	{
		// The loop stops on the first frame at or past the end time, so at least the given span
		// always passes.
		for (float end = Time.time + seconds; Time.time < end; ) Host.Frame();
	}

	// ---- Boss ----------------------------------------------------------------------------------

	static Boss.BossAbilityData Skill(BOSS_SKILL_TYPE type, int group)
	{
		// One PhaseData instance serves all three phases, so a skill's timing is the same in every
		// boss phase.
		Boss.PhaseData phase = new Boss.PhaseData { times = 1, interval = 1f, endWaitTime = 1f };
		return new Boss.BossAbilityData { skillType = type, skillGroup = group, phaseData1 = phase, phaseData2 = phase, phaseData3 = phase };
	}

	[Fact]
	public void TheBossEntersPhaseOneWithItsFifthSkill()
	{
		Main run = Run();
		run.gameMode = Main.GAME_MODE.ALICE;
		Boss boss = new GameObject("boss").AddComponent<Boss>();
		boss.bossAbilityList = new List<Boss.BossAbilityData> { Skill(BOSS_SKILL_TYPE.SPEAR, 0), Skill(BOSS_SKILL_TYPE.CARD_CLOUD, 1) };
		boss.Init();
		Scene.RunUntil(() => boss.isStart);
		float start = Time.time;

		// A skill takes 2 s (1 s of shots, 1 s of rest) and a frame or two: the fourth ends its shots
		// about 7 s in, the fifth about 9 s, the sixth about 11 s.
		Scene.RunUntil(() => boss.GetCurPhase == 1);
		// The 8.5–10.5 s window brackets the fifth skill, which starts about 9 s in.
		Assert.InRange(Time.time - start, 8.5f, 10.5f);
		run.gameMode = Main.GAME_MODE.PONGKU;
		// After the game mode changes to PONGKU, GetCurPhase must read 0 even though the boss
		// reached phase 1.
		Assert.Equal(0, boss.GetCurPhase);

		boss.Hit();
		Assert.True(boss.hitAni.gameObject.activeSelf);
		// Stop and then Disable must leave the boss object inactive.
		boss.Stop();
		boss.Disable();
		Assert.False(boss.gameObject.activeSelf);
	}

	// ---- Field objects -------------------------------------------------------------------------

	/// <summary>Blows a tornado at the runner, frame by frame, until it is off the field.</summary>
	static void Blow(Main run)
	{
		FieldTornadoManager field = new FieldTornadoManager();
		Tornado tornado = new GameObject("tornado").AddComponent<Tornado>();
		// The tornado is 60 wide and 100 tall, centred on its x.
		tornado.bodies[0] = new Rect(-30, 0, 60, 100);
		tornado.Init(400f, run.distance, "tornado");
		field.tornadoList.Add(tornado);
		// The loop is capped at 100 frames and ends early once the manager drops the tornado from
		// its list; the assertion after it requires the tornado to be off the field.
		for (int i = 0; i < 100 && field.tornadoList.Count > 0; i++)
		{
			Host.Frame();
			field.MoveAndUpdate(run.distance);
		}
		Assert.False(tornado.gameObject.activeSelf);
	}

	[Fact]
	public void ATornadoIsPassedWithACharge_ShowingTheBuffIcon_AndKillsARunnerWithout()
	{
		Main run = Run();
		Player player = run.player;
		UIBuffIconManager buffs = UIManager.GetInstance().uiBuffIconManager;
		buffs.Init();
		// The player is shared across tests, so its state is reset: two tornado charges, none
		// used, not dead.
		player.isDied = false;
		player.maxIgnoreTornadoCount = 2;
		player.curIgnoreTornadoCount = 0;
		int score = GameData.GetTotalScore();

		// With a charge, the runner must survive and gain 100 score, and exactly one
		// IGNORE_TORNADO icon must appear, labelled "1" and playing "using".
		Blow(run);
		Assert.False(player.isDied);
		Assert.Equal(score + 100, GameData.GetTotalScore());
		UIBuffIcon icon = buffs.uiBuffIconList.Single();
		Assert.Equal(BUFF_TYPE.IGNORE_TORNADO, icon.type);
		Assert.Equal("1", icon.lblCount.text);
		Assert.Equal("using", icon.ani.playing);

		// With no charges, the runner must die, and the score must stay at the earlier total plus
		// 100 with nothing added for this tornado.
		player.maxIgnoreTornadoCount = 0;
		Blow(run);
		Assert.True(player.isDied);
		Assert.Equal(score + 100, GameData.GetTotalScore());
		// The death flag is cleared so that later tests using the shared runner start alive.
		player.isDied = false;
	}

	[Fact]
	public void ASoulMissileLeavingTheFieldIsDropped_AndOneHitDiesUnlessMissilesGoThroughMonsters()
	{
		Run();
		SoulEventMapManager soul = SoulEventMapManager.GetInstance();
		FieldSoulMissileManager field = new FieldSoulMissileManager();
		SoulMissile[] missiles = Ui.Children<SoulMissile>(new GameObject("missiles"), "missile", 2);
		foreach (SoulMissile missile in missiles)
		{
			missile.Init(0f, 200f);
			field.missileList.Add(missile);
		}

		// While missiles go through monsters, Die must leave the missile alive. With the flag off,
		// it must mark the missile dead and remove it from the soul manager's list, leaving only
		// missiles[0].
		soul.throughMonster = true;
		missiles[1].Die();
		Assert.False(missiles[1].isDead);
		soul.throughMonster = false;
		missiles[1].Die();
		Assert.True(missiles[1].isDead);
		Assert.Equal(new[] { missiles[0] }, soul.missileList);

		// Sixty frames carry the live missile off the field. It must leave both lists and be
		// deactivated, while the dead missiles[1] stays in the field list.
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			field.MoveAndUpdate(0f);
		}
		Assert.Empty(soul.missileList);
		Assert.Equal(new[] { missiles[1] }, field.missileList);
		Assert.False(missiles[0].gameObject.activeSelf);
	}

	[Fact]
	public void TheStartMarkerScrollsWithTheDistanceRunAndIsParkedOffTheField()
	{
		Main run = Run();
		run.distance = 1000f;
		StartGoal goal = new GameObject("start").AddComponent<StartGoal>();
		goal.Init(1000);
		Host.Frame();
		// Initialised at distance 1000 for distance 1000, the marker sits at x 300. At 1500 it
		// reads 300 - (1500 - 1000) = -200.
		Assert.Equal(new Vector3(300, 133, 0), goal.transform.localPosition);

		run.distance = 1500f;
		Host.Frame();
		Assert.Equal(-200f, goal.transform.localPosition.x);
		// At 3000 the marker would be at x -1700. It must instead be parked at 1500 and stay there
		// after the distance returns to 1000.
		run.distance = 3000f;
		Host.Frame();
		run.distance = 1000f;
		Host.Frame();
		Assert.Equal(1500f, goal.transform.localPosition.x);
		goal.Disable();
		// The shared Main's distance is set back to 0 for later tests.
		run.distance = 0f;
	}

	[Fact]
	public void ARidePreviewShowsItsDecorationsWingAndWingDecoration()
	{
		Vehicle ride = new GameObject("ride").AddComponent<Vehicle>();
		ride.wing = Ui.Child<FieldObject>(ride.gameObject, "wing");
		ride.decowing = Ui.Child<FieldObject>(ride.gameObject, "decowing");
		ride.decos = Ui.Children<FieldObject>(ride.gameObject, "deco", 3);
		int loaded = 0;
		// The callback counts the assets loaded for RIDE3 with these arguments, and the count must
		// equal GetLoadAssetCount for the same arguments.
		ride.Init("RIDE3", 2, 1, asset => loaded++);

		Assert.Equal(ride.GetLoadAssetCount("RIDE3", 2, 1), loaded);
		Assert.Equal("RIDE3_1", ride.ani.anim.name);
		Assert.Equal("RIDE3_1_deco1", ride.decos[1].ani.anim.name);
		// The third deco slot must stay hidden, while the wing decoration is shown.
		Assert.False(ride.decos[2].gameObject.activeSelf);
		Assert.Equal("RIDE3_1_wing_deco", ride.decowing.ani.anim.name);
		Assert.True(ride.decowing.gameObject.activeSelf);
	}

	[Fact]
	public void TheLoadingThiefStopsComing_ResumesTime_AndRemovesTheLoadingScreen()
	{
		GameObject camera = new GameObject("LoadingCamera");
		camera.AddComponent<LoadingCameraManager>();
		TheafMoving thief = Ui.Child<TheafMoving>(camera, "thief");
		Animation coming = thief.gameObject.AddComponent<Animation>();
		coming.Play("coming");

		// SendMessage calls the component method by name; StopComing must leave the coming
		// animation stopped.
		thief.gameObject.SendMessage("StopComing");
		Assert.Null(coming.playing);
		Time.timeScale = 0f;
		// Resuming from pause must set a time scale of 0 back to 1, and EndLoading must then
		// deactivate the loading camera.
		Host.Call(thief, "OnApplicationPause", false);
		Assert.Equal(1f, Time.timeScale);
		thief.gameObject.SendMessage("EndLoading");
		Assert.False(camera.activeSelf);
	}

	// ---- Spawn tables, bonuses, map strings ----------------------------------------------------

	static Dictionary<SHOOT_TYPE, double> Shares(Main.GAME_MODE mode, bool exceptFireball)
	{
		main.gameMode = mode;
		// With 4000 draws, the asserted ranges allow about ±0.04 around each expected share.
		const int draws = 4000;
		return Enumerable.Range(0, draws).Select(i => EventMapManager.GetInstance().GetShootType(exceptFireball))
			.GroupBy(t => t).ToDictionary(g => g.Key, g => (double)g.Count() / draws);
	}

	[Fact]
	public void EachEventRunsShotTableGivesOnlyItsKindsInProportionToTheirWeights()
	{
		Run();
		EventMapManager.GetInstance().Init();

		// Without the fireball, bronze is 1 of 1+3, so 0.25. With it, the fireball is 4 of 8, so
		// 0.5. Alice's silver star is 1 of 2, and the soul heart is 3 of 4, so 0.75.
		Dictionary<SHOOT_TYPE, double> pongku = Shares(Main.GAME_MODE.PONGKU, true);
		Assert.Equal(new[] { SHOOT_TYPE.BRONZE_STAR, SHOOT_TYPE.GOLD_STAR }, pongku.Keys.OrderBy(t => t));
		Assert.InRange(pongku[SHOOT_TYPE.BRONZE_STAR], 0.21, 0.29);
		Assert.InRange(Shares(Main.GAME_MODE.PONGKU, false)[SHOOT_TYPE.FIREBALL], 0.46, 0.54);

		Dictionary<SHOOT_TYPE, double> alice = Shares(Main.GAME_MODE.ALICE, false);
		Assert.Equal(new[] { SHOOT_TYPE.SILVER_STAR, SHOOT_TYPE.EVT_COIN }, alice.Keys.OrderBy(t => t));
		Assert.InRange(alice[SHOOT_TYPE.SILVER_STAR], 0.46, 0.54);

		Dictionary<SHOOT_TYPE, double> soul = Shares(Main.GAME_MODE.SOUL, false);
		Assert.Equal(new[] { SHOOT_TYPE.COIN_BALL, SHOOT_TYPE.HEART5 }, soul.Keys.OrderBy(t => t));
		Assert.InRange(soul[SHOOT_TYPE.HEART5], 0.71, 0.79);
		// Blocking hearts must leave the coin ball as the only kind drawn; the flag is cleared
		// afterwards for later tests.
		SoulEventMapManager.GetInstance().isBlockHeart = true;
		Assert.Equal(new[] { SHOOT_TYPE.COIN_BALL }, Shares(Main.GAME_MODE.SOUL, false).Keys);
		SoulEventMapManager.GetInstance().isBlockHeart = false;
	}

	[Fact]
	public void ARidesSkillsAndLevelGiveItsBonuses_AndTheNextLevelAddsOne()
	{
		// Skill slots 0 (magnet time) and 6 (booster time), and the last skill (slot 29) at level 3.
		int[] ability = new int[30];
		ability[0] = 1;
		ability[6] = 1;
		ability[29] = 3;
		// The record change sets RIDE1 to level "3" with the ability array above. The bonuses read
		// back are magnet 7, booster 1.5, skill score 30 and bonus percent 3, and the next level's
		// percent is 4.
		using (Chain chain = Ui.SignIn(r => { r["rides"]["RIDE1"]["level"] = "3"; r["rides"]["RIDE1"]["ability"] = JArray.FromObject(ability); }))
		{
			LevelInfo now = LevelDatas.GetInstance().GetLevelInfoVehicle("RIDE1");
			Assert.Equal(7f, (float)now.timeMagnet);
			Assert.Equal(1.5f, (float)now.timeBooster);
			Assert.Equal(30, (int)now.skillScoreBonus);
			Assert.Equal(3f, (float)now.bonusScorePercent);
			Assert.Equal(4f, (float)LevelDatas.GetInstance().GetNextLevelInfoVehicle("RIDE1").bonusScorePercent);
		}
	}

	[Fact]
	public void AChampionshipMapBlockIsParsedIntoGroundFootholdsAndHurdles()
	{
		MapDataStrChamp champ = new GameObject("MapDataStrChamp").AddComponent<MapDataStrChamp>();
		champ.mapDataList = new List<string> { "4_2*1_3,5|3_5,7@2" };

		// The block is built from the list read back through MapDataStrChamp.GetInstance(), so the
		// component just added must be the instance it returns.
		CurvedMapDataBlock block = new CurvedMapDataBlock(MapDataStrChamp.GetInstance().mapDataList[0]);
		MapDataArray map = new MapDataArray();
		map.curvedMapDatas.AddRange(block.getGroundArray());
		map.curvedFootHoldDatas.AddRange(block.getFootHoldArray());
		map.mapMultiHurdleDatas.AddRange(block.gethurdleArray());

		// The asserts give the expected split of the one string: ground and foothold pairs, and
		// two hurdle groups, where a missing second number comes back as 0.
		Assert.Equal(new[] { new[] { 4, 2 }, new[] { 5, 0 } }, map.curvedMapDatas);
		Assert.Equal(new[] { new[] { 1, 3 }, new[] { 0, -1000 } }, map.curvedFootHoldDatas);
		Assert.Equal(new[] { new[] { 3, 5 }, new[] { 7, 0 } }, map.mapMultiHurdleDatas[0]);
		Assert.Equal(new[] { new[] { 2, 0 } }, map.mapMultiHurdleDatas[1]);
	}

	// ---- HUD -----------------------------------------------------------------------------------

	[Fact]
	public void BuffIconsWrapSevenToARow_AndAnEndedOneFadesAndTheRestCloseUp()
	{
		UIBuffIconManager buffs = Ui.Scene().uiBuffIconManager;
		buffs.Init();
		// Fifteen icons are laid out seven to a row, 50 apart. Index 9 is row 1, column 2, at
		// (100, -50); index 14 is row 2, column 0, at (0, -100).
		for (int i = 0; i < 15; i++) buffs.AddData((BUFF_TYPE)i, 1);
		Assert.Equal(new Vector3(100, -50, 0), buffs.uiBuffIconList[9].transform.localPosition);
		Assert.Equal(new Vector3(0, -100, 0), buffs.uiBuffIconList[14].transform.localPosition);

		// An ended icon stays in the list for the rest of the frame, and the list drops to 14 on
		// the next frame. The remaining icons close up, so index 13 (row 1, column 6) is at (300,
		// -50).
		buffs.EndBuffIcon((BUFF_TYPE)0);
		Assert.Equal(15, buffs.uiBuffIconList.Count);
		Host.Frame();
		Assert.Equal(14, buffs.uiBuffIconList.Count);
		Assert.Equal(new Vector3(300, -50, 0), buffs.uiBuffIconList[13].transform.localPosition);
		// Init is called again so that the shared HUD starts empty for other tests.
		buffs.Init();
	}

	[Fact]
	public void AbilityGaugesStackEmptyOverTheirTimeAndCloseUpWhenOneEnds()
	{
		Main run = Run();
		UIAbilityManager gauges = new GameObject("abilities").AddComponent<UIAbilityManager>();
		gauges.preUiAbilityGauge = new GameObject("gauge").AddComponent<UIAbilityGauge>();
		run.isTournamentMode = true;
		// Initialising in tournament mode must place the gauges at (-120, 495); the flag is
		// cleared right after because Main is shared.
		gauges.Init();
		run.isTournamentMode = false;
		Assert.Equal(new Vector3(-120, 495, 0), gauges.transform.localPosition);

		// Three gauges of 2 s with a bonus of 10 stack 40 apart, at y 0, -40 and -80. Adding type
		// 0 again must not add a fourth gauge.
		for (int i = 0; i < 3; i++) gauges.AddData((ABILITY_TYPE)i, 2f, 10f);
		gauges.AddData((ABILITY_TYPE)0, 2f);
		Assert.Equal(3, gauges.uiAbilityGaugeList.Count);
		Assert.Equal(-80f, gauges.uiAbilityGaugeList[2].transform.localPosition.y);
		Assert.Equal("+10%", gauges.uiAbilityGaugeList[1].lblBonus.text);

		// One second into a two-second gauge, the slider must read about 0.5. Ending gauge 0 must
		// close the other two up to y 0 and -40.
		Frames(1f);
		gauges.CheckGauge();
		Assert.InRange(gauges.uiAbilityGaugeList[1].slider.sliderValue, 0.45f, 0.55f);
		gauges.EndGauge((ABILITY_TYPE)0);
		Assert.Equal(new[] { 0f, -40f }, gauges.uiAbilityGaugeList.Select(g => g.transform.localPosition.y));
	}

	[Fact]
	public void TheShoePanelShowsOneIconPerShoeLeft()
	{
		UIShoePanel shoes = new GameObject("shoes").AddComponent<UIShoePanel>();
		// A life of 2 plus an offline gab of 1 must show three of the five shoe icons.
		GAME_DATA.life = 2;
		GAME_DATA.lifeOfflineGab = 1;
		shoes.RefreshShoes();
		Assert.Equal(new[] { true, true, true, false, false }, shoes.shoeIcon.Select(icon => icon.activeSelf));
	}

	[Fact]
	public void TheUpPanelShowsItsTextAndStartsItsRisingSprites()
	{
		UpPanel up = new GameObject("up").AddComponent<UpPanel>();
		up.gameObject.SetActive(false);
		// StartUp must activate the inactive panel, set its label, put sprite2 at (0, 10) and
		// start sprite at alpha 0.
		up.StartUp("+10%");
		Assert.True(up.gameObject.activeSelf);
		Assert.Equal("+10%", up.lblPercent.text);
		Assert.Equal(new Vector3(0, 10, 0), up.sprite2.transform.localPosition);
		Assert.Equal(0f, up.sprite.alpha);
	}
}
