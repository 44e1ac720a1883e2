using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test per job of shared/JOBS.md, driving the scenes that example/ builds with the
/// start's typed commands.</summary>
public class Jobs
{
	/// <summary>Fresh prefs (then the given ones), the scene, and its first frame.</summary>
	static void Boot(string scene, params (string key, int value)[] prefs)
	{
		// Prefs, time scale, the random seed, the scene and Console.Out are all shared and static,
		// which is why the assembly turns off parallel tests. Time scale is reset because Win,
		// Lose and Pause leave it at 0.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		// A fixed seed makes bot and spawn randomness repeat from run to run.
		UnityEngine.Random.InitState(7);
		foreach ((string key, int value) in prefs)
		{
			PlayerPrefs.SetInt(key, value);
		}
		Program.Boot(scene);
	}

	/// <summary>Runs typed commands and returns what they printed.</summary>
	static string Play(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter said = new StringWriter();
		Console.SetOut(said);
		try
		{
			foreach (string line in lines)
			{
				Program.Run(line);
			}
		}
		finally
		{
			// Restored even when a command throws. Otherwise later tests would print into this
			// writer.
			Console.SetOut(console);
		}
		return said.ToString();
	}

	/// <summary>An object of the running scene by name, active or not.</summary>
	static GameObject Obj(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

	/// <summary>
	/// Obj searches Engine.Objects, because GameObject.Find skips inactive objects such as the
	/// closed screens.
	/// </summary>
	static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();

	static PlayerController Pc => Get<PlayerController>("GameManager");

	static GameManager Gm => Get<GameManager>("GameManager");

	static Transform Player => Obj("Player").transform;

	static string StarOf(int level) => Obj("Level" + level).transform.Find("Image").GetComponent<Image>().sprite.name;

	[Fact]
	public void J1_MenuShowsPanelsStarsAndLocks()
	{
		// LevelEnded = 2 opens levels 1 to 3. Level 3 has no record and shows 0 stars, and level 4
		// is locked with its number hidden.
		Boot("menu", ("LevelEnded", 2), ("lvl1", 3), ("lvl2", 1));
		Assert.Equal(new Vector2(0f, 0f), Get<RectTransform>("MainMenu").anchoredPosition);
		Assert.Equal(new Vector2(10000f, 0f), Get<RectTransform>("LevelMenu").anchoredPosition);
		Assert.Equal("3 stars", StarOf(1));
		Assert.Equal("1 star", StarOf(2));
		Assert.Equal("0 stars", StarOf(3));
		Assert.Equal("no stars (locked)", StarOf(4));
		Assert.Equal("locked button", Get<Image>("Level4").sprite.name);
		Assert.False(Obj("Level4").transform.Find("Text").GetComponent<Text>().enabled);

		// Booting again without Boot keeps the prefs. param_level = 1 opens the level menu and is
		// then reset to 0.
		PlayerPrefs.SetInt("param_level", 1);
		Program.Boot("menu");
		Assert.Equal(new Vector2(0f, 0f), Get<RectTransform>("LevelMenu").anchoredPosition);
		Assert.Equal(new Vector2(10000f, 0f), Get<RectTransform>("MainMenu").anchoredPosition);
		Assert.Equal(0, PlayerPrefs.GetInt("param_level"));
	}

	[Fact]
	public void J2_PickALevelOrSurvival()
	{
		Boot("menu", ("LevelEnded", 1));
		// With LevelEnded = 1, level 3 is locked, so nothing is saved and the menu stays.
		Play("MenuManager LoadLevel 3", "frames 1");
		Assert.False(PlayerPrefs.HasKey("LevelCurrent"));
		Assert.NotNull(GameObject.Find("MenuManager"));

		// Level 2 is the one after the last ended, so it loads, and the mode is saved with it.
		Play("MenuManager SetGameMode 2", "MenuManager LoadLevel 2");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelCurrent"));
		Assert.Equal(2, PlayerPrefs.GetInt("GAMEMODE"));
		Assert.True(Get<Text>("TextLoading").enabled);
		Play("frames 2");
		Assert.Equal("Find and eat fish", Get<Text>("TextMission").text);

		Boot("menu");
		Play("MenuManager LoadSurvival", "frames 2");
		Assert.Equal("YOU MUST SURVIVE!", Get<Text>("TextMission").text);
	}

	[Fact]
	public void J3_GamePageUrlReachesOpenURL()
	{
		Boot("menu");
		Assert.Contains("[open URL] https://example.com/games", Play("MenuManager OpenGameURL https://example.com/games"));
		Boot("game", ("LevelCurrent", 2));
		Assert.Contains("[open URL] https://example.com/games", Play("GameManager OpenGameURL https://example.com/games"));
	}

	[Fact]
	public void J4_StageStartsPerLevel()
	{
		Boot("game", ("LevelCurrent", 1));
		Assert.Equal(GameManager.GameState.Pause, Gm.gameState);
		// With no saved stats, health, energy and food start at 40, 80 and 40.
		Assert.Equal(new[] { 40, 80, 40 }, new[] { Pc.barHealth.pcur, Pc.barEnergy.pcur, Pc.barFood.pcur });
		Assert.Equal("Find boats and eat 3 peoples", Get<Text>("TextMission").text);
		Assert.Equal(new Vector3(0f, -1.5f, 0f), Player.position);
		Transform tutorial = GameObject.Find("TUTOR1").transform;
		// The tutorial is still at y = 0 after 400 paused and 355 playing frames, rises by 375 and
		// is gone by 625.
		Play("frames 400", "GameManager ChangeState Play", "frames 355");
		Assert.Equal(0f, tutorial.localPosition.y);
		Play("frames 20");
		Assert.True(tutorial.localPosition.y > 0f);
		Play("frames 250");
		Assert.Null(GameObject.Find("TUTOR1"));

		// Level 2 starts in Play with no tutorial, at L2TR, using the saved stats.
		Boot("game", ("LevelCurrent", 2), ("PHEALTH", 60), ("PENERGY", 70), ("PFOOD", 55));
		Assert.Equal(GameManager.GameState.Play, Gm.gameState);
		Assert.Equal(new[] { 60, 70, 55 }, new[] { Pc.barHealth.pcur, Pc.barEnergy.pcur, Pc.barFood.pcur });
		Assert.Equal(new Vector3(20f, -1.5f, 0f), Player.position);
		Assert.Null(GameObject.Find("TUTOR1"));
		Assert.NotNull(GameObject.Find("btnMis"));

		// Level 10 has no mission button.
		Boot("game", ("LevelCurrent", 10));
		Assert.Null(GameObject.Find("btnMis"));
	}

	[Fact]
	public void J5_SwimTurnsClimbsPitchesAndSwimsForward()
	{
		Boot("game", ("LevelCurrent", 2));
		// The stick turns the player 90 degrees in 50 frames.
		Play("GameManager SetJoy 1,0", "frames 50");
		Assert.InRange(Player.rotation.eulerAngles.y, 89.5f, 90.5f);
		Assert.Equal(0.1f, Get<GUITexture>("SingleJoyBack").color.a);

		Play("GameManager SetJoy 0,1", "frames 60");
		Assert.InRange(Player.position.y, -0.5f, -0.4f);
		Assert.InRange(Obj("PlayerShark").transform.rotation.eulerAngles.x, 349.5f, 352f);
		Play("GameManager SetJoy 0,-1", "frames 300");
		Assert.InRange(Obj("PlayerShark").transform.rotation.eulerAngles.x, 8f, 10.5f);
		Assert.True(Player.position.y < -15f);

		Play("GameManager SetJoy 0,0", "frames 1");
		Assert.Equal(0f, Get<GUITexture>("SingleJoyBack").color.a);
		// With energy at 0 the swim is a third as fast: about 6 against 18 units in 60 frames. The
		// frame after each energy change lets it take effect before x is read.
		Pc.energyCurrent = 0;
		Play("frames 1");
		float x = Player.position.x;
		Play("GameManager MoveUp true", "frames 60");
		float slow = Player.position.x - x;
		Pc.energyCurrent = 100;
		Play("frames 1");
		x = Player.position.x;
		Play("frames 60");
		Assert.InRange(slow, 5.5f, 6.5f);
		Assert.InRange(Player.position.x - x, 17.5f, 18.5f);
	}

	[Fact]
	public void J6_AttackCostsEnergyHurtsTheBotInTheMouthAndWaits()
	{
		Boot("game", ("LevelCurrent", 2));
		BotController whale = Get<BotController>("BotWhale");
		whale.transform.position = Obj("Mouth").transform.position;
		// One bite takes 2 energy and 5 of the whale's health: 80 to 78 and 10 to 5. It also sets
		// a forward push of 10.
		Play("frames 1", "GameManager PlayerAttack");
		Assert.Equal(78, Pc.energyCurrent);
		Assert.Equal(5, whale.healthCurrent);
		Assert.Equal(new Vector3(0f, 0f, 10f), Obj("Player").GetComponent<Rigidbody>().velocity);
		// A second attack a frame later is ignored while the "attack" clip plays.
		Play("frames 1", "GameManager PlayerAttack");
		Assert.Equal("attack", Get<Animator>("PlayerShark").clip);
		Assert.Equal(78, Pc.energyCurrent);
		Assert.Equal(5, whale.healthCurrent);

		// With 1 energy left the attack still lands, and energy stops at 0.
		Pc.energyCurrent = 1;
		Play("frames 60", "GameManager PlayerAttack");
		Assert.Equal(0, Pc.energyCurrent);
		Assert.Equal(0, whale.healthCurrent);
	}

	[Fact]
	public void J7_EatFoodOrFoodrOrNothing()
	{
		Boot("game", ("LevelCurrent", 4));
		// With no food in reach, eating changes nothing.
		Play("GameManager PlayerFood", "frames 2");
		Assert.False(Obj("btnFood").activeSelf);
		Assert.Equal(40, Pc.healthCurrent);

		// At z = 7.5 the fish at z = 10 is within reach.
		Player.position = new Vector3(20f, -1.5f, 7.5f);
		Play("frames 2");
		Assert.True(Obj("btnFood").activeSelf);
		Play("GameManager PlayerFood", "frames 1");
		// Fish gives +5 health, +5 energy, +10 food, +20 XP and one fish: 40, 80, 40 becomes 45,
		// 85, 50.
		Assert.Equal(new[] { 45, 85, 50, 20, 1 }, new[] { Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent, Gm.playerInfo.XP, Pc.counterFish });
		// The fish is only gone after the end of the frame.
		Play("frames 1");
		Assert.Null(GameObject.Find("BotFishes"));
		Assert.False(Obj("btnFood").activeSelf);

		Player.position = new Vector3(20f, -1.5f, 17.5f);
		// Meat gives the same stats but no XP and no fish count.
		Play("frames 60", "GameManager PlayerFood", "frames 1");
		Assert.Equal(new[] { 50, 90, 60, 20, 1 }, new[] { Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent, Gm.playerInfo.XP, Pc.counterFish });
		Assert.Null(GameObject.Find("Meat"));
	}

	[Fact]
	public void J8_StatsTickLevelUpAndBarsClamp()
	{
		Boot("game", ("LevelCurrent", 2), ("PFOOD", 1));
		// Between frames 350 and 370 food goes 1 to 0, health 40 to 39 and energy 81 to 82.
		Play("frames 350");
		Assert.Equal(new[] { 40, 81, 1 }, new[] { Pc.barHealth.pcur, Pc.barEnergy.pcur, Pc.barFood.pcur });
		Play("frames 20");
		Assert.Equal(new[] { 39, 82, 0 }, new[] { Pc.barHealth.pcur, Pc.barEnergy.pcur, Pc.barFood.pcur });

		// 301 XP gives level 2 and the coin sound.
		Pc.SetXP(301);
		Assert.Contains("[sound] soundCoin", Play("frames 1"));
		Assert.Equal("2", Get<Text>("CounterLEVEL").text);
		Assert.Equal("301", Get<Text>("CounterXP").text);

		// The bar clamps 500 to its max of 100 and the fill scale to 1.
		Pc.healthCurrent = 500;
		Play("frames 1");
		Assert.Equal(100, Pc.barHealth.pcur);
		Assert.Equal(1f, Get<Bar>("BarHealth").BarIndicator.transform.localScale.x);
	}

	[Theory]
	[InlineData(1, 3, 0, 0)]
	[InlineData(2, 0, 1, 0)]
	[InlineData(3, 0, 0, 1)]
	[InlineData(4, 7, 0, 0)]
	[InlineData(5, 0, 5, 0)]
	[InlineData(6, 10, 0, 0)]
	[InlineData(7, 10, 5, 0)]
	[InlineData(8, 15, 10, 0)]
	[InlineData(9, 21, 15, 0)]
	[InlineData(10, 0, 1000, 0)]
	public void J9_MissionMetWinsTheStage(int level, int boats, int fish, int whales)
	{
		Boot("game", ("LevelCurrent", level));
		Play("GameManager ChangeState Play");
		// One short of each target must not win. The data rows give the boats, fish and whales
		// each level needs.
		Pc.counterBoat = Math.Max(0, boats - 1);
		Pc.counterFish = Math.Max(0, fish - 1);
		Pc.counterWhale = Math.Max(0, whales - 1);
		Play("frames 1");
		Assert.Equal(GameManager.GameState.Play, Gm.gameState);

		Pc.counterBoat = boats;
		Pc.counterFish = fish;
		Pc.counterWhale = whales;
		Pc.SetXP(70);
		Play("frames 1");
		Assert.Equal(GameManager.GameState.Win, Gm.gameState);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Obj("ScreenWin").activeSelf);
		Assert.Equal("3 stars", Obj("ScreenWin").transform.Find("Image").GetComponent<Image>().sprite.name);
		Assert.Equal(3, PlayerPrefs.GetInt("lvl" + level));
		Assert.Equal(level, Gm.playerInfo.LevelEnded);
		Assert.Equal("XP 70", Get<Text>("WinXP").text);
		Assert.False(Obj("Single Joystick").activeSelf);
		Assert.False(Obj("GameMenu").activeSelf);
	}

