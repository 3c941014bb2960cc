using UnityEngine;
using Xunit;
using Build = enumerados.SelectControlType;

// the attract mode, both main menus with their settings, and the clean-up scene
public class MenuTests
{
	static bool Playing(string actor, string clip) { return Play.Get<Animation>(actor).IsPlaying(clip); }
	static bool Active(string name) { return Engine.Objects.Find(go => go.name == name).active; }
	static bool Tweening(string name, string tween) { return iTweenEvent.GetEvent(Engine.Objects.Find(go => go.name == name), tween).playing; }

	[Fact]
	public void ArcadeGoesThroughItsSevenStatesAndStartsOverUntilAKeyLeadsToTheMenu()
	{
		Runner runner = Play.Start("BowlingoArcade", "framesconfiguration=4 audioconfiguration=0");
		Assert.Equal(3, PlayerPrefs.GetInt("framesconfiguration"));
		Assert.Equal(1, PlayerPrefs.GetInt("mobilecontrol"));
		Assert.Contains("framesconfiguration=3", System.IO.File.ReadAllText("PlayerPrefs.txt"));
		GameObject firstPins = GameObject.FindGameObjectWithTag("PinsContainer");
		Assert.True(Playing("ArcadeActor0", "RoadIntro") && Playing("ArcadeActor1", "BlanketIntro"));
		Assert.False(Active("ArcadeActor2"));

		runner.Run("wait 3.1");
		Assert.True(Playing("ArcadeActor2", "BowlingoBackground"));
		Assert.False(Active("ArcadeActor0"));
		runner.Run("wait 2");
		Assert.True(Playing("ArcadeActor0", "RoadLoop") && Playing("ArcadeActor1", "BlanketLoop"));
		runner.Run("wait 3");
		Assert.True(Playing("ArcadeActor2", "BowlingAlley"));
		Assert.False(Active("ArcadeActor1"));
		runner.Run("wait 2");
		Assert.True(Active("ArcadeActor3") && Active("ArcadeActor7") && !Active("ArcadeActor5"));
		Assert.True(Tweening("ArcadeActor7", "BowlingoLogoIntro"));
		runner.Run("wait 3");
		Assert.True(Playing("ArcadeActor4", "CarArrives"));
		runner.Run("wait 2.1");
		Assert.True(Playing("ArcadeActor4", "CarWaits"));
		runner.Run("wait 2");
		Assert.True(Playing("ArcadeActor0", "RoadIntro"));
		GameObject newPins = GameObject.FindGameObjectWithTag("PinsContainer");
		Assert.True(newPins != null && newPins != firstPins && firstPins == null);

		string printed = runner.Run("press airbutton01;wait 4.9");
		Assert.True(Tweening("ArcadeActor6", "CadillacOut"));
		Assert.DoesNotContain("scene", printed);
		Assert.Contains("scene BowlingoIntro", runner.Run("wait 0.2"));

		// audio, off in the arcade, turned on in the menu: the match's songs go on
		runner.Run("click CONFIGURATION;click Audio;click Audio ON;click CLOSE;wait 0.02;click PLAY!;wait 0.1");
		Assert.Contains("ui: Now Listening: Strike Rock", runner.Run("wait 30;show"));
	}

	[Fact]
	public void NGUIMenuSavesItsSettingsWhichReachTheMatchAndTheNextStart()
	{
		Runner runner = Play.Start("BowlingoIntro", Play.Defaults, Build.ipad);
		runner.Run("click CONFIGURATION;click Pad;click Audio OFF;click 5 Frames;click Buttons");
		Assert.True(Tweening("Configuration", "OpenConfiguration"));
		Assert.DoesNotContain("mobilecontrol=0", System.IO.File.ReadAllText("PlayerPrefs.txt"));
		runner.Run("click DONE");
		Assert.True(Tweening("Configuration", "CloseConfiguration") && Tweening("IntroMenu", "MoveMainMenuBack"));
		string saved = System.IO.File.ReadAllText("PlayerPrefs.txt");
		Assert.Contains("audioconfiguration=0", saved);
		Assert.Contains("framesconfiguration=5", saved);
		Assert.Contains("mobilecontrol=0", saved);

		Assert.Contains("scene BowlingoMatch", runner.Run("click PLAY;wait 1"));
		Assert.Equal(5, Play.Get<GameProgress>("GameProgress").m_TotalFrames);
		Assert.Equal("pad0", Play.Get<ControlManager>("GameManager").m_ControlSet[4]);
		Assert.False(Play.Get<AudioManager>("AudioManager").m_source.isPlaying);
		Assert.False(Play.Get<ForceApplication>("Car(Clone)").m_GiroscopioActivo);
		Assert.Contains("quit", runner.Run("press pause;wait 0.1;click EXIT GAME"));

		// the next start of the program shows them checked
		string menu = Play.Start("BowlingoIntro", null, Build.ipad).Run("show");
		foreach (string box in new[] { "[x] Pad", "[ ] Keyboard", "[x] Audio OFF", "[x] 5 Frames", "[x] Buttons", "[ ] Gyroscope" })
			Assert.Contains("ui: " + box, menu);
		// audio turned on there: the match plays its first song, not the menu's
		string match = Play.Start("BowlingoIntro", null, Build.ipad).Run("click CONFIGURATION;click Audio ON;click DONE;click PLAY;wait 0.1;show");
		Assert.Contains("ui: Now Listening: Bowling Blues", match);
	}

