using System;
using UnityEngine;
using enumerados;

// The game's scenes, built in code as the Unity editor would have saved them. Art is placeholder: clips,
// sounds, textures and meshes are made here, blank.
public static partial class Scenes
{
	static SelectControlType build;

	public static void Register(SelectControlType controlType)
	{
		build = controlType;
		Engine.Scenes["BowlingoArcade"] = Arcade;
		Engine.Scenes["BowlingoIntro"] = Intro;
		Engine.Scenes["BowlingoMatch"] = Match;
		Engine.Scenes["Limpieza"] = () => Make("Limpieza").AddComponent<Limpieza>();
	}

	// helpers --------------------------------------------------------------------------------------------------

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Asset(GameObject go)
	{
		Engine.MakeAsset(go);
		return go;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static AnimationClip Clip(string name, float length) { return new AnimationClip { name = name, length = length }; }

	// an Animation with clips of that length; the first is its clip
	static Animation Animated(GameObject go, float length, params string[] clips)
	{
		var animation = go.AddComponent<Animation>();
		animation.playAutomatically = false;
		foreach (string clip in clips) animation.AddClip(Clip(clip, length), clip);
		animation.clip = animation[clips[0]].clip;
		return animation;
	}

	static AudioClip Sound(string name, float length = 1) { return new AudioClip { name = name, length = length }; }
	static AudioClip[] Sounds(string name) { return new[] { Sound(name) }; }

	static Texture2D Texture(string name) { return new Texture2D(1, 1) { name = name }; }
	static Texture2D[] Textures(params string[] names) { return Array.ConvertAll(names, Texture); }

	static Material Textured(GameObject go, string texture)
	{
		var material = new Material { name = go.name, mainTexture = texture == null ? null : Texture(texture) };
		go.AddComponent<MeshRenderer>().sharedMaterial = material;
		return material;
	}

	static Mesh MakeMesh(string name, params float[] heights)
	{
		var vertices = new Vector3[heights.Length];
		var normals = new Vector3[heights.Length];
		for (int i = 0; i < heights.Length; i++)
		{
			vertices[i] = new Vector3(i % 2, heights[i], i / 2);
			normals[i] = Vector3.up;
		}
		return new Mesh { name = name, vertices = vertices, normals = normals };
	}

	static iTweenEvent Tween(GameObject go, string name)
	{
		var tween = go.AddComponent<iTweenEvent>();
		tween.tweenName = name;
		return tween;
	}

	static UILabel Label(GameObject parent, string name, string text, bool active = true)
	{
		var go = Make(name, parent);
		go.active = active;
		var label = go.AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// an NGUI button: a click sends the function to the target
	static GameObject Button(GameObject parent, string caption, GameObject target, string function)
	{
		GameObject button = Make(caption + "Button", parent);
		var message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		Label(button, "Label", caption);
		return button;
	}

	static GameObject Checkbox(GameObject group, string caption)
	{
		GameObject box = Make(caption + "Checkbox", group);
		box.AddComponent<UICheckbox>();
		Label(box, "Label", caption);
		return box;
	}

	// GameProgress and AudioManager, in every scene but the arcade
	static void Progress(GlobalState state)
	{
		GameObject progress = Make("GameProgress");
		progress.tag = "GameProgress";
		var gameProgress = progress.AddComponent<GameProgress>();
		gameProgress.globalState = state;
		gameProgress.m_BUILDCONTROLTYPE = build;

		GameObject audio = Make("AudioManager");
		audio.tag = "AudioManager";
		var audioManager = audio.AddComponent<AudioManager>();
		audioManager.m_BackgroundAudios = new[] { Sound("Menu Theme", 30), Sound("Bowling Blues", 30), Sound("Strike Rock", 30), Sound("Spare Time Swing", 30), Sound("Final Score", 30) };
		audioManager.m_source = audio.GetComponent<AudioSource>();
		audioManager.m_volume = 1;
	}

	// the ten pins (tag PinsContainer) with their AI; the match's pins count their fall (PinStats)
	static GameObject Pins(string name, bool counted)
	{
		GameObject container = Make(name);
		container.tag = "PinsContainer";
		var ia = container.AddComponent<IA>();
		ia.m_pins_IA = new tdificultad[10];
		ia.m_pins = new GameObject[10];

		GameObject barrera = Asset(Make("barrera"));
		barrera.layer = LayerMask.NameToLayer("Ignore Raycast");
		barrera.transform.localScale = Vector3.one * 0.1f;
		Box(barrera, 1, 1, 1, true);
		barrera.AddComponent<ColisionDetect>();

		Texture2D[] skins = Textures("StrawSkin", "PlainSkin", "MexicanSkin", "PoliceSkin1", "PoliceSkin2", "PoliceSkin3", "ArmySkin1", "ArmySkin2", "ArmySkin3");
		string[] hatNames = { "StrawHat", "Sombrero", "PoliceCap", "ArmyHelmet" };
		string[] jumps = { "JumpLeft", "JumpRight", "JumpFront", "JumpBack", "DodgeLeft", "DodgeRight" };
		for (int row = 0, id = 1; row < 4; row++)
			for (int i = 0; i <= row; i++, id++)
			{
				GameObject pin = Make("Pin" + id, container, row, 0.55f, i - row / 2f);
				pin.tag = "Pin";
				pin.layer = LayerMask.NameToLayer("Pins");
				ia.m_pins[id - 1] = pin;
				pin.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				Box(pin, 0.4f, 1, 0.4f, false);
				Textured(pin, null);

				GameObject mesh = Make("PinMesh", pin);
				Animation moves = Animated(mesh, 0.5f, jumps);
				moves.AddClip(Clip("Breathing", 2.4f), "Breathing");
				moves.clip = moves["Breathing"].clip;

				GameObject face = Make("PinFace", pin, 0, 0.3f, 0);
				var expression = face.AddComponent<FaceExpression>();
				expression.m_ojos = Make("Eyes", face);
				Animated(expression.m_ojos, 1, "Surprise");
				expression.m_pinchos = Make("Spikes", face);
				Animated(expression.m_pinchos, 1, "SpikesUp");
				var hats = Array.ConvertAll(hatNames, hat => Make(hat, pin, 0, 0.5f, 0));
				foreach (GameObject hat in hats) Animated(hat, 1, "HatJump");
				expression.m_sombrero1 = hats[0];
				expression.m_sombrero2 = hats[1];
				expression.m_sombrero3 = hats[2];

				var actions = pin.AddComponent<Actions>();
				actions.m_PinsIntelligence = container;
				actions.m_velocitymove = 0.5f;
				actions.m_tamArea = 0.45f;
				actions.m_barrera = barrera;
				actions.m_pin = mesh;
				actions.m_Face = face;
				actions.animacionIzquierda = moves["JumpLeft"].clip;
				actions.animacionDerecha = moves["JumpRight"].clip;
				actions.animacionDelante = moves["JumpFront"].clip;
				actions.animacionAtras = moves["JumpBack"].clip;
				actions.animacionRespiracion = moves["Breathing"].clip;
				actions.m_array_actions = new testado[6];

				if (counted)
				{
					var stats = pin.AddComponent<PinStats>();
					stats.ID = id;
					stats.m_PinPoints = 100;
					stats.m_RaycastLenght = 1;
					stats.m_BowlingMask = "Pins";
					stats.pinAudios = Sounds("PinFall");
				}

				var skin = pin.AddComponent<RandomSkin>();
				skin.hats = hats;
				skin.skins = skins;
			}
		return container;
	}

	// BowlingoArcade: the attract mode ----------------------------------------------------------------------------

	static void Arcade()
	{
		GameObject manager = Make("IntroArcadeManager");
		var music = manager.AddComponent<AudioSource>();
		music.clip = Sound("Arcade Theme", 30);
		music.loop = true;
		var arcade = manager.AddComponent<IntroArcadeManager>();
		arcade.m_Animations = new[] { "RoadIntro", "RoadLoop", "BlanketIntro", "BlanketLoop", "BowlingoBackground", "BowlingAlley", "CarArrives", "CarWaits" };
		arcade.m_ChangeTimes = new[] { 3f, 2, 3, 2, 3, 2, 2 };
		arcade.m_Actors = new GameObject[8];
		for (int i = 0; i < 8; i++) arcade.m_Actors[i] = Make("ArcadeActor" + i, null, 0, 0, i);
		Animated(arcade.m_Actors[0], 2, "RoadIntro", "RoadLoop");
		Animated(arcade.m_Actors[1], 2, "BlanketIntro", "BlanketLoop");
		Animated(arcade.m_Actors[2], 2, "BowlingoBackground", "BowlingAlley");
		Animated(arcade.m_Actors[4], 2, "CarArrives", "CarWaits");
		Tween(arcade.m_Actors[6], "CadillacOut");
		Tween(arcade.m_Actors[7], "BowlingoLogoIntro");
		arcade.m_PinsPosition = Make("PinsPosition", null, 10, 0, 0).transform;
		arcade.m_BowlingPins = Asset(Pins("DUMMYBowlingPins", false));
	}

	// BowlingoIntro: the main menu, NGUI for the ipad build, OnGUI for the others --------------------------------

	static void Intro()
	{
		Progress(GlobalState.intro);
		if (build == SelectControlType.ipad) IntroNGUI();
		else IntroOnGUI();
	}

	static void IntroOnGUI()
	{
		GameObject gui = Make("GraphicInterface");
		gui.AddComponent<GUIText>();
		var graphicInterface = gui.AddComponent<GraphicInterface>();

		graphicInterface.m_ControlDisplay = Make("ControlDisplay");
		Textured(graphicInterface.m_ControlDisplay, null);
		graphicInterface.m_ControlDisplay.AddComponent<ControlDisplay>().m_ControlDisplayTextures = Textures("KeyboardControls", "JoystickControls");

		graphicInterface.m_AudioDisplay = Make("AudioDisplay");
		Textured(graphicInterface.m_AudioDisplay, null);
		Animated(graphicInterface.m_AudioDisplay, 1, "AudioOnAnimation", "AudioOffAnimation");
		var audioDisplay = graphicInterface.m_AudioDisplay.AddComponent<AudioDisplay>();
		audioDisplay.audioDisplay = Textures("AudioOffDisplay", "AudioOnDisplay");
		audioDisplay.audioDisplayAnims = new[] { "AudioOnAnimation", "AudioOffAnimation" };

		graphicInterface.m_helpScreen = Make("HelpScreen");
		Textured(graphicInterface.m_helpScreen, null);
		graphicInterface.m_helpScreen.AddComponent<HelpScreen>().m_HelpTextures = Textures("HelpHow", "HelpDisplay", "HelpControls", "Credits", "HelpCombos");
		graphicInterface.m_helpScreen.active = false;

		Animated(Make("HUDBackGround03"), 1, "SongIn");
		Make("CurrentSongMessage").AddComponent<TextMesh>();
		graphicInterface.m_FadeOutScren = Make("FadeOutScreen");
		graphicInterface.m_FinalPhotos = Make("FinalPhotos");
		graphicInterface.m_FinalPhotos.active = false;
	}

	static void IntroNGUI()
	{
		GameObject root = Make("INTROGUI");
		var gui = root.AddComponent<INTROGUI>();

		gui.m_IntroMenuSet = Make("IntroMenu", root);
		Tween(gui.m_IntroMenuSet, "MoveMainMenuOut");
		Tween(gui.m_IntroMenuSet, "MoveMainMenuBack");
		gui.m_IntroMenuPlayButton = Button(gui.m_IntroMenuSet, "PLAY", root, "IntroMenuPlayButton");
		gui.m_IntroMenuConfigurationButton = Button(gui.m_IntroMenuSet, "CONFIGURATION", root, "IntroMenuConfigurationButton");
		gui.m_IntroMenuHelpButton = Button(gui.m_IntroMenuSet, "HELP", root, "IntroMenuHelpButton");
		gui.m_IntroMenuAboutButton = Button(gui.m_IntroMenuSet, "ABOUT", root, "IntroMenuAboutButton");
		gui.m_IntroMenuExitButton = Button(gui.m_IntroMenuSet, "EXIT", root, "IntroMenuExitButton");

		GameObject configuration = gui.m_IntroMenuConfiguration = Make("Configuration", root);
		Tween(configuration, "OpenConfiguration");
		Tween(configuration, "CloseConfiguration");
		gui.m_ControlsCheckbox = Make("Controls", configuration);
		gui.m_Keyboard_checkbox = Checkbox(gui.m_ControlsCheckbox, "Keyboard");
		gui.m_PadControl_checkbox = Checkbox(gui.m_ControlsCheckbox, "Pad");
		gui.m_AudioCheckbox = Make("Audio", configuration);
		gui.m_AudioOn_checkbox = Checkbox(gui.m_AudioCheckbox, "Audio ON");
		gui.m_AudioOff_checkbox = Checkbox(gui.m_AudioCheckbox, "Audio OFF");
		gui.m_FramesCheckbox = Make("Frames", configuration);
		gui.m_threef_checkbox = Checkbox(gui.m_FramesCheckbox, "3 Frames");
		gui.m_fivef_checkbox = Checkbox(gui.m_FramesCheckbox, "5 Frames");
		GameObject mobile = Make("MobileControl", configuration);
		gui.m_buttons_checkbox = Checkbox(mobile, "Buttons");
		gui.m_gyroscope_checkbox = Checkbox(mobile, "Gyroscope");
		Tween(gui.m_buttons_checkbox, "mobilebuttons");
		Tween(gui.m_gyroscope_checkbox, "mobilegyro");
		foreach (GameObject box in new[] { gui.m_buttons_checkbox, gui.m_gyroscope_checkbox })
		{
			var changed = box.AddComponent<UIButtonMessage>();
			changed.target = root;
			changed.functionName = "SpriteConfigAnimationChanged";
		}
		gui.m_uncheckedSprite = Make("UncheckedSprite", configuration);
		gui.m_uncheckedSprite.AddComponent<UISprite>().spriteName = "unchecked";
		Button(configuration, "DONE", root, "CloseConfigurationScreen");

		gui.m_IntroHelpSet = Make("Help", root);
		gui.m_IntroHelpInteraction = Make("HelpInteraction", gui.m_IntroHelpSet);
		Tween(gui.m_IntroHelpInteraction, "OpenHelp");
		Tween(gui.m_IntroHelpInteraction, "CloseHelp");
		gui.m_IntroHelpCloseButton = Button(gui.m_IntroHelpInteraction, "CLOSE HELP", root, "CloseHelpScreen");
		Button(gui.m_IntroHelpInteraction, ">>", root, "HelpScreenControlFordward");
		Button(gui.m_IntroHelpInteraction, "<<", root, "HelpScreenControlBackward");
		string[] pages = { "Help: keyboard and pad", "Help: iPad buttons", "Help: iPad combos" };
		gui.m_HelpTexture = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			gui.m_HelpTexture[i] = Make("HelpPage" + (i + 1), gui.m_IntroHelpSet);
			Label(gui.m_HelpTexture[i], "Label", pages[i]);
			gui.m_HelpTexture[i].SetActiveRecursively(false);
		}

		gui.m_IntroAboutSet = Make("About", root);
		gui.m_IntroAboutInteraction = Make("AboutInteraction", gui.m_IntroAboutSet);
		Tween(gui.m_IntroAboutInteraction, "OpenAbout");
		Tween(gui.m_IntroAboutInteraction, "CloseAbout");
		Label(gui.m_IntroAboutInteraction, "Credits", "Bowlingo: a car bowling game");
		gui.m_IntroAboutCloseButton = Button(gui.m_IntroAboutInteraction, "CLOSE ABOUT", root, "CloseAboutScreen");

		GameObject logo = Make("BowlingoLogo", root);
		logo.AddComponent<UISprite>();
		var sprites = logo.AddComponent<SpriteAnimation>();
		sprites.spritesNames = new[] { "logo1", "logo2", "logo3" };
		sprites.spritesTime = 0.5f;
	}
}
