using System;
using UnityEngine;
using enumerados;

// BowlingoMatch: one roll. The road runs along x from the car (x 0) to the pins (x 60 to 63); the lane ends at x 64.
// A launch at full power reaches the pins in about three seconds; a weak one stops on the road.
public static partial class Scenes
{
	static void Match()
	{
		Progress(GlobalState.playing);

		GameObject managerObject = Make("GameManager");
		managerObject.AddComponent<ControlManager>();
		var manager = managerObject.AddComponent<GameManager>();
		managerObject.AddComponent<AudioSource>();
		manager.m_PinsPosition = Make("PinsPosition", null, 60, 0, 0).transform;
		manager.m_VehiclePosition = Make("VehiclePosition").transform;
		manager.m_VehiclePosition.rotation = Quaternion.Euler(0, 90, 0);
		manager.m_lowVelocityChecker = 0.5f;
		manager.m_EndGameTime = 2;
		manager.m_InitCrowdSound = Sound("Crowd", 3);
		manager.m_StartEngineSound = Sound("Engine", 2);

		var director = managerObject.AddComponent<CameraDirector>();
		GameObject mainCamera = Make("MainCamera", null, -8, 0, 0);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraFollow>();
		GameObject topCamera = Make("TopCamera", null, 58, 20, 0);
		topCamera.AddComponent<Camera>();
		topCamera.active = false;
		GameObject finalCameraObject = Make("FinalCamera", null, 66, 2, 0);
		var finalCamera = finalCameraObject.AddComponent<Camera>();
		Animated(finalCameraObject, 1, "FinalCameraMove");
		finalCameraObject.active = false;
		director.m_CamerasActors = new[] { mainCamera, topCamera, finalCameraObject };
		// the director plays its animation 1 on the final camera, its third actor
		director.m_CameraAnimations = new[] { "", "FinalCameraMove" };
		director.m_Time2FinalCamera = 0.01f;

		// the interface -----------------------------------------------------------------------------------------
		GameObject gui = Make("GraphicInterface");
		gui.tag = "GraphicInterface";
		var gamegui = gui.AddComponent<GAMEGUI>();
		gamegui.m_HUDMain = Make("HUD", gui);
		Tween(gamegui.m_HUDMain, "ShowHUD");
		gamegui.m_FramesLabel = Label(gamegui.m_HUDMain, "FramesLabel", "");
		gamegui.m_RollLabel = Label(gamegui.m_HUDMain, "RollLabel", "");
		gamegui.m_RollScore = Label(gamegui.m_HUDMain, "RollScoreLabel", "");
		gamegui.m_PinsLeft = Label(gamegui.m_HUDMain, "PinsLeftLabel", "");

		gamegui.m_PauseScreen = Make("PauseScreen", gui);
		Label(gamegui.m_PauseScreen, "Title", "PAUSE");
		Button(gamegui.m_PauseScreen, "RESUME", gui, "ResumePause");
		Button(gamegui.m_PauseScreen, "MENU", gui, "Go2Menu");
		Button(gamegui.m_PauseScreen, "EXIT GAME", gui, "ExitGame");
		gamegui.m_EndRollScreen = Make("EndRollScreen", gui);
		Label(gamegui.m_EndRollScreen, "Title", "END ROLL");
		Button(gamegui.m_EndRollScreen, "NEXT ROLL", gui, "NextRoll");
		Button(gamegui.m_EndRollScreen, "MENU", gui, "Go2Menu");
		Button(gamegui.m_EndRollScreen, "EXIT GAME", gui, "ExitGame");
		gamegui.m_EndThreeGameScreen = EndGameScreen(gui, 3, out gamegui.m_EndGameThree);
		gamegui.m_EndFiveGameScreen = EndGameScreen(gui, 5, out gamegui.m_EndGameFive);
		gamegui.m_TotalScore = Label(gui, "TotalScore", "");

		GameObject messages = Make("InGameMessage", gui);
		var messageManager = gamegui.messageManager = messages.AddComponent<InGameMessage>();
		messageManager.m_anims = new[] { "0", "1" };
		messageManager.m_sounds = Sounds("MessageSound");
		GameObject message = Label(messages, "Message", "").gameObject;
		Tween(message, "0");
		Tween(message, "1");
		Tween(message, "out1");
		messageManager.m_message = message.transform;
		gamegui.m_Messages = new[] { "Spare!", "Strike!", "" };
		gamegui.m_comboMessage = Label(gui, "ComboMessage", "COMBO TIME!");

		gamegui.songGO = Make("Radio", gui);
		Animated(Make("CurrentSong", gamegui.songGO), 2, "SongIn");
		gamegui.songLabel = Label(gamegui.songGO, "CurrentSongMessage", "").gameObject;

		gamegui.launcherGO = Make("LaunchGraphics", gui);
		var launch = gamegui.launcherGO.AddComponent<LaunchGraphics>();
		launch.m_TrafficLights = Textures("LightsOff", "RedLight", "OrangeLight", "YellowLight", "GreenLight");
		launch.m_LaunchActors = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			launch.m_LaunchActors[i] = Make(i == 0 ? "PowerBar" : "TrafficLight" + i, gamegui.launcherGO);
			Textured(launch.m_LaunchActors[i], null);
		}

