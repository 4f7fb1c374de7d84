// The start: does Unity's part through the engine stand-in in stubs/. Each scene is built in code,
// its fields set as the Inspector would; frames, keys, clicks and messages are driven and printed.
// The tests build their scenes here too.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder calls Engine.NewScene, which clears the static scene, pending Invokes, Destroys and
/// log, then creates the objects and sets the script's fields by hand; it returns the script so
/// Main or a test can drive it.
/// </summary>
public static class Scenes
{
	// A frame of 1/32 s, which sums exactly in floats.
	public const float Frame = 1f / 32f;

	public static void Run(float seconds)
	{
		// Runs ceil(seconds / Frame) frames: Run(1f) is exactly 32 frames, while Run(5.1f) gives
		// 163.2, hence 164 frames or 5.125 s, just past the five-second mark.
		for (int i = 0; i < seconds / Frame; i++)
			Engine.Step(Frame);
	}

	static GameObject Hidden(string name)
	{
		// The constructor already puts the object in the scene; hiding it before any component is
		// added means Attach wakes none of them until it is shown.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static MainMenuScript MainMenu()
	{
		Engine.NewScene();
		// AddComponent wakes the script at once, running any Awake and OnEnable before the fields
		// below are set, so only Start, on the first Engine.Step, sees them.
		MainMenuScript menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
		menu.buttons = new[] { new GameObject("ButtonPlay"), new GameObject("ButtonMore"), new GameObject("ButtonExit") };
		menu.manuText = new GameObject("Title");
		menu.manutextVS = new GameObject("TitleVS");
		// hideAll holds the three buttons, then the title, then the VS title, the order in which
		// Main prints them.
		menu.hideAll = menu.buttons.Append(menu.manuText).Append(menu.manutextVS).ToArray();
		menu.exitDia = Hidden("ExitDialog");
		menu.loading = Hidden("Loading");
		return menu;
	}

	public static Exc_LevelSelection LevelSelection(int totalLevels)
	{
		Engine.NewScene();
		Exc_LevelSelection selection = new GameObject("LevelSelection").AddComponent<Exc_LevelSelection>();
		selection.totalLevels = totalLevels;
		selection.Levelpage1 = new GameObject("Levelpage1");
		selection.Levelpage2 = Hidden("Levelpage2");
		selection.loading = Hidden("Loading");
		selection.newImage = new Sprite();
		// Fifteen level buttons are built whatever totalLevels is, each with an Image beside its
		// Button.
		selection.levels = new Button[15];
		for (int i = 0; i < selection.levels.Length; i++)
		{
			GameObject level = new GameObject("Level" + (i + 1));
			level.AddComponent<Image>();
			selection.levels[i] = level.AddComponent<Button>();
			// Every button starts disabled; the tests count the ones enabled after the first
			// frame.
			selection.levels[i].enabled = false;
		}
		return selection;
	}

	public static endSceneDialogueHandling LevelEnd()
	{
		Engine.NewScene();
		endSceneDialogueHandling dialog = new GameObject("EndDialog").AddComponent<endSceneDialogueHandling>();
		dialog.loading = Hidden("Loading");
		return dialog;
	}

	public static LifeGiven ExtraLife()
	{
		Engine.NewScene();
		GameObject menuGroup = new GameObject("MenuGroup");
		// The menu starts hidden, and GameObject.Find skips inactive objects, so the tests reach
		// it through this field instead.
		menuGroup.AddComponent<MenuScriptCS>().gameOverMenu = Hidden("GameOverMenu");
		menuGroup.AddComponent<ControllerScriptCS>();
		GameObject canvas = new GameObject("GiveLifeCanvas");
		LifeGiven life = canvas.AddComponent<LifeGiven>();
		// The canvas holds LifeGiven itself, so while the canvas is hidden the engine runs none of
		// its Updates, and showing it again calls its OnEnable.
		life.giveLifeCanvas = canvas;
		life.timeText = new GameObject("TimeText").AddComponent<Text>();
		return life;
	}

	public static AIChecking Runner()
	{
		Engine.NewScene();
		GameObject runner = new GameObject("Runner");
		runner.AddComponent<CharacterController>();
		AIChecking ai = runner.AddComponent<AIChecking>();
		ai.moveSpeed = 5f;
		// The waypoints make a path of 4, then 3, then 4 units from the origin, 11 in all; at
		// moveSpeed 5 that is about 2.2 s, some 71 frames, if walked straight.
		ai.Targets = new[] { new GameObject("Waypoint1"), new GameObject("Waypoint2"), new GameObject("Waypoint3") };
		ai.Targets[0].transform.position = new Vector3(0f, 0f, 4f);
		ai.Targets[1].transform.position = new Vector3(3f, 0f, 4f);
		ai.Targets[2].transform.position = new Vector3(3f, 0f, 0f);
		return ai;
	}

	public static bulletInstantiate Turret()
	{
		Engine.NewScene();
		// The prefab is kept out of the scene, so its own destroyBulletAuto never runs;
		// Instantiate gives each clone its own copies of the Rigidbody and destroyBulletAuto.
		GameObject bullet = Engine.Prefab("Bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<destroyBulletAuto>();
		GameObject turret = new GameObject("Turret");
		// LookRotation of +x gives a yaw of atan2(1, 0) = 90 degrees, so the turret's forward is
		// +x, the axis along which the test measures bullets.
		turret.transform.rotation = Quaternion.LookRotation(new Vector3(1f, 0f, 0f));
		bulletInstantiate gun = turret.AddComponent<bulletInstantiate>();
		gun.bullet = bullet;
		gun.source = turret.AddComponent<AudioSource>();
		gun.bulletfire = new AudioClip { name = "bulletfire" };
		return gun;
	}

	public static airInstantiate AirStream()
	{
		Engine.NewScene();
		airInstantiate stream = new GameObject("AirVent").AddComponent<airInstantiate>();
		// The vent keeps the identity rotation, so its forward is +z, the axis of the air velocity
		// the test checks; the prefab stays out of the scene, so only its clones run.
		stream.air = Engine.Prefab("Air");
		stream.air.AddComponent<Rigidbody>();
		return stream;
	}

	public static busMovement Buses()
	{
		Engine.NewScene();
		busMovement trigger = new GameObject("BusTrigger").AddComponent<busMovement>();
		trigger.buses = new[] { new GameObject("Bus1"), new GameObject("Bus2") };
		// The second bus faces -x while the first keeps +z, so after one second at speed 10 the
		// test expects the first at z = 10 and the second at x = -10.
		trigger.buses[1].transform.rotation = Quaternion.LookRotation(new Vector3(-1f, 0f, 0f));
		trigger.speed = 10;
		return trigger;
	}

	public static endSceneHandling Gorilla()
	{
		Engine.NewScene();
		endSceneHandling gorilla = new GameObject("Gorilla").AddComponent<endSceneHandling>();
		gorilla.secondGorilla = Hidden("SecondGorilla");
		return gorilla;
	}

	public static ScreenCap Camera()
	{
		Engine.NewScene();
		return new GameObject("Main Camera").AddComponent<ScreenCap>();
	}

	static void Title(string screen)
	{
		Console.WriteLine("\n== " + screen);
	}

	static void Show(GameObject go)
	{
		// activeSelf reads only the object's own flag, and the position prints with two decimals.
		Console.WriteLine(go.name + (go.activeSelf ? " shown at " : " hidden at ") + go.transform.position);
	}

	public static void Main()
	{
		Title("Main menu");
		// RateUs is set to 1 before the menu exists; the test expects the first frame to reset it
		// to 0.
		PlayerPrefs.SetInt("RateUs", 1);
		MainMenuScript menu = MainMenu();
		Run(5.1f);
		Array.ForEach(menu.hideAll, Show);
		Console.WriteLine("RateUs " + PlayerPrefs.GetInt("RateUs"));
		menu.ButtonExit();
		menu.ButtonExit();
		Show(menu.exitDia);
		menu.ButtonNo();
		Show(menu.buttons[0]);
		menu.ButtonMore();
		menu.ButtonPlay();
		menu.playButton();
		menu.ButtonYes();
		// Engine.Step clears key at the end of the frame, so the key counts as pressed for this
		// one frame only.
		Engine.key = KeyCode.Escape;
		Engine.Step(Frame);

		Title("Level selection");
		// Twelve levels over fifteen buttons; how many open depends on the Level already in
		// PlayerPrefs, which outlives each scene.
		Exc_LevelSelection selection = LevelSelection(12);
		Engine.Step(Frame);
		Console.WriteLine("levels open: " + selection.levels.Count(level => level.enabled));
		selection.RightButton();
		Show(selection.Levelpage2);
		selection.LeftButton();
		selection.OpenLevelb(3);
		selection.ButtonBack();
		selection.OpenLevel(3);

		Title("Level end dialog");
		endSceneDialogueHandling dialog = LevelEnd();
		dialog.OnClickRestartBtn();
		dialog.OnClickNextBtn();
		dialog.OnClickExitbtn();

		Title("Extra-life countdown");
		LifeGiven life = ExtraLife();
		// Six one-second runs of 32 frames each print the countdown text; the test expects the
		// game-over menu to replace the canvas just after five seconds.
		for (int second = 0; second < 6; second++)
		{
			Run(1f);
			Console.WriteLine("countdown " + life.timeText.text);
		}
		// Find returns only active objects, so this relies on the countdown having shown the menu;
		// while the menu is hidden it gives null and Show would throw.
		Show(GameObject.Find("GameOverMenu"));
		// Showing the canvas again wakes LifeGiven, and the test expects the countdown to restart,
		// reading 4 after 1.5 s.
		life.giveLifeCanvas.SetActive(true);
		Run(1.5f);
		Console.WriteLine("enabled again, countdown " + life.timeText.text);

		Title("AI runner");
		AIChecking ai = Runner();
		// Steps until the runner script disables itself, with no frame limit, where the test stops
		// after 200 frames.
		while (ai.enabled)
			Engine.Step(Frame);
		Show(ai.gameObject);

		Title("Turret");
		Turret();
		Run(5.1f);
		// ToArray lists every object still in the scene, live clones included; the prefab is not
		// in the scene, so it never prints.
		Array.ForEach(Engine.scene.ToArray(), Show);

		Title("Air stream");
		AirStream();
		Run(3.1f);
		Array.ForEach(Engine.scene.ToArray(), Show);

		Title("Buses");
		busMovement buses = Buses();
		// SendMessage calls OnTriggerEnter directly on every component of the trigger that has it,
		// here with a bare Collider.
		buses.gameObject.SendMessage("OnTriggerEnter", new Collider());
		Run(1f);
		Array.ForEach(buses.buses, Show);

		Title("End-scene gorilla");
		endSceneHandling gorilla = Gorilla();
		gorilla.gameObject.SendMessage("OnCollisionEnter", new Collision());
		// Destroy takes effect only at the end of a frame, so one step is needed before the scene
		// lists the gorilla as gone.
		Engine.Step(Frame);
		Array.ForEach(Engine.scene.ToArray(), Show);

		Title("Screenshot key");
		Camera();
		for (int shot = 0; shot < 2; shot++)
		{
			// The key is set before each step because Step clears it; two presses give two
			// numbered screenshots.
			Engine.key = KeyCode.Return;
			Engine.Step(Frame);
		}

		Title("Ads");
		AdsTest.InitializAds();
		AdsTest.StartSessionLeadbolt();
		AdsTest.LoadLeadbolt();
		AdsTest.LoadLeadBolt();
		AdsTest._ShowAdMobBanner();
		AdsTest._HideAdMobBanner(true);
		AdsTest._HideAdMobBanner(false);
		AdsTest._ShowAdmobIntertitial();
		AdsTest._ShowChartboostIntertitial();
		AdsTest._ShowLeadboltIntertestial();
		AdsTest._LoadChartboostGameOver();
		// Called twice to show the alternation between Leadbolt and AdMob that the tests check
		// through Adflag.
		AdsTest.LoadAdnetwork();
		AdsTest.LoadAdnetwork();

		Title("Store links and exit alert");
		AdsTest.ExitDialog();
		AdsTest.MoreApps();
		AdsTest.RateUs();
	}
}
