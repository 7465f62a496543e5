// The race scenes (GamePlay_1..4): one builder, the theme only changes the placeholder names.
using UnityEngine;

public static partial class Scenes
{
	static AudioClip[] Clips(string prefix, int count)
	{
		var clips = new AudioClip[count];
		// Names count from 0, unlike Textures: Clips("horn", 5) gives horn0 to horn4.
		for (int i = 0; i < count; i++) clips[i] = new AudioClip(prefix + i);
		return clips;
	}

	// A car prefab: body, shadow, indicators, tail lights and four wheels, linked by Links.
	static Transform CarPrefab(string name, int number, bool opponent, Transform explosion)
	{
		// The car name is also the texture prefix, so Traffic3 gets Traffic3_paint1 to
		// Traffic3_paint8 and Traffic3_tyre1 to Traffic3_tyre8.
		var car = new GameObject(name);
		// The collider and the body mesh have the same 1.8 x 1.2 x 4 size; the shadow is a
		// slightly larger, nearly flat box.
		car.AddComponent<Collider>().bounds = new Bounds(Vector3.zero, new Vector3(1.8f, 1.2f, 4));
		Links links = car.AddComponent<Links>();
		links.actualBody = Mesh("Body", car.transform, new Vector3(1.8f, 1.2f, 4)).transform;
		links.shadow = Mesh("Shadow", car.transform, new Vector3(2, 0.01f, 4.2f)).transform;
		links.rightIndicator = Mesh("RightIndicator", car.transform, new Vector3(0.2f, 0.2f, 0.2f)).transform;
		links.leftIndicator = Mesh("LeftIndicator", car.transform, new Vector3(0.2f, 0.2f, 0.2f)).transform;
		links.taleLights = Mesh("TaleLights", car.transform, new Vector3(1.6f, 0.2f, 0.2f)).transform;
		links.wheels = Group("Wheels", car.transform).transform;
		for (int w = 0; w < 4; w++) Mesh("Wheel" + w, links.wheels, new Vector3(0.4f, 0.6f, 0.6f));
		links.textures = Textures(name + "_paint");
		links.tyres = Textures(name + "_tyre");
		// The vehicle number is passed in and need not match the number in the name.
		links.vehiclenumber = number;
		// Only opponent cars get an AudioSource, a RollOn with the shared explosion, and spinning
		// wheels; player prefabs get none of these, and their explosion argument is null.
		if (opponent)
		{
			car.AddComponent<AudioSource>();
			RollOn roll = car.AddComponent<RollOn>();
			roll.body = links.actualBody;
			roll.shadow = links.shadow;
			roll.explosion = explosion;
			roll.blast = new AudioClip("blast");
			links.wheels.gameObject.AddComponent<RotateWithSpeed>();
		}
		return Engine.Prefab(car).transform;
	}

	static Transform Prefab(string name, Vector3 size)
	{
		// Makes a bare prefab whose collider copies the renderer's bounds, and so its size; the
		// object has no parent.
		Renderer r = new GameObject(name).AddComponent<Renderer>();
		r.bounds = new Bounds(Vector3.zero, size);
		r.gameObject.AddComponent<Collider>().bounds = r.bounds;
		return Engine.Prefab(r.gameObject).transform;
	}