		gamegui.pinHintsGO = Make("PinHints", gui);
		for (int i = 1; i <= 10; i++) Textured(Make("ID" + i, gamegui.pinHintsGO), "PinHint");

		GameObject buttons = gamegui.ipadButtonsGO = Make("iPadButtons", gui);
		var ipad = buttons.AddComponent<iPadControl>();
		ipad.m_LaunchButton = gamegui.ipadLaunchButton = IPadButton(buttons, "LAUNCH");
		ipad.m_LeftButton = gamegui.ipadLeftButton = IPadButton(buttons, "LEFT");
		ipad.m_RightButton = gamegui.ipadRightButton = IPadButton(buttons, "RIGHT");
		ipad.m_NextButton = gamegui.ipadNextButton = IPadButton(buttons, "NEXT");
		ipad.m_LastButton = gamegui.ipadLastButton = IPadButton(buttons, "LAST");
		gamegui.ipadAButton = IPadButton(buttons, "A");
		gamegui.ipadAButton.AddComponent<iPadComboButton>().m_iPadComboButton = DefinedButtons.airbutton01;
		gamegui.ipadAButton.AddComponent<UIElementRelocate>().posX = 0.6f;
		gamegui.ipadBButton = IPadButton(buttons, "B");
		gamegui.ipadBButton.AddComponent<iPadComboButton>().m_iPadComboButton = DefinedButtons.airbutton02;
		gamegui.ipadLaunchButton.GetComponentInChildren<UILabel>().gameObject.AddComponent<TweenColor>();
		buttons.SetActiveRecursively(false);

		gamegui.skipButton = Button(gui, "SKIP", managerObject, "TurnOffFinalCamera");
		gamegui.bowchdown = Label(gui, "Bowchdown", "BOWCHDOWN!").gameObject;
		foreach (GameObject hidden in new[] { gamegui.m_PauseScreen, gamegui.m_EndRollScreen, gamegui.m_TotalScore.gameObject, gamegui.m_comboMessage.gameObject, gamegui.skipButton, gamegui.bowchdown })
			hidden.SetActiveRecursively(false);

		GameObject hudCamera = Make("HUDCamera", gui);
		hudCamera.AddComponent<Camera>().orthographicSize = 1;
		GameObject panel = Make("PanelSlide", gui, 0, 0.5f, 0);
		var slide = panel.AddComponent<PanelSlide>();
		slide.camara = hudCamera.GetComponent<Camera>();
		slide.advanceX = 100;
		slide.timeToMove = 1;
		slide.waitTime = 1;
		slide.target = Make("PanelTarget", gui).transform;
		slide.initPos = Make("PanelStart", gui).transform;