	[Fact]
	public void J10_HealthAtZeroLoses()
	{
		Boot("game", ("LevelCurrent", 2));
		Pc.healthCurrent = 0;
		Play("frames 1");
		Assert.Equal(GameManager.GameState.Lose, Gm.gameState);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Obj("ScreenLose").activeSelf);
		Assert.False(Obj("ScreenGame").activeSelf);
		// Losing resets health, energy, food and the saved PHEALTH to 25.
		Assert.Equal(new[] { 25, 25, 25, 25 }, new[] { Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent, Gm.playerInfo.PHEALTH });
	}

	[Fact]
	public void J11_ChangeStateSetsStateAndTimeOrWarns()
	{
		Boot("game", ("LevelCurrent", 2));
		Play("GameManager ChangeState Pause");
		Assert.Equal((GameManager.GameState.Pause, 0f), (Gm.gameState, Time.timeScale));
		Play("GameManager ChangeState Win");
		Assert.Equal((GameManager.GameState.Win, 0f), (Gm.gameState, Time.timeScale));
		Play("GameManager ChangeState Lose");
		Assert.Equal((GameManager.GameState.Lose, 0f), (Gm.gameState, Time.timeScale));
		Play("GameManager ChangeState Play");
		Assert.Equal((GameManager.GameState.Play, 1f), (Gm.gameState, Time.timeScale));
		// An unknown state only prints a warning and leaves state and time alone.
		Assert.Contains("STATE NOT FOUND!", Play("GameManager ChangeState Dance"));
		Assert.Equal((GameManager.GameState.Play, 1f), (Gm.gameState, Time.timeScale));
	}

	[Fact]
	public void J12_LeavingSavesWithFloorsAndLoads()
	{
		Boot("game", ("LevelCurrent", 2), ("PHEALTH", 30), ("PENERGY", 60), ("PFOOD", 20));
		Play("GameManager LevelRestart", "frames 2");
		// Leaving saves at least 50, 75 and 50, so 30, 60 and 20 are raised to those floors.
		Assert.Equal(new[] { 50, 75, 50, 2 }, new[] { PlayerPrefs.GetInt("PHEALTH"), PlayerPrefs.GetInt("PENERGY"), PlayerPrefs.GetInt("PFOOD"), PlayerPrefs.GetInt("LevelCurrent") });
		Assert.Equal(new[] { 50, 75, 50 }, new[] { Pc.barHealth.pcur, Pc.barEnergy.pcur, Pc.barFood.pcur });

		Play("GameManager LevelNext", "frames 2");
		Assert.Equal("Kill whale", Get<Text>("TextMission").text);

		Play("GameManager LoadMenu", "frames 2");
		Assert.Equal(new Vector2(0f, 0f), Get<RectTransform>("MainMenu").anchoredPosition);
		Assert.Equal(new Vector2(10000f, 0f), Get<RectTransform>("LevelMenu").anchoredPosition);

		Program.Boot("game");
		// LoadMenulLevel, spelled as the command is, opens the level menu.
		Play("GameManager LoadMenulLevel", "frames 2");
		Assert.Equal(new Vector2(0f, 0f), Get<RectTransform>("LevelMenu").anchoredPosition);
	}

	[Fact]
	public void J13_EvolveBuysWithXPAndTheNextStageStartsWithIt()
	{
		Boot("game", ("LevelCurrent", 1));
		Play("GameManager ChangeState Play");
		Pc.healthCurrent = 70;
		Pc.foodCurrent = 60;
		Pc.counterBoat = 3;
		Pc.SetXP(190);
		Play("frames 1");
		// Two food buys take 100 XP: 190 to 90.
		Play("GameManager BuyXP food", "GameManager BuyXP food");
		Assert.Equal((90, 65), (Gm.playerInfo.XP, Pc.barFoodE.pcur));
		Assert.Equal("XP 90", Get<Text>("EvolveXP").text);
		// A health buy and an energy buy take 70 XP and add 5 each.
		Play("GameManager BuyXP health", "GameManager BuyXP energy");
		Assert.Equal((20, 75, 85), (Gm.playerInfo.XP, Pc.barHealthE.pcur, Pc.barEnergyE.pcur));
		// With energy already at max, a buy costs nothing.
		Pc.barEnergyE.SetCurrent(100);
		Play("GameManager BuyXP energy");
		Assert.Equal((20, 100), (Gm.playerInfo.XP, Pc.barEnergyE.pcur));

		Play("GameManager LevelNext", "frames 2");
		Assert.Equal("Find and eat fish", Get<Text>("TextMission").text);
		// The next stage starts with the bought values.
		Assert.Equal(new[] { 75, 85, 65 }, new[] { Pc.barHealth.pcur, Pc.barEnergy.pcur, Pc.barFood.pcur });
	}

	[Fact]
	public void J14_HurtBotChasesAndBites()
	{
		Boot("game", ("LevelCurrent", 2));
		BotController shark = Get<BotController>("BotShark");
		shark.healthCurrent = 15;
		// Health 15 of 20 makes the bot hurt, so it chases. It starts 15 ahead on z.
		shark.transform.position = Player.position + new Vector3(0f, 0f, 15f);
		// The stick is held a hair off centre, so energy does not grow at rest while waiting.
		Play("GameManager SetJoy 0,-0.0001");
		(int health, int energy) = (Pc.healthCurrent, Pc.energyCurrent);
		string said = "";
		// Stops at the first bite, capped at 1200 frames.
		for (int i = 0; i < 1200 && Pc.healthCurrent == health; i++)
		{
			said += Play("frames 1");
		}
		// A bite costs 2 health and 2 energy.
		Assert.Equal((health - 2, energy - 2), (Pc.healthCurrent, Pc.energyCurrent));
		// The shark turns to yaw 180 to face the player behind it.
		Assert.InRange(shark.transform.rotation.eulerAngles.y, 179f, 181f);
		Assert.Contains("[sound] soundPunch", said);
		// A bite sets red to 0.5. Out of reach it fades to 0.25 in 30 frames and stops at 0.
		Assert.Equal(0.5f, Get<Image>("FadeRed").color.a, 2);
		shark.transform.position = Player.position + new Vector3(0f, 0f, 40f);
		Play("frames 30");
		Assert.Equal(0.25f, Get<Image>("FadeRed").color.a, 2);
		Play("frames 31");
		Assert.Equal(0f, Get<Image>("FadeRed").color.a);
	}

	[Fact]
	public void J14_HealthBarFollowsAndDeadBotsRewardThenGo()
	{
		Boot("game", ("LevelCurrent", 2));
		BotController shark = Get<BotController>("BotShark");
		HealthIndicator bar = shark.transform.Find("HealthBar").GetComponent<HealthIndicator>();
		// Health 9 of 20 shows 5 of 10 segments. Each back shows where its segment is hidden.
		shark.healthCurrent = 9;
		Play("frames 1");
		Assert.Equal(new[] { true, true, true, true, true, false, false, false, false, false }, bar.ind.Select(s => s.activeSelf));
		Assert.Equal(bar.ind.Select(s => !s.activeSelf), bar.indb.Select(s => s.activeSelf));

		shark.healthCurrent = 0;
		Get<BotController>("BotWhale").healthCurrent = 0;
		Play("frames 1");
		// The two kills bring XP to 80 and count one shark and one whale.
		Assert.Equal((80, 1, 1), (Gm.playerInfo.XP, Pc.counterShark, Pc.counterWhale));
		Assert.True(Get<Rigidbody>("BotWhale").useGravity);
		// The dead whale sinks and is removed between frames 1490 and 1510.
		Play("frames 1490");
		Assert.NotNull(GameObject.Find("BotWhale"));
		Play("frames 20");
		Assert.Null(GameObject.Find("BotWhale"));
	}

	[Fact]
	public void J15_ShooterFiresInRangeAndBulletsHitOrExpire()
	{
		Boot("game", ("LevelCurrent", 2));
		Vector3 shooter = Obj("Shooter").transform.position;
		// 81 away there is no shot in 150 frames, and 79 away one fires.
		Player.position = shooter + new Vector3(0f, 0f, 81f);
		Play("frames 150");
		Assert.Null(GameObject.Find("Bullet(Clone)"));

		Player.position = shooter + new Vector3(0f, 0f, 79f);
		Play("frames 1");
		Transform bullet = GameObject.Find("Bullet(Clone)").transform;
		Player.position = shooter + new Vector3(0f, 0f, -85f);
		Vector3 start = bullet.position;
		// The bullet flies about 183 units in 110 frames and is gone within 12 more.
		Play("frames 110");
		Assert.InRange(Vector3.Distance(start, bullet.position), 182f, 185f);
		Play("frames 12");
		Assert.True(bullet == null);

		// A hit costs 2 health, plays soundWhale, starts the red fade and removes the bullet.
		Player.position = shooter + new Vector3(0f, 0f, 5f);
		int health = Pc.healthCurrent;
		string said = "";
		for (int i = 0; i < 130 && Pc.healthCurrent == health; i++)
		{
			said += Play("frames 1");
		}
		Assert.Equal(health - 2, Pc.healthCurrent);
		Assert.Contains("[sound] soundWhale", said);
		Assert.True(Get<FadeRed>("FadeRed").on);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
	}

	[Fact]
	public void J16_MouthEatsABoatOnceAndItSinksAndGoes()
	{
		Boot("game", ("LevelCurrent", 2));
		BotBoat boat = Get<BotBoat>("Boat1");
		(int health, int energy, int food) = (Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent);
		// The mouth 2.5 ahead reaches z = 11.5, inside the boat at z = 12.
		Player.position = new Vector3(0f, -1.5f, 9f);
		string said = Play("frames 1");
		// One boat leaves counterBoat at 2 and XP at 30, and gives +5, +5, +10.
		Assert.Equal((2, 30), (Pc.counterBoat, Gm.playerInfo.XP));
		Assert.Equal((health + 5, energy + 5, food + 10), (Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent));
		Assert.True(boat.g1 == null && boat.g2 == null);
		Assert.Equal(2, Engine.Objects.Count(g => g.name == "Blood(Clone)"));
		Assert.Contains("soundScream", said);
		Assert.Contains("soundEat", said);
		Assert.Contains("soundPunch", said);
		Assert.True(boat.GetComponent<Rigidbody>().useGravity);

		Transform blood = Engine.Objects.First(g => g.name == "Blood(Clone)").transform;
		float y = blood.position.y;
		Play("frames 10");
		Assert.True(blood.position.y > y);
		// The shark leaps above the player, then comes back, while the blood rises and falls.
		Assert.True(Obj("PlayerShark").transform.position.y > Player.position.y + 1f);
		y = blood.position.y;
		Play("frames 50");
		Assert.True(blood.position.y < y);
		Assert.Equal(Player.position, Obj("PlayerShark").transform.position);

		// Leaving and entering again does not count the eaten boat twice.
		Player.position = new Vector3(0f, -1.5f, 0f);
		Play("frames 1");
		Player.position = new Vector3(0f, -1.5f, 9f);
		Play("frames 70");
		Assert.Equal(2, Pc.counterBoat);
		Assert.True(blood == null);
		Assert.Null(GameObject.Find("Boat1"));
	}

	[Fact]
	public void J17_WalkersFollowTheChainAndStopIdlersStay()
	{
		Boot("game", ("LevelCurrent", 2));
		Assert.False(Get<Renderer>("Node1").enabled);
		Assert.Equal("FemaleWalk", Get<Animator>("Walker").clip);
		Assert.Equal("NPcLookingAround", Get<Animator>("Idler").clip);
		Assert.Equal("Node1", Play("Walker FindStartNode").Trim());

		// Walker and Runner end the chain at Node4 (60, 1, 30) and stop.
		Play("frames 900");
		Assert.Null(Get<AI>("Walker").curNode);
		Assert.Null(Get<AI>("Runner").curNode);
		Vector3 end = Obj("Walker").transform.position;
		Assert.InRange(Vector3.Distance(end, new Vector3(60f, 1f, 30f)), 0f, 2f);
		Play("frames 60");
		Assert.Equal(end, Obj("Walker").transform.position);
		Assert.Equal(new Vector3(65f, 1f, 25f), Obj("Idler").transform.position);
	}

	[Fact]
	public void J18_CarIsPushedAfterTheSharkEnteredAndKillsOnTouch()
	{
		Boot("game", ("LevelCurrent", 2));
		Assert.False(Get<Renderer>("CarMarker1").enabled);
		Transform car = Obj("Car").transform;
		Transform fish = Obj("BotFishes").transform;
		// The fish in the trigger before the shark has entered leaves the car at 48.
		fish.position = new Vector3(35f, -1.5f, 0f);
		Play("frames 1");
		Assert.Equal(48f, car.position.x, 3);

		fish.position = new Vector3(0f, -20f, 0f);
		// The mouth at z = -3.5 reaches the trigger of radius 3 at z = 0. From then on the car
		// moves 1 per frame.
		Player.position = new Vector3(35f, -1.5f, -6f);
		Play("frames 1");
		Assert.Equal(49f, car.position.x, 3);
		fish.position = new Vector3(35f, -1.5f, 0f);
		Play("frames 1");
		Assert.Equal(50f, car.position.x, 3);

		// Touching the car loses the stage.
		Player.position = car.position - new Vector3(0f, 0f, 2.5f);
		Play("frames 2");
		Assert.Equal(GameManager.GameState.Lose, Gm.gameState);
	}

	[Fact]
	public void J19_LodInitAndPinnedElement()
	{
		Boot("game", ("LevelCurrent", 2));
		// Rock2 is about 91 from z = 80, beyond 60, so it is hidden.
		Play("frames 3");
		Assert.True(Obj("Rock1").activeSelf);
		Assert.False(Obj("Rock3").activeSelf);
		Player.position = new Vector3(0f, -1.5f, 80f);
		Play("frames 3");
		Assert.True(Obj("Rock3").activeSelf);
		Assert.False(Obj("Rock2").activeSelf);

		Assert.Equal(new Vector3(5f, -6f, 5f), Obj("Seaweed(Clone)").transform.position);
		Assert.Single(Engine.Objects, g => g.name.StartsWith("Seaweed"));

		// The pinned element snaps back to (0, 0) within a frame.
		Get<RectTransform>("Pin").anchoredPosition = new Vector2(30f, 40f);
		Play("frames 1");
		Assert.Equal(new Vector2(0f, 0f), Get<RectTransform>("Pin").anchoredPosition);
	}
}