	static void Race(int theme)
	{
		// The theme is 1 to 4, from Register; it changes only the music, road and tree names.
		Transform labelPrefab = LabelPrefab();
		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<AudioSource>();
		// The camera follows an empty CameraTarget object rather than a car.
		camera.AddComponent<SmoothFollowCopy>().target = Group("CameraTarget").transform;
		GamePlay game = camera.AddComponent<GamePlay>();
		game.blastSound = new AudioClip("blast");
		game.brakeSound = new AudioClip("brake");
		game.brake222Sound = new AudioClip("brake222");
		game.textSound = new AudioClip("text");
		game.impactSound = new AudioClip("impact");
		game.horns = Clips("horn", 5);
		game.airSounds = Clips("air", 4);
		game.bgMusic = new AudioClip("raceMusic" + theme);
		game.carEffect = new AudioClip("engine");
		game.highscoreSound = new AudioClip("highscore");
		game.cashIncreaseSound = new AudioClip("cashIncrease");
		game.cashBonus = new AudioClip("cashBonus");
		game.sparkSound = new AudioClip("spark");
		game.spark = Prefab("Spark", new Vector3(0.2f, 0.2f, 0.2f));
		game.bigSpark = Prefab("BigSpark", new Vector3(1, 1, 1));
		// Both road prefabs are 9 wide and 42 long, one per theme name.
		game.roadPrefab = Prefab("Road_theme" + theme, new Vector3(9, 0.1f, 42));
		game.roadPrefab222 = Prefab("Road222_theme" + theme, new Vector3(9, 0.1f, 42));
		game.treePrefab = new Transform[10];
		// Ten tree prefabs per theme, named Tree0_theme1 to Tree9_theme1 for theme 1.
		for (int i = 0; i < 10; i++) game.treePrefab[i] = Prefab("Tree" + i + "_theme" + theme, new Vector3(1.5f, 4, 1.5f));
		// A single explosion prefab is shared by all 13 opponent prefabs.
		Transform explosion = Prefab("Explosion", new Vector3(2, 2, 2));
		game.oppVehiclePrefab = new Transform[13];
		// The numbers wrap after ten: Traffic1 to Traffic10 get 1 to 10, and Traffic11 to
		// Traffic13 get 1 to 3 again; i = 12 gives Traffic13 with number 3.
		for (int i = 0; i < 13; i++) game.oppVehiclePrefab[i] = CarPrefab("Traffic" + (i + 1), i % 10 + 1, true, explosion);
		game.plrVehiclePrefab = new Transform[8];
		// The player cars' numbers match their names, Car1 to Car8 numbered 1 to 8.
		for (int i = 0; i < 8; i++) game.plrVehiclePrefab[i] = CarPrefab("Car" + (i + 1), i + 1, false, null);
		// Eight opponent Vehicle objects and one for the player, each freshly made.
		game.opponents = new Vehicle[8];
		for (int i = 0; i < 8; i++) game.opponents[i] = new Vehicle();
		game.player = new Vehicle();
		// The five label slots are only allocated here; every entry starts null.
		game.popUpLabels = new AKLabel[5];
		game.font = new Font("font");
		game.labelPrefab = labelPrefab;
		// The tyre marks have no parent and sit at the root of the scene.
		game.tyremarkright = Mesh("TyreMarkRight", null, new Vector3(0.3f, 0.01f, 2)).transform;
		game.tyremarkleft = Mesh("TyreMarkLeft", null, new Vector3(0.3f, 0.01f, 2)).transform;
		game.scoreBoard = Group("ScoreBoard").transform;
		Gui("ScoreBoardBackground", "scoreBoard", 190, 280, 100, 35, 2, game.scoreBoard);
		game.hideBg = Gui("HideBg", "dim", 0, 0, 480, 320, 9).transform;

		// The continue alert is at z 6; the heart sits above it at z 7 with no parent, while the
		// keys button and the three buttons below are children of the alert.
		game.keysAlert = Gui("ContinueAlert", "continueAlert", 90, 60, 300, 200, 6).transform;
		game.keysHeart = Gui("ContinueHeart", "heart", 110, 180, 50, 50, 7).transform;
		game.keysButton = Gui("KeysButton", "keys", 300, 200, 60, 30, 7, game.keysAlert).transform;
		Button<btn_GameContinue>("Continue", "continue", 130, 80, 90, 40, 7, game.keysAlert);
		Button<btn_GameCancel>("CancelContinue", "cancel", 260, 80, 90, 40, 7, game.keysAlert);
		Button<btn_GameBuy>("BuyKeys", "buyKeys", 195, 130, 90, 40, 7, game.keysAlert);

		// The stats panel is at z 4 with its buttons and stamps at 5 and 6; PlayAgain's glow is
		// reached through its GUITexture, which shares an object with the script.
		game.alert = Gui("Stats", "stats", 60, 40, 360, 260, 4);
		game.btn1 = ZoomButton<btn_StartGame_111>("PlayAgain", 21, 160, 50, null, 5).GetComponent<GUITexture>();
		game.btn1.GetComponent<btn_StartGame_111>().glowTexture = Tex("playAgain_glow");
		game.btn2 = ZoomButton<btn_GameGarage>("StatsGarage", 20, 240, 50, null, 5).GetComponent<GUITexture>();
		game.btn3 = ZoomButton<btn_GameMainMenu>("StatsMainMenu", 19, 320, 50, null, 5).GetComponent<GUITexture>();
		game.stats0 = Gui("YourScore", "yourScore", 80, 180, 150, 60, 5);
		game.stats4 = Gui("TotalCash", "totalCash", 80, 110, 150, 50, 5);
		game.bestScoreStamp = Gui("BestScoreStamp", "bestScore", 240, 180, 80, 60, 6);
		game.leaderboardScrollview = Leaderboard();

		// The pause panel is at z 6 and its buttons at z 7; the main menu and garage buttons reuse
		// serials 19 and 20 from the stats screen.
		btn_PauseGame pause = Button<btn_PauseGame>("Pause", "pause", 440, 280, 30, 30, 3);
		pause.alert = Gui("PausePanel", "pausePanel", 120, 60, 240, 200, 6);
		pause.btn1 = ZoomButton<btn_ResumeGame>("Resume", 23, 205, 180, null, 7).GetComponent<GUITexture>();
		pause.btn2 = ZoomButton<btn_GameMainMenu>("PauseMainMenu", 19, 205, 130, null, 7).GetComponent<GUITexture>();
		pause.btn3 = ZoomButton<btn_GameGarage>("PauseGarage", 20, 205, 80, null, 7).GetComponent<GUITexture>();
		// The resume button receives the same panel and three buttons as the pause button.
		btn_ResumeGame resume = pause.btn1.GetComponent<btn_ResumeGame>();
		resume.alert = pause.alert;
		resume.btn1 = pause.btn1;
		resume.btn2 = pause.btn2;
		resume.btn3 = pause.btn3;

		// Both instruction pages share one rect at z 3.
		game.instructions1 = Gui("Instructions1", "instructions1", 90, 60, 300, 200, 3);
		game.instructions2 = Gui("Instructions2", "instructions2", 90, 60, 300, 200, 3);
		game.help = Gui("Help", "help", 140, 120, 200, 80, 3);

		// Touch controls, one set for each steering and acceleration option pair.
		Controls<Controls_Accel_1>("Accel1", 10, 410);
		// Steer2 and Steer3 use the same x 10 and 80, and Accel1 and Accel4 the same 10 and 410,
		// so these pairs overlap on screen.
		Controls<Controls_Accel_2>("Accel2", 330, 410);
		Controls<Controls_Steer_2>("Steer2", 10, 80);
		Controls<Controls_Accel_3>("Accel3", 410, 330);
		Controls<Controls_Steer_3>("Steer3", 10, 80);
		Controls<Controls_Accel_4>("Accel4", 10, 410);

		// The curve gets the road prefab's material and the first tree prefab's material.
		var curve = new GameObject("CurvedControl").AddComponent<CurvedControl>();
		curve.Mats = new[] { game.roadPrefab.GetComponent<Renderer>().material, game.treePrefab[0].GetComponent<Renderer>().material };
		// Adjust comes last, so the AdjustGUI receives every texture made in this scene.
		Adjust();
	}