		// the road --------------------------------------------------------------------------------------------
		GameObject lane = Make("Lane", null, 29.5f, -0.5f, 0);
		Box(lane, 69, 1, 10, false);
		var roadTexture = lane.AddComponent<TextureOffsetModifier>();
		roadTexture.material = Textured(lane, "RoadTexture");

		Func<string, TriggerManager, float, float, float, float, RoadTriggers> trigger = (name, kind, x, z, width, length) =>
		{
			GameObject go = Make(name, null, x, 1, z);
			Box(go, length, 2, width, true);
			var road = go.AddComponent<RoadTriggers>();
			road.triggerCatcher = kind;
			road.rampTriggerAudios = road.finalTriggerAudios = road.nflTriggerAudios = road.m_particleTriggerAudios = Sounds("TriggerSound");
			road.m_HUDAsset = gamegui.m_HUDMain;
			road.m_ComboMessage = gamegui.m_comboMessage.gameObject;
			road.ipadAButton = gamegui.ipadAButton;
			road.ipadBButton = gamegui.ipadBButton;
			road.ipadLeftButton = gamegui.ipadLeftButton;
			road.ipadRightButton = gamegui.ipadRightButton;
			road.ipadSkipButton = gamegui.skipButton;
			road.m_FinalCamera = finalCamera;
			return road;
		};
		trigger("LeftLimit", TriggerManager.leftControlTRigger, 29.5f, 4.6f, 0.2f, 69);
		trigger("RightLimit", TriggerManager.rightControlTrigger, 29.5f, -4.6f, 0.2f, 69);
		trigger("CheckPoint", TriggerManager.checkPointTrigger, 15, 0, 10, 1);
		RoadTriggers ramp = trigger("Ramp", TriggerManager.rampTrigger, 25, 0, 10, 1);
		ramp.m_EndRoadPoints = 500;
		ramp.m_TimeCombosOn = 4;
		RoadTriggers signs = trigger("Signs", TriggerManager.signsTrigger, 35, 0, 10, 1);
		signs.m_EndRoadPoints = 200;
		Animated(signs.gameObject, 0.5f, "Blink");
		signs.gameObject.AddComponent<BlinkOnTrigger>().blinkAnimation = signs.animation;
		trigger("NFLScore", TriggerManager.nflScore, 40, 0, 10, 1).m_EndRoadPoints = 1000;
		GameObject sparks = Asset(Make("Sparks"));
		sparks.AddComponent<AutoDestroy>().m_TimeToDestroy = 1;
		trigger("ParticleTrigger", TriggerManager.particleTrigger, 45, 0, 10, 1).m_TriggerParticle = sparks;
		RoadTriggers final = trigger("FinalTrigger", TriggerManager.finalTrigger, 56, 0, 10, 1);
		final.m_TimeInsideCameraOn = 0.03f;
		var finalAudio = final.gameObject.AddComponent<AudioSource>();
		finalAudio.clip = Sound("SlowMotion", 1);
		finalAudio.playOnAwake = false;

		GameObject explosion = Asset(Make("Explosion"));
		explosion.AddComponent<AutoDestroy>().m_TimeToDestroy = 1;
		Item("Turbo", ItemType.acceleration, 10, 3, explosion);
		Item("Brake", ItemType.desacceleration, 10, -3, explosion);
		Item("Dynamite", ItemType.dynamite, 30, 3, explosion);
		GameObject round = Make("RoundItem", null, 8, 0.5f, 0);
		Box(round, 1, 1, 1, true);
		var spin = round.AddComponent<rounditem>();
		spin.m_giro_min = 90;
		spin.m_giro_max = 720;
		GameObject round2 = Make("RoundItem2", null, 18, 0.5f, 0);
		Box(round2, 1, 1, 1, true);
		var spin2 = round2.AddComponent<rounditem2>();
		spin2.m_giro_min = 90;
		spin2.m_giro_max = 720;

