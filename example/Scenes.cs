// The scenes "menu" and "game" as the engine's editor would hold them, built in code. Art is
// blank placeholder sprites named for what they show.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Parent is set before localPosition so x, y and z are local; the parent setter keeps world
	/// position, so the reverse order would turn them into world coordinates.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Ui(string name, Transform parent, float x = 0f, float y = 0f)
	{
		GameObject go = Make(name, parent);
		// The RectTransform replaces the plain Transform, keeping its parent and local values;
		// anchoredPosition then writes x and y and keeps z.
		go.AddComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
		return go;
	}

	static Text Label(string name, Transform parent, string text, float x = 0f, float y = 0f)
	{
		Text label = Ui(name, parent, x, y).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(string name, Transform parent, Sprite sprite, float x = 0f, float y = 0f)
	{
		Image image = Ui(name, parent, x, y).AddComponent<Image>();
		// A null sprite with the default opaque color keeps the image out of Program.Show, which
		// lists only images with a sprite or an alpha strictly between 0 and 1.
		image.sprite = sprite;
		return image;
	}

	static Sprite Art(string name) => new Sprite { name = name };

	/// <summary>
	/// Indices 0 to 3 are named for that many stars, and index 4 for the locked case.
	/// </summary>
	static Sprite[] Stars() => new[] { Art("0 stars"), Art("1 star"), Art("2 stars"), Art("3 stars"), Art("no stars (locked)") };

	/// <summary>
	/// The collider goes on before T, so it is already attached when AddComponent&lt;T&gt; calls
	/// Engine.Wake; Renderer serves as T for plain scenery.
	/// </summary>
	static T Sphere<T>(GameObject go, float radius, bool trigger) where T : Component, new()
	{
		SphereCollider sphere = go.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = trigger;
		return go.AddComponent<T>();
	}

	/// <summary>Main menu on screen, level select with a button per level, and the loading text.</summary>
	public static void Menu()
	{
		Transform canvas = Ui("Canvas", null).transform;
		GameObject main = Ui("MainMenu", canvas);
		Label("Title", main.transform, "Main menu: Play, Survival, More games");
		GameObject levels = Ui("LevelMenu", canvas);
		Sprite button = Art("level button");
		GameObject[] buttons = new GameObject[10];
		for (int i = 0; i < buttons.Length; i++)
		{
			// Two rows of five, 200 apart: i = 7 gives x = -400 + 200 * 2 = 0 and y = 100 - 200 *
			// 1 = -100, with the label 8.
			Image image = Picture("Level" + (i + 1), levels.transform, button, -400f + 200f * (i % 5), 100f - 200f * (i / 5));
			Picture("Image", image.transform, null, 0f, -60f);
			Label("Text", image.transform, (i + 1).ToString());
			buttons[i] = image.gameObject;
		}
		Text loading = Label("TextLoading", canvas, "Loading...");
		// Disabled, not deactivated: Find still reaches the object, but Program.Show skips the
		// text.
		loading.enabled = false;
		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		menu.MainMenu = main.GetComponent<RectTransform>();
		menu.LevelMenu = levels.GetComponent<RectTransform>();
		menu.blocked = Art("locked button");
		menu.star = Stars();
		menu.lvlButton = buttons;
		menu.textLoading = loading.gameObject;
		// Matches the ten buttons built above.
		menu.playerInfo.LevelMax = 10;
	}

	static Bar MakeBar(string name, Transform parent, Color color, int max, float y)
	{
		// Bars sit 300 left on their parent; Back and Fill have no sprite, and Program.Show
		// reports the bar as pcur/pmax.
		GameObject go = Ui(name, parent, -300f, y);
		Bar bar = go.AddComponent<Bar>();
		bar.barColor = color;
		bar.pmax = max;
		bar.BarBack = Picture("Back", go.transform, null).gameObject;
		bar.BarIndicator = Picture("Fill", go.transform, null).gameObject;
		return bar;
	}

	static void Boat(string name, float z, GameObject blood)
	{
		GameObject boat = Make(name, null, 0f, 0f, z);
		// Gravity is off and the sphere of radius 2 is solid; the same blood object goes to every
		// boat.
		boat.AddComponent<Rigidbody>().useGravity = false;
		BotBoat botBoat = Sphere<BotBoat>(boat, 2f, false);
		botBoat.g1 = Make("People", boat.transform, -0.6f, 1f, 0f);
		botBoat.g2 = Make("People", boat.transform, 0.6f, 1f, 0f);
		botBoat.p = blood;
	}

	static void Bot(string name, float z, int health, bool shark)
	{
		// Both bots share the tag botwhale and start at x -25, depth -1.5, differing only in z,
		// health and the shark flag.
		GameObject bot = Make(name, null, -25f, -1.5f, z, "botwhale");
		bot.AddComponent<Rigidbody>().useGravity = false;
		BotController botc = Sphere<BotController>(bot, 2f, false);
		botc.runSpeed = 2f;
		botc.healthMax = health;
		botc.head = Make("Head", bot.transform, 0f, 0f, 2f);
		botc.shark = shark;
		botc.sharkanim = shark ? bot.AddComponent<Animator>() : null;
		HealthIndicator bar = Make("HealthBar", bot.transform, 0f, 3f, 0f).AddComponent<HealthIndicator>();
		bar.botc = botc;
		bar.ind = new GameObject[10];
		bar.indb = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Each segment shares its spot with its back: x = 0.2 * i - 1 runs from -1 for i = 0
			// to 0.8 for i = 9, 3 above the bot.
			bar.ind[i] = Make("Segment" + i, bar.transform, 0.2f * i - 1f, 0f, 0f);
			bar.indb[i] = Make("SegmentBack" + i, bar.transform, 0.2f * i - 1f, 0f, 0f);
		}
	}

	static GameObject Node(string name, float x, float z)
	{
		GameObject node = Make(name, null, x, 1.6f, z, "Node");
		node.AddComponent<Renderer>();
		node.AddComponent<Waypoint>();
		return node;
	}

	static AI Walker(string name, float x, float z, int animType, GameObject start)
	{
		GameObject walker = Make(name, null, x, 1f, z);
		// Type 3, the Runner in this scene, gets no Animator.
		if (animType != 3)
		{
			walker.AddComponent<Animator>();
		}
		AI ai = Sphere<AI>(walker, 0.5f, false);
		ai.animType = animType;
		ai.speed = 3f;
		ai.damping = 4f;
		ai.curNode = start;
		return ai;
	}

	/// <summary>The stage: the shark with its mouth, HUD and screens, and within a short swim of the
	/// spawn points L1TR (boats ahead) and L2TR (food ahead, the car to its right): bots, a shooter,
	/// walkers, scenery and helpers.</summary>
	public static void Game()
	{
		foreach (string sound in new[] { "soundWhale", "soundPunch", "soundPunch2", "soundEat", "soundScream", "soundCoin", "soundWin" })
		{
			// AudioSource.Play here only records the play and prints [sound] with this object's
			// name.
			Make(sound).AddComponent<AudioSource>();
		}

		GameObject player = Make("Player");
		// Unlike the boats and bots, the player keeps gravity on, and its solid sphere of radius
		// 1.5 is added without Sphere.
		player.AddComponent<Rigidbody>();
		player.AddComponent<SphereCollider>().radius = 1.5f;
		GameObject shark = Make("PlayerShark", player.transform);
		shark.AddComponent<Animator>();
		// A trigger sphere of radius 1, 2.5 ahead of the shark's origin, tagged playercat.
		PlayerTriggerCollider mouth = Sphere<PlayerTriggerCollider>(Make("Mouth", shark.transform, 0f, 0f, 2.5f, "playercat"), 1f, true);
		Make("Camera", player.transform, 0f, 4f, -12f);
		optimizeLOD lod = Make("LOD", player.transform).AddComponent<optimizeLOD>();
		lod.dist = 60f;
		lod.iupd = 2;
		lod.on = true;
		Transform l1 = Make("L1TR", null, 0f, -1.5f, 0f).transform;
		Transform l2 = Make("L2TR", null, 20f, -1.5f, 0f).transform;

		Transform canvas = Ui("Canvas", null).transform;
		GameObject screenGame = Ui("ScreenGame", canvas);
		Transform hud = screenGame.transform;
		// The HUD bars stack 30 apart from height 300 down to 210, each with a maximum of 100.
		Bar barHealth = MakeBar("BarHealth", hud, new Color(1f, 0f, 0f, 1f), 100, 300f);
		Bar barEnergy = MakeBar("BarEnergy", hud, new Color(1f, 1f, 0f, 1f), 100, 270f);
		Bar barFood = MakeBar("BarFood", hud, new Color(0f, 1f, 0f, 1f), 100, 240f);
		Bar barAir = MakeBar("BarAir", hud, new Color(0f, 0f, 1f, 1f), 100, 210f);
		Text counterXP = Label("CounterXP", hud, "0", 300f, 300f);
		Text counterLevel = Label("CounterLEVEL", hud, "1", 300f, 270f);
		Text textMission = Label("TextMission", hud, "", 0f, 300f);
		GameObject gameMenu = Ui("GameMenu", hud, 300f, 200f);
		Picture("btnMis", gameMenu.transform, Art("mission button"));
		GameObject joystick = Ui("Single Joystick", hud, -300f, -200f);
		// Fully transparent, so Program.Show prints alpha 0.
		Ui("SingleJoyBack", joystick.transform).AddComponent<GUITexture>().color = new Color(1f, 1f, 1f, 0f);
		GameObject btnFood = Picture("btnFood", hud, Art("eat button"), 300f, -200f).gameObject;
		// Inactive, so Find and Program.Show miss it until SetActive(true).
		btnFood.SetActive(false);
		Ui("Pin", hud, 50f, 50f).AddComponent<CreateOnAwake>();
		GameObject textOOO = Label("TextOOO", hud, "Out of air!").gameObject;
		textOOO.SetActive(false);
		GameObject fader2 = Ui("Fader2", hud);
		GameObject screenPause = Ui("ScreenPause", canvas);
		Text textMiss = Label("TextMiss", screenPause.transform, "");
		// The pause, win and lose screens start inactive, which makes their children inactive in
		// hierarchy too, so Find cannot reach them by name.
		screenPause.SetActive(false);
		GameObject screenWin = Ui("ScreenWin", canvas);
		Picture("Image", screenWin.transform, null, 0f, 200f);
		Text winXP = Label("WinXP", screenWin.transform, "", 0f, 100f);
		Text evolveXP = Label("EvolveXP", screenWin.transform, "", 0f, 0f);
		Bar barHealthE = MakeBar("BarHealthE", screenWin.transform, new Color(1f, 0f, 0f, 1f), 100, -50f);
		Bar barEnergyE = MakeBar("BarEnergyE", screenWin.transform, new Color(1f, 1f, 0f, 1f), 100, -80f);
		Bar barFoodE = MakeBar("BarFoodE", screenWin.transform, new Color(0f, 1f, 0f, 1f), 100, -110f);
		screenWin.SetActive(false);
		GameObject screenLose = Ui("ScreenLose", canvas);
		Label("TextLose", screenLose.transform, "You died");
		screenLose.SetActive(false);
		GameObject tutorial = Ui("TUTOR1", canvas);
		tutorial.AddComponent<TutorSc>();
		Label("TextTutorial", tutorial.transform, "Steer with the stick, swim, attack and eat");
		GameObject fadeRed = Ui("FadeRed", canvas);
		// Alpha 0 keeps the overlay out of Program.Show, which lists alphas strictly between 0 and
		// 1.
		fadeRed.AddComponent<Image>().color = new Color(1f, 0f, 0f, 0f);
		FadeRed fade = fadeRed.AddComponent<FadeRed>();
		fade.color = new Color(1f, 0f, 0f, 0f);
		fade.speed = 1f;

		GameObject manager = Make("GameManager");
		GameManager gm = manager.AddComponent<GameManager>();
		gm.screenGame = screenGame;
		gm.screenPause = screenPause;
		gm.screenWin = screenWin;
		gm.screenLose = screenLose;
		gm.PL = player;
		gm.star = Stars();
		// PlayerController lives on the GameManager object, not on Player, and gets the player and
		// its shark through the fields below.
		PlayerController pc = manager.AddComponent<PlayerController>();
		pc.player = player;
		pc.whale = shark;
		pc.h = -0.5f;
		pc.runSpeed = 2f;
		pc.turnSpeed = 2f;
		pc.attackSpeed = 1f;
		pc.jumpSpeed = 1f;
		pc.healthMax = 100;
		pc.energyMax = 100;
		pc.foodMax = 100;
		pc.barHealth = barHealth;
		pc.barEnergy = barEnergy;
		pc.barFood = barFood;
		pc.barAir = barAir;
		pc.barHealthE = barHealthE;
		pc.barEnergyE = barEnergyE;
		pc.barFoodE = barFoodE;
		pc.counterXP = counterXP;
		pc.counterLEVEL = counterLevel;
		pc.winXP = winXP;
		pc.evolveXP = evolveXP;
		pc.PTC = mouth;
		pc.btnFood = btnFood;
		pc.L1TR = l1;
		pc.L2TR = l2;
		pc.textmission = textMission.gameObject;
		pc.TEXTMISS = textMiss;
		pc.TextOOO = textOOO;
		pc.fader2 = fader2;

		GameObject blood = Engine.Prefab(Make("Blood"));
		blood.AddComponent<TimeLife>();
		Boat("Boat1", 12f, blood);
		Boat("Boat2", 24f, blood);
		Sphere<Renderer>(Make("BotFishes", null, 20f, -1.5f, 10f, "food"), 1f, false);
		Sphere<Renderer>(Make("Meat", null, 20f, -1.5f, 20f, "foodr"), 1f, false);
		// The shark bot has 20 health at z 0 and the whale bot 10 at z 15.
		Bot("BotShark", 0f, 20, true);
		Bot("BotWhale", 15f, 10, false);

		GameObject bullet = Engine.Prefab(Make("Bullet"));
		Sphere<Bullet>(bullet, 0.5f, true);
		// Stands 90 behind the origin along z.
		BotAttack shooter = Make("Shooter", null, 0f, -1.5f, -90f).AddComponent<BotAttack>();
		shooter.bullet = bullet;
		shooter.speed = 2f;

		GameObject car = Make("Car", null, 48f, -1f, 0f, "car");
		// Turned 90 degrees about Y: rotating (0, 0, 1) by this gives (1, 0, 0), so its forward is
		// +x and Program.Show prints turned (0, 90, 0).
		car.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Sphere<Renderer>(car, 2f, false);
		// A trigger of radius 3 at x 35, 13 short of the car; the markers sit at x 40, z 5 and -5.
		CarTrigger carTrigger = Sphere<CarTrigger>(Make("CarTrigger", null, 35f, -1.5f, 0f), 3f, true);
		carTrigger.car = car;
		carTrigger.carm = new[] { Make("CarMarker1", null, 40f, -1f, 5f), Make("CarMarker2", null, 40f, -1f, -5f) };
		foreach (GameObject marker in carTrigger.carm)
		{
			marker.AddComponent<Renderer>();
		}

		// Built from last to first so each possibleNodes points at an existing node: Node1 to
		// Node2 to Node3 to Node4, corners of a 10-unit square, with Node4 linking nowhere.
		GameObject node4 = Node("Node4", 60f, 30f);
		GameObject node3 = Node("Node3", 70f, 30f);
		node3.GetComponent<Waypoint>().possibleNodes = node4;
		GameObject node2 = Node("Node2", 70f, 20f);
		node2.GetComponent<Waypoint>().possibleNodes = node3;
		GameObject node1 = Node("Node1", 60f, 20f);
		node1.GetComponent<Waypoint>().possibleNodes = node2;
		Walker("Walker", 60f, 16f, 0, node1);
		Walker("Runner", 72f, 24f, 3, node3);
		// Idler starts with no node.
		Walker("Idler", 65f, 25f, 1, null);

		// Rock1 and Rock2 lie about 15.4 from the player's start and Rock3 about 100.2, beyond the
		// 60 set as lod.dist.
		Sphere<Renderer>(Make("Rock1", null, 10f, -6f, 10f, "lodobj"), 1f, false);
		Sphere<Renderer>(Make("Rock2", null, -10f, -6f, -10f, "lodobj"), 1f, false);
		Sphere<Renderer>(Make("Rock3", null, 0f, -6f, 100f, "lodobj"), 1f, false);
		GameObject seaweed = Engine.Prefab(Make("Seaweed", null, 5f, -6f, 5f));
		Sphere<Renderer>(seaweed, 0.5f, false);
		// The seaweed object is the only entry in Init.gos.
		Make("Init").AddComponent<Init>().gos = new[] { seaweed };
	}
}