	[Fact]
	public void NGUIHelpPagesWrapAndAboutOpensAndCloses()
	{
		Runner runner = Play.Start("BowlingoIntro", Play.Defaults, Build.ipad);
		Assert.DoesNotContain("Help:", runner.Run("show"));
		Assert.Contains("ui: Help: iPad buttons", runner.Run("click HELP;show"));
		Assert.True(Tweening("HelpInteraction", "OpenHelp") && Tweening("IntroMenu", "MoveMainMenuOut"));
		Assert.Contains("ui: Help: iPad combos", runner.Run("click >>;show"));
		Assert.Contains("ui: Help: iPad buttons", runner.Run("click >>;show"));
		Assert.Contains("ui: Help: iPad combos", runner.Run("click <<;show"));
		Assert.DoesNotContain("Help:", runner.Run("click CLOSE HELP;show"));

		runner.Run("click ABOUT");
		Assert.True(Tweening("AboutInteraction", "OpenAbout"));
		runner.Run("click CLOSE ABOUT");
		Assert.True(Tweening("AboutInteraction", "CloseAbout"));
		Assert.Contains("quit", runner.Run("click EXIT;wait 1"));
	}

	static string Texture(string name) { return Play.Get<Renderer>(name).sharedMaterial.mainTexture.name; }

	[Fact]
	public void OnGUIMenuConfigurationControlsAndHelp()
	{
		Runner runner = Play.Start("BowlingoIntro");
		Assert.Equal("AudioOnDisplay", Texture("AudioDisplay"));
		string screen = runner.Run("click CONFIGURATION;click Frames;show");
		Assert.Contains("box: CONFIGURATION", screen);
		Assert.Contains("toggle: [x] Three Frames", screen);
		Assert.DoesNotContain("PLAY!", screen);
		runner.Run("click Five Frames");
		Assert.Equal(5, PlayerPrefs.GetInt("framesconfiguration"));
		screen = runner.Run("click Audio;show");
		Assert.Contains("toggle: [x] Audio ON", screen);
		Assert.DoesNotContain("Three Frames", screen);
		runner.Run("click Audio OFF");
		Assert.Equal(0, PlayerPrefs.GetInt("audioconfiguration"));
		Assert.Equal("AudioOffDisplay", Texture("AudioDisplay"));
		Assert.True(Playing("AudioDisplay", "AudioOffAnimation"));
		Assert.Contains("button: PLAY!", runner.Run("click CLOSE;wait 0.02;show"));

		Assert.Equal("KeyboardControls", Texture("ControlDisplay"));
		Assert.Contains("toggle: [x] Joystick", runner.Run("click Joystick;wait 0.02;show"));
		Assert.Equal(1, PlayerPrefs.GetInt("vehiclecontrol"));
		Assert.Equal("JoystickControls", Texture("ControlDisplay"));

		screen = runner.Run("click How to Play?;wait 0.02;show");
		Assert.Contains("button: Combos", screen);
		Assert.Equal("HelpHow", Texture("HelpScreen"));
		runner.Run("click Combos");
		Assert.Equal("HelpCombos", Texture("HelpScreen"));
		runner.Run("click Close;click Credits");
		Assert.Equal("Credits", Texture("HelpScreen"));
		runner.Run("click Close");
		Assert.False(Active("HelpScreen"));

		Assert.Contains("scene BowlingoMatch", runner.Run("click PLAY!;wait 0.1"));
		Assert.Equal(5, Play.Get<GameProgress>("GameProgress").m_TotalFrames);
		Assert.Equal("pad0", Play.Get<ControlManager>("GameManager").m_ControlSet[4]);
		Assert.Contains("quit", Play.Start("BowlingoIntro").Run("click EXIT GAME"));
	}

	[Fact]
	public void OnGUIPanelsShowWhenTheirFlagsAreSet()
	{
		Runner runner = Play.Start("BowlingoIntro");
		PlayerPrefs.SetInt("rollscore2", 2500);
		new GameObject("Pins").tag = "PinsContainer";
		runner.Run("send GraphicInterface Start");
		var gui = Play.Get<GraphicInterface>("GraphicInterface");

		gui.m_ShowHUD = true;
		string screen = runner.Run("wait 0.02;show");
		Assert.Contains("label: Pins Left: 10", screen);
		Assert.Contains("label: FRAME #1", screen);
		Assert.DoesNotContain("PLAY!", runner.Run("wait 0.02;show"));

		gui.m_showPause = true;
		screen = runner.Run("wait 0.02;show");
		Assert.Contains("box: PAUSE MENU", screen);
		Assert.Contains("button: RESUME", screen);
		gui.m_showPause = false;

		gui.m_showEndRoll = true;
		screen = runner.Run("wait 0.02;show");
		Assert.Contains("box: END ROLL", screen);
		Assert.Contains("button: NEXT ROLL", screen);
		gui.m_showEndRoll = false;

		gui.m_showEndGame = true;
		screen = runner.Run("wait 0.04;show");
		Assert.Contains("box: FINAL SCORE", screen);
		Assert.Contains("label: FRAME #3", screen);
		Assert.Contains("label: Roll #2 2500", screen);
		Assert.Contains("label: TOTAL SCORE = 0", screen);
		Assert.Contains("button: PLAY AGAIN", screen);
		Assert.DoesNotContain("Pins Left", screen);
		Assert.True(Active("FinalPhotos"));
	}

	[Fact]
	public void LimpiezaLoadsTheMatch()
	{
		Runner runner = Play.Start("Limpieza");
		Assert.Contains("scene BowlingoMatch", runner.Run("wait 0.02"));
	}
}