		var randomObjects = Make("RoadRandomObjects").AddComponent<RoadRandomObjects>();
		randomObjects.m_ObjectsTypes = 3;
		randomObjects.m_RoadObjects = Array.ConvertAll(new[] { "Cone", "Barrel", "Crate" }, name => Asset(Make(name)));
		randomObjects.m_RoadObjectPositions = new[] { Make("RoadSide1", null, 12, 0, 7), Make("RoadSide2", null, 32, 0, -7), Make("RoadSide3", null, 50, 0, 7) };

		// the cannon beside the road, at the car's height, shoots across it: each shot blows up two seconds later,
		// 1.3 short of the middle of the road, and pushes a car passing within the blast's radius (5)
		GameObject ball = Asset(Make("CannonBall"));
		var ballBody = ball.AddComponent<Rigidbody>();
		Box(ball, 0.5f, 0.5f, 0.5f, true);
		ball.AddComponent<AudioSource>();
		var ballTimer = ball.AddComponent<AutoDestroy>();
		ballTimer.m_TimeToDestroy = 2;
		ballTimer.noExplode = false;
		var blast = ball.AddComponent<ExplosiveDeath>();
		blast.m_Explosion = explosion;
		blast.m_ExplosionPower = 100000;
		blast.m_DynamiteSound = Sound("Dynamite");
		GameObject cannon = Make("Cannon", null, 30, 0, -12.5f);
		cannon.transform.rotation = Quaternion.Euler(0, 180, 0);
		Animated(cannon, 1.5f, "CannonFire");
		cannon.AddComponent<AudioSource>();
		var shooting = cannon.AddComponent<CannonShooting>();
		shooting.m_CannonProjectile = ballBody;
		shooting.m_CannonShootPoint = Make("ShootPoint", cannon, 0, 0, -1);
		shooting.m_CannonProjectilSpeed = 5;
		shooting.m_CannonWait = 1;
		shooting.m_AudioShoot = Sounds("CannonShot");

		GameObject platform = Make("SpringPlatform", null, 40, 0, -7);
		Morphs(platform, "Squash", "Stretch", "TiltLeft", "TiltRight", "Wobble");
		platform.AddComponent<SpringPlatformAnimations>();
		platform.AddComponent<MetaMorphC>();
		GameObject face = Make("BillboardFace", null, 48, 3, -7);
		Morphs(face, "Smile", "Open", "Wide", "Round");
		face.AddComponent<MouthAnimations>();

