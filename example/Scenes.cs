/*
 * Builds the game's two scenes in code, and Register hands each builder to Engine under the scene
 * name that Application.LoadLevel is later called with. Obj, Add, Label, Picture and Trigger each
 * create one named GameObject, parented, tagged and active or not. The builders then put the new
 * components and objects into each other's public fields, so scripts reach their references
 * through those fields rather than by searching. MainMenu makes sound, ads, notifications and the
 * menu canvas. GamePlay makes the camera, gates, cars, thirty levels through BuildLevel, the HUD
 * and a pedestrian. Objects built inactive stay hidden until a script activates them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes as Unity would load them: objects, their components and their inspector values,
/// with the names and tags the scripts match. No game logic. Sprites, clips and materials are blank
/// placeholders named for what they stand for.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Given to the LoadXML component in MainMenu as the place it reads the ad configuration from.
	/// </summary>
	public const string AdsConfigUrl = "http://127.0.0.1:8000/AdsData.xml";

	/// <summary>
	/// Must run before the first LoadLevel, as Program.Main does, and the names must match the
	/// LoadLevel strings, such as "GamePlay" in LevelSelection.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("GamePlay", GamePlay);
	}

	/// <summary>
	/// The parent is set before SetActive, so an object made inactive here hides its whole subtree.
	/// A child left active under an inactive parent is still not activeInHierarchy, and that is the
	/// test Screen and GameObject.Find use.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Every call makes a new GameObject, so components that must share an object are added with
	/// AddComponent on one Obj instead. The new() constraint matches the engine's
	/// AddComponent&lt;T&gt;.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// With no sprite, the screen command prints the image as "[]", since concatenating a null
	/// sprite adds nothing.
	/// </summary>
	static Image Picture(string name, GameObject parent, Sprite sprite = null, bool active = true)
	{
		Image image = Add<Image>(name, parent, active);
		image.sprite = sprite;
		return image;
	}

	/// <summary>
	/// The Collider is what the enter and exit commands pass to OnTriggerEnter and OnTriggerExit.
	/// The position is local, so a trigger inside a level is shifted by that level root's x of
	/// 200*n.
	/// </summary>
	static GameObject Trigger(string name, GameObject parent, string tag, Vector3 position)
	{
		GameObject go = Obj(name, parent, true, tag);
		go.AddComponent<Collider>();
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>
	/// Each call makes a distinct asset, so the two Clip("button_click") calls give two clips that
	/// only share a name.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	static Material Mat(string name) { return new Material { name = name }; }

	static void MainMenu()
	{
		// AudioSource and SoundController sit on one object, and the other scripts reach the
		// controller through FindObjectOfType.
		GameObject audio = Obj("SoundController");
		audio.AddComponent<AudioSource>();
		SoundController sound = audio.AddComponent<SoundController>();
		sound.menu_music_clip = Clip("menu_music");
		sound.ingame_music_clip = Clip("ingame_music");
		sound.btn_sound_clip = Clip("button_click");
		sound.level_complete = Clip("level_complete");
		sound.game_over = Clip("game_over");
		sound.greenRing = Clip("green_ring");
		sound.carCrash = Clip("car_crash");
		sound.starsCollect = Clip("star_collect");

		// IntegrationManager.Awake keeps the first instance and destroys later copies, so
		// reloading MainMenu does not duplicate it. The status label is a child, so it stays and
		// goes with its own manager.
		IntegrationManager integration = Add<IntegrationManager>("IntegrationManager");
		integration.UnityTestAds = true;
		integration.statusTxt = Label("AdsStatusText", integration.gameObject);
		Add<AllAds>("AllAds");
		Add<LoadXML>("LoadXML").url = AdsConfigUrl;
		Add<NotificationManager>("NotificationManager");
		Add<PlayServiceStartup>("PlayServiceStartup");

		GameObject canvas = Obj("Canvas");
		// The level panel starts inactive, and UIController.MissionModeSelected turns it on.
		UIController ui = Add<UIController>("UIController", canvas);
		ui.totalCashTxt = Label("TotalCashText", canvas);
		ui.levelSelectionPanel = Obj("LevelSelection", canvas, false);
		ui.levelSelectionPanel.AddComponent<LevelSelection>();
		Add<EnergySystem>("EnergySystem", canvas).energyTxt = Label("EnergyText", canvas);

		VehicleSelection vehicles = Add<VehicleSelection>("VehicleSelection", canvas);
		vehicles.carsPanel = Obj("CarsPanel", vehicles.gameObject);

		// DailyBonus is hidden until CheckDailyBonuns, which gets it through its DailyBonus field,
		// activates it. giftSprites and rewards both have seven entries and are indexed by
		// CurrentGiftStatus, so that index must be 0 to 6: index 0 pays 100, index 6 pays 500.
		DailyBonusUiController daily = Add<DailyBonusUiController>("DailyBonus", canvas, false);
		daily.giftImg = Picture("GiftImage", daily.gameObject);
		daily.giftSprites = Enumerable.Range(1, 7).Select(day => Art("gift_day" + day)).ToArray();
		daily.rewards = new[] { 100, 150, 200, 250, 300, 400, 500 };
		Add<CheckDailyBonuns>("CheckDailyBonuns").DailyBonus = daily.gameObject;

		OptionsUIController options = Add<OptionsUIController>("Options", canvas);
		options.btnOn_Img = Art("button_on");
		options.btnOff_Img = Art("button_off");
		options.checkboxOn = Art("checkbox_on");
		options.checkboxOff = Art("checkbox_off");
		options.music_Img = Picture("MusicButton", options.gameObject);
		options.sound_Img = Picture("SoundButton", options.gameObject);
		options.tilt_Img = Picture("TiltCheckbox", options.gameObject);
		options.button_Img = Picture("ButtonsCheckbox", options.gameObject);
		Add<QuitUIController>("QuitDialog", canvas).clickClip = Clip("button_click");

		FreeCashPanel freeCash = Add<FreeCashPanel>("FreeCashPanel", canvas, false);
		freeCash.RewardType = FreeCashPanel.rewards.Cash;
		freeCash.VideoType = FreeCashPanel.videos.HeyzappRewardVideo;
		freeCash.FreeCashTimeTxt = Label("FreeCashTimeText", freeCash.gameObject);
		Add<Animator>("FreeCashAnimator", freeCash.gameObject);
		// Order matters: TapJoyPanel is taken from index 4, the fifth name, so reordering this
		// list hands it another panel. Each panel is an inactive child with its own title label.
		freeCash.Panels = new[] { "MainPanel", "TimerRewardPanel_timer_running", "TimerRewardPanel_No_Timer", "VideoCashPanel", "TapjoyPanel" }
			.Select(name =>
			{
				GameObject panel = Obj(name, freeCash.gameObject, false);
				return new FreeCashPanel.PanelSystem { panel = panel, TitleMsg = Label(name + "Title", panel), msgSpeed = 0.02f };
			}).ToArray();
		freeCash.TapJoyPanel = freeCash.Panels[4].panel;

		PopUp popUp = Add<PopUp>("PopUp", canvas, false);
		popUp.title_txt = Label("PopUpTitle", popUp.gameObject);
		popUp.msg_txt = Label("PopUpMessage", popUp.gameObject);
		popUp.btn_txt = Label("PopUpButtonText", popUp.gameObject);

		// The showcase rotates its own transform. Its four wheel tweens each turn 360 degrees on x
		// over 10 seconds.
		GameObject showcase = Obj("ShowcaseCar");
		CharacterRotation rotation = showcase.AddComponent<CharacterRotation>();
		rotation.target = showcase.transform;
		CarColorChange carColor = showcase.AddComponent<CarColorChange>();
		carColor.CarColorList = new[] { Mat("car_red"), Mat("car_blue"), Mat("car_yellow") };
		carColor.bodyMesh = Add<MeshRenderer>("ShowcaseBody", showcase);
		carColor.tweenRotaionList = Enumerable.Range(1, 4).Select(i =>
		{
			TweenRotation wheel = Add<TweenRotation>("Wheel_" + i, showcase);
			wheel.to = new Vector3(360, 0, 0);
			wheel.duration = 10;
			return wheel;
		}).ToArray();
		carColor.DisableTime = 3;
	}

	static void GamePlay()
	{
		// The camera carries both VehicleCamera and the Skybox that LevelManager later receives as
		// mainCamSkybox.
		GameObject camera = Obj("MainCamera");
		VehicleCamera vehicleCamera = camera.AddComponent<VehicleCamera>();
		vehicleCamera.offset = new Vector3(0, 3, -6);
		vehicleCamera.animateOffset = new Vector3(6, 5, -4);
		Skybox skybox = camera.AddComponent<Skybox>();
		Light sun = Add<Light>("Directional Light");

		// Gate i uses index i-1 of both arrays, and every car gets the same two arrays. The tweens
		// start disabled, so they move only once enabled: a barrier drops 3 units in 1 second, and
		// a gate turns 90 degrees on z in 1 second.
		TweenPosition[] barriers = Enumerable.Range(1, 2).Select(i => Add<TweenPosition>("Gate_" + i + "_Barrier", null)).ToArray();
		TweenRotation[] trafficGates = Enumerable.Range(1, 2).Select(i =>
		{
			TweenRotation gate = Add<TweenRotation>("TrafficGate_" + i, null);
			gate.to = new Vector3(0, 0, 90);
			gate.duration = 1;
			return gate;
		}).ToArray();
		foreach (TweenPosition barrier in barriers)
		{
			barrier.to = new Vector3(0, -3, 0);
			barrier.duration = 1;
			barrier.enabled = false;
		}
		foreach (TweenRotation gate in trafficGates) gate.enabled = false;
		// Gate triggers sit at the world root, at z 40 and 80, not inside any level, with tags
		// "Gate_1" and "Gate_2".
		for (int i = 1; i <= 2; i++) Trigger("Gate_" + i, null, "Gate_" + i, new Vector3(0, 0, 40 * i));
		GameObject starEffect = Obj("StarParticles");
		starEffect.AddComponent<ParticleSystem>();

		LevelManager levels = Add<LevelManager>("LevelManager");
		// CarsList and CarsBodyList are filled in the same order, so index i is car i in both.
		// That index is the one VehicleSelection stores as SelectedVehicle. Each car starts
		// inactive and tagged "Player".
		string[] carNames = { "SedanCar", "PickupCar" };
		levels.CarsList = new GameObject[carNames.Length];
		levels.CarsBodyList = new MeshRenderer[carNames.Length];
		for (int i = 0; i < carNames.Length; i++)
		{
			GameObject car = Obj(carNames[i], null, false, "Player");
			PlayerController player = car.AddComponent<PlayerController>();
			player.gateList = barriers;
			player.trafficGateList = trafficGates;
			player.starParticlesEffect = starEffect;
			car.AddComponent<Rigidbody>();
			car.AddComponent<VehicleControl>();
			levels.CarsList[i] = car;
			levels.CarsBodyList[i] = Add<MeshRenderer>(carNames[i] + "_Body", car);
			levels.CarsBodyList[i].material = Mat(carNames[i] + "_paint");
		}
		// CarColorList holds three entries, the range for the SelectedVehicleColor index. skyList
		// and lightColorList also hold three each and line up by index.
		levels.CarColorList = new[] { new Color(1, 0, 0), new Color(0, 0, 1), new Color(1, 1, 1) };
		levels.skyList = new[] { Mat("sky_day"), Mat("sky_evening"), Mat("sky_night") };
		levels.lightColorList = new[] { new Color(1, 1, 0.9f), new Color(1, 0.6f, 0.4f), new Color(0.3f, 0.3f, 0.6f) };
		levels.mainCamSkybox = skybox;
		levels.directionalLight = sun;
		// Range(1, 30) passes n = 1 to 30, so LevelList[0] is Level_1.
		levels.LevelList = Enumerable.Range(1, 30).Select(BuildLevel).ToArray();

		GameObject canvas = Obj("Canvas");
		UIManager ui = Add<UIManager>("UIManager", canvas);
		ui.mainCamera = camera;
		Picture("PauseButton", canvas, Art("pause_button"));
		ui.vehiclesBtn = Obj("VehiclesBtn", canvas);
		Picture("Accelerator", ui.vehiclesBtn, Art("pedal_accelerator"));
		Picture("Brake", ui.vehiclesBtn, Art("pedal_brake"));
		// VehicleCamera shows these steering buttons only when the vehicle control is not "tilt".
		vehicleCamera.steeringButtons = Obj("SteeringButtons", ui.vehiclesBtn);
		Picture("SteerLeft", vehicleCamera.steeringButtons, Art("steer_left"));
		Picture("SteerRight", vehicleCamera.steeringButtons, Art("steer_right"));
		// The crash image and task timer start hidden. UIManager.TaskTimerShow activates the
		// timer, and its Update hides it again.
		ui.crashedImg = Picture("CrashedImg", canvas, Art("crashed"), false).gameObject;
		ui.taskTimerPanel = Obj("TaskTimer", canvas, false);
		ui.taskTimerTxt = Label("TaskTimerText", ui.taskTimerPanel);

		ui.pauseUI = Add<BaseUI>("PauseUI", canvas, false).gameObject;
		Label("PauseTitle", ui.pauseUI, "Paused");

		// The level complete screen holds a GameStatePanel with lucky levels 3, 6 and 9. The bonus
		// button starts non-interactable, and the pointing hand and congrats panel start hidden.
		LevelCompleteUI complete = Add<LevelCompleteUI>("LevelCompleteUI", canvas, false);
		ui.levelCompleteUI = complete.gameObject;
		complete.levelBonus_lbl = Label("LevelBonusText", complete.gameObject);
		complete.starCollectBonus_lbl = Label("StarBonusText", complete.gameObject);
		complete.ringBonus_lbl = Label("RingBonusText", complete.gameObject);
		complete.totalBonus_lbl = Label("TotalBonusText", complete.gameObject);
		complete.doubleBonusBtn = Obj("DoubleBonusButton", complete.gameObject);
		complete.scoreCounter_Clip = Clip("score_counter");
		GameStatePanel state = Add<GameStatePanel>("GameStatePanel", complete.gameObject);
		state.isLevelClearState = true;
		state.luckyLevels = new[] { 3, 6, 9 };
		state.CoinSound = Clip("coin");
		state.ref_BonusText = Label("BonusText", state.gameObject);
		state.ref_Bonus_btn = Add<Button>("BonusButton", state.gameObject);
		state.ref_Bonus_btn.interactable = false;
		state.ref_Locker = Picture("Locker", state.gameObject, Art("locker"));
		state.ref_HandPointing = Picture("HandPointing", state.gameObject, Art("hand_pointing"), false).gameObject;
		state.ref_congratsPanel = Obj("CongratsPanel", state.gameObject, false);
		state.ref_bonusMsg = Label("BonusMessage", state.ref_congratsPanel);
		state.ref_inventory = Picture("Inventory", state.ref_congratsPanel);
		state.ref_inventorySprites = new[] { Art("gold_100"), Art("gold_150"), Art("gold_200"), Art("gold_chest") };

		ui.gameOverUI = Add<GameOverUI>("GameOverUI", canvas, false).gameObject;
		Label("GameOverTitle", ui.gameOverUI, "Game Over");
		// UIManager.ShowCrashPopUp activates this popup two seconds after VideoPopUpDelay.
		CrashPopUP crash = Add<CrashPopUP>("CrashPopUP", canvas, false);
		ui.crashPopUp = crash.gameObject;
		crash.msg = Label("CrashMessage", crash.gameObject, "Watch a video to continue");
		ui.controlSettings = Add<VehicleSettings>("ControlSettings", canvas, false).gameObject;
		ui.storeUI = Obj("StoreUI", canvas, false);
		Label("StoreTitle", ui.storeUI, "Store");

		GenericPopUp popUp = Add<GenericPopUp>("GenericPopUp", canvas, false);
		popUp.title = Label("GenericPopUpTitle", popUp.gameObject);
		popUp.msg = Label("GenericPopUpMessage", popUp.gameObject);
		popUp.btnText = Label("GenericPopUpButtonText", popUp.gameObject);
		popUp.backBtn = Obj("BackButton", popUp.gameObject);

		// The pedestrian starts walking and runs away when alerted, with walk speed 1, run speed 3
		// and alert delays of 1 and 2.
		GameObject pedestrian = Obj("Pedestrian");
		pedestrian.AddComponent<Animator>();
		CharacterBehaviour walker = pedestrian.AddComponent<CharacterBehaviour>();
		walker.Initial_Activity = CharacterBehaviour.InitialActivity.Walking;
		walker.Walk = CharacterBehaviour.walking.WalkPhone;
		walker.Run = CharacterBehaviour.running.RunHandBack;
		walker.OnAlert_Activity = CharacterBehaviour.OnAlertActivity.Alert_Run_Away;
		walker.walkSpeed = 1;
		walker.runSpeed = 3;
		walker.OA_standDelay = 1;
		walker.OA_runDelay = 2;
	}

	/// <summary>
	/// One level: its tasks in order (paint, wash, lifter, final destination), their positions,
	/// green rings, a star and a hurdle. Level n sits at its own place in the world.
	/// </summary>
	static GameObject BuildLevel(int n)
	{
		// Each level root starts inactive at x = 200n. depth = 20 + n % 10 stays between 20 and
		// 29: level 1 gives 21, level 10 gives 20, level 13 gives 23.
		GameObject root = Obj("Level_" + n, null, false);
		root.transform.localPosition = new Vector3(200 * n, 0, 0);
		Level level = root.AddComponent<Level>();
		float depth = 20 + n % 10;

		// The task stations sit one depth apart, each gate 5 units before its ring. For depth 21
		// the paint ring is at z 21, wash at 42 (x 10), lifter at 63 (x -10) and the final
		// destination at 84.
		GameObject paint = Obj("Task_Paint", root, false);
		Trigger("PaintGate", paint, "PaintGate", new Vector3(0, 0, depth - 5));
		Trigger("YellowRing_Paint", paint, "Untagged", new Vector3(0, 0, depth));
		GameObject wash = Obj("Task_Wash", root, false);
		Trigger("WashGate", wash, "WashGate", new Vector3(10, 0, 2 * depth - 5));
		Trigger("YellowRing_Washing", wash, "Untagged", new Vector3(10, 0, 2 * depth));
		GameObject lifter = Obj("Task_Lifter", root, false);
		Trigger("YellowRing_Lifter", lifter, "Untagged", new Vector3(-10, 0, 3 * depth));
		GameObject final = Obj("Task_Final", root, false);
		Trigger("FinalDestination", final, "FinalDestination", new Vector3(0, 0, 4 * depth));
		// The array order is the task order, and TotalNoTask follows its length, so it is 4.
		level.TaskList = new[] { paint, wash, lifter, final };
		level.TotalNoTask = level.TaskList.Length;
		level.FinalDestinationPanel = final;

		level.PaintDoorObj = Add<TweenRotation>("PaintDoor", root);
		level.PaintDoorObj.to = new Vector3(0, 90, 0);
		level.PaintDoorObj.duration = 1;
		level.PaintDoorObj.enabled = false;
		level.washingPanel = Obj("WashingPanel", root, false);
		level.SmokeParticleObj = Add<ParticleSystem>("PaintSmoke", root);
		// The lifter is placed before from is copied, so the tween starts at the lifter ring and
		// rises 2 units over 2 seconds.
		level.tweenLifter = Add<TweenPosition>("Lifter", root);
		level.tweenLifter.transform.localPosition = new Vector3(-10, 0, 3 * depth);
		level.tweenLifter.from = level.tweenLifter.transform.localPosition;
		level.tweenLifter.to = new Vector3(-10, 2, 3 * depth);
		level.tweenLifter.duration = 2;
		level.tweenLifter.enabled = false;
		// Each car position matches its ring's x and z, raised 0.5. The wash position is also
		// turned 90 degrees about y.
		level.carPos_Paint = Obj("CarPos_Paint", root).transform;
		level.carPos_Paint.localPosition = new Vector3(0, 0.5f, depth);
		level.carPos_wash = Obj("CarPos_Wash", root).transform;
		level.carPos_wash.localPosition = new Vector3(10, 0.5f, 2 * depth);
		level.carPos_wash.localEulerAngles = new Vector3(0, 90, 0);
		level.carPos_Lifter = Obj("CarPos_Lifter", root).transform;
		level.carPos_Lifter.localPosition = new Vector3(-10, 0.5f, 3 * depth);

		// depth is a float, so the rings fall at half-depth steps: for depth 21 at z 10.5, 21 and
		// 31.5. The star is at 1.5 depth with x 5, and the hurdle at 2.5 depth with x -5.
		for (int i = 1; i <= 3; i++) Trigger("GreenPointer", root, "GreenPointer", new Vector3(0, 0, i * depth / 2));
		GameObject starHolder = Obj("StarHolder", root);
		starHolder.transform.localPosition = new Vector3(5, 1, depth * 1.5f);
		Trigger("Star", starHolder, "Star", Vector3.zero);
		Trigger("Hurdles", root, "Hurdles", new Vector3(-5, 0, depth * 2.5f));
		return root;
	}
}