	// A touch-control script with its left and right buttons and their glow textures.
	static void Controls<T>(string name, float leftX, float rightX) where T : Component, new()
	{
		// The buttons are 60 x 60 at y 10 and z 3; their texture names are the lower-cased name,
		// so Accel1 uses accel1Left and accel1Right.
		T controls = new GameObject(name).AddComponent<T>();
		var left = Gui(name + "Left", name.ToLower() + "Left", leftX, 10, 60, 60, 3);
		var right = Gui(name + "Right", name.ToLower() + "Right", rightX, 10, 60, 60, 3);
		// The fields are found by name through reflection, so T must declare public instance
		// fields leftbutton, rightbutton, leftbuttonglow and rightbuttonglow; GetField gives null
		// for a missing one, and SetValue on it then throws.
		typeof(T).GetField("leftbutton").SetValue(controls, left);
		typeof(T).GetField("rightbutton").SetValue(controls, right);
		typeof(T).GetField("leftbuttonglow").SetValue(controls, Tex(name.ToLower() + "Left_glow"));
		typeof(T).GetField("rightbuttonglow").SetValue(controls, Tex(name.ToLower() + "Right_glow"));
	}

	// The Facebook leaderboard on the stats screen.
	static Transform Leaderboard()
	{
		// The view is a clear touch area over the pallets; its background is what shows.
		GUITexture view = Gui("Leaderboard", "leaderboardTouchArea", 0, 40, 150, 240, 20);
		// At z 20 the touch area is the highest texture in the race scene, while its background
		// child sits at z 4 with the same rect.
		view.gameObject.AddComponent<AudioSource>();
		FacebookScrollingInterface board = view.gameObject.AddComponent<FacebookScrollingInterface>();
		board.palletTexture = Tex("pallet");
		board.palletTextureLogin = Tex("palletLogin");
		board.palletTextureInvite = Tex("palletInvite");
		board.photoTexture = Tex("photo");
		board.medalTextures = new Texture[] { Tex("medalGold"), Tex("medalSilver"), Tex("medalBronze") };
		board.background = Gui("LeaderboardBackground", "leaderboardBackground", 0, 40, 150, 240, 4, view.transform);
		board.labelFont = new Font("labelFont");
		board.batchHitSound = new AudioClip("batchHit");
		return view.transform;
	}
}