		// the prefabs GameManager puts in the scene ----------------------------------------------------------------
		GameObject pins = Pins("BowlingPins", true);
		GameObject iaBox = Make("CajaIA", pins, -40, 1.9f, 0);
		Box(iaBox, 1, 2.2f, 10, true);
		iaBox.AddComponent<CajaIA>().m_pins = pins.GetComponent<IA>().m_pins;
		GameObject surprise = Make("ActivaSorpresa", pins, -10, 1.9f, 0);
		Box(surprise, 1, 2.2f, 10, true);
		surprise.AddComponent<ActivaSorpresa>().m_pins = pins.GetComponent<IA>().m_pins;
		manager.m_BowlingPins = Asset(pins);
		manager.m_Vehicle = Asset(Car());
	}

	static GameObject EndGameScreen(GameObject gui, int frames, out UILabel[] rolls)
	{
		GameObject screen = Make("EndGame" + frames, gui);
		Label(screen, "Title", "FINAL SCORE");
		rolls = new UILabel[frames * 2];
		for (int i = 0; i < rolls.Length; i++) rolls[i] = Label(screen, "Roll" + (i + 1), "");
		GameObject photo = Make("Photo", screen);
		photo.AddComponent<Photo>().m_PhotoMaterial = Textured(photo, null);
		Button(screen, "PLAY AGAIN", gui, "PlayAgain");
		Button(screen, "MENU", gui, "Go2Menu");
		Button(screen, "EXIT GAME", gui, "ExitGame");
		screen.SetActiveRecursively(false);
		return screen;
	}

	// an on-screen iPad button: held, it drives what its key drives
	static GameObject IPadButton(GameObject buttons, string caption)
	{
		GameObject button = Button(buttons, caption, buttons, "ButtonPressed");
		button.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
		var released = button.AddComponent<UIButtonMessage>();
		released.target = buttons;
		released.functionName = "ButtonReleased";
		released.trigger = UIButtonMessage.Trigger.OnRelease;
		return button;
	}

	static void Item(string name, ItemType type, float x, float z, GameObject explosion)
	{
		GameObject go = Make(name, null, x, 0, z);
		Box(go, 1, 1, 1, true);
		Animated(go, 0.5f, name + "Taken");
		var item = go.AddComponent<ItemsRoutines>();
		item.m_ItemType = type;
		item.m_fuerza = 5;
		item.m_DynamitePower = 100000;
		item.itemAudio = Sound(name + "Sound");
		item.m_DynamiteParticle = explosion;
	}

	// a blank mesh and one attribute mesh per name, each lifting one vertex
	static MorphTargets Morphs(GameObject go, params string[] attributes)
	{
		var morphs = (MorphTargets)go.AddComponent("MorphTargets");
		morphs.attributes = attributes;
		morphs.sourceMesh = MakeMesh(go.name, 0, 0, 0, 0);
		morphs.attributeMeshes = new Mesh[attributes.Length];
		for (int i = 0; i < attributes.Length; i++)
		{
			var heights = new float[4];
			heights[i % 4] = 1 + i / 4;
			morphs.attributeMeshes[i] = MakeMesh(attributes[i], heights);
		}
		morphs.attributeProgress = new float[attributes.Length];
		return morphs;
	}

	// the car (tag Vehicle), facing +x: launch, wheels, combos and the trigger that frees the pins it meets
	static GameObject Car()
	{
		GameObject car = Make("Car");
		car.tag = "Vehicle";
		var body = car.AddComponent<Rigidbody>();
		body.mass = 1000;
		body.drag = 0.3f;
		Box(car, 3.6f, 1, 4, false).center = new Vector3(0, 0.6f, 0);
		var force = car.AddComponent<ForceApplication>();
		force.m_limite_fuerza = 1500;
		force.m_tiempo_fuerza_total = 2;
		force.m_desplazamiento_lateral = 2;
		force.m_maxangle = 30;
		force.m_minangle = 1;
		force.m_CenterOfMass = Make("CenterOfMass", car, 0, 0.3f, 0).transform;
		force.m_wheelFrontLeft = Wheel(car, "FL", -1.5f);
		force.m_wheelFrontRight = Wheel(car, "FR", 1.5f);
		car.AddComponent<KeyCombo>().enabled = false;
		var combos = car.AddComponent<VehicleCombos>();
		combos.enabled = false;
		combos.m_NumberOfCombos = 4;
		combos.m_comboValues = new[] { 100, 200, 300, 400 };
		combos.m_CombosAnimations = new[] { "Flip", "Spin", "Roll", "Jump" };
		combos.m_VehicleObj = Make("CarBody", car);
		Textured(combos.m_VehicleObj, "CarPaint");
		Animated(combos.m_VehicleObj, 0.3f, combos.m_CombosAnimations);
		GameObject hit = Make("HitPin", car, 0, 0.4f, 2.4f);
		Box(hit, 4, 0.6f, 1.6f, true);
		hit.AddComponent<HitPin>().m_fuerza = 500;
		return car;
	}

	static WheelCollider Wheel(GameObject car, string side, float x)
	{
		var collider = Make("WheelCollider" + side, car, x, 0.5f, 1.5f).AddComponent<WheelCollider>();
		collider.radius = 0.4f;
		collider.suspensionDistance = 0.2f;
		GameObject wheel = Make("Wheel" + side, car, x, 0.4f, 1.5f);
		Textured(wheel, "Tyre");
		wheel.AddComponent<WheelAlignment>().m_ColliderCorrespondiente = collider;
		return collider;
	}
}
