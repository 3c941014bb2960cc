using UnityEngine;
using Xunit;

// a whole match from the program: launch, road, pins and score, rolls and frames, pause, music
public class MatchTests
{
	static ForceApplication Car { get { return Play.Get<ForceApplication>("Car(Clone)"); } }
	static GameManager Manager { get { return Play.Get<GameManager>("GameManager"); } }
	static bool Active(string name) { return Engine.Objects.Find(go => go.name == name).active; }

	// the power is at its limit two seconds into a roll
	const string FullPower = "wait 2;press launch;";

	[Fact]
	public void LaunchPowerLightsSideMoveAndSteering()
	{
		Runner runner = Play.Start("BowlingoMatch");
		runner.Run("wait 1");
		float rising = Car.m_FuerzaLanzamiento;
		Assert.InRange(rising, 700, 800);
		Assert.Equal("YellowLight", Play.Get<Renderer>("TrafficLight3").sharedMaterial.mainTexture.name);
		runner.Run("wait 1.1");
		Assert.InRange(Car.m_FuerzaLanzamiento, 1300, 1500);
		Assert.Equal("RedLight", Play.Get<Renderer>("TrafficLight1").sharedMaterial.mainTexture.name);
		runner.Run("wait 1");
		Assert.InRange(Car.m_FuerzaLanzamiento, 600, 800);

		runner.Run("axis movx -1;wait 3;axis movx 0");
		Assert.True(Car.m_stopLeft);
		Assert.InRange(Car.transform.position.z, 2.5f, 2.9f);
		runner.Run("axis movx 1;wait 0.5;axis movx 0");
		Assert.False(Car.m_stopLeft);
		Assert.Equal(0, Car.rigidbody.velocity.x);

		// launched at low power the wheels turn fully; faster, by the rpm bands
		runner = Play.Start("BowlingoMatch");
		runner.Run("wait 0.1;press launch;axis movx -1;wait 0.1");
		Assert.True(Car.m_LaunchDone);
		Assert.False(Active("LaunchGraphics"));
		Assert.InRange(Car.rigidbody.velocity.x, 0.5f, 5);
		Assert.Equal(-30, Car.m_wheelFrontLeft.steerAngle);
		runner.Run("axis movx 1;wait 0.1");
		Assert.Equal(30, Car.m_wheelFrontRight.steerAngle);
		runner.Run("axis movx 0;wait 0.1");
		Assert.Equal(0, Car.m_wheelFrontRight.steerAngle);

		runner = Play.Start("BowlingoMatch");
		runner.Run(FullPower + "axis movx 1;wait 0.1");
		Assert.InRange(Car.m_wheelFrontLeft.rpm, 500, 750);
		Assert.Equal(2, Car.m_wheelFrontLeft.steerAngle);
		runner = Play.Start("BowlingoMatch");
		runner.Run("wait 1;press launch;axis movx 1;wait 0.1");
		Assert.InRange(Car.m_wheelFrontLeft.rpm, 200, 500);
		Assert.Equal(Car.m_wheelFrontLeft.rpm / 100, Car.m_wheelFrontLeft.steerAngle, 3);

		// steered past the dynamite after a launch at full power, the car turns left (+z) or right (-z) and meets other pins
		runner = Play.Start("BowlingoMatch");
		runner.Run(FullPower + "wait 1.3;axis movx -1;wait 0.3;axis movx 0;wait 1");
		Assert.InRange(Car.transform.position.z, 2.5f, 3);
		Assert.Contains("ui: Pins Left: 7", runner.Run("wait 12;show"));
		runner = Play.Start("BowlingoMatch");
		runner.Run(FullPower + "wait 1.3;axis movx 1;wait 0.3;axis movx 0;wait 1");
		Assert.InRange(Car.transform.position.z, -3, -2.5f);
		Assert.Contains("ui: Pins Left: 7", runner.Run("wait 12;show"));
	}

	[Fact]
	public void AntiRollPushesTheSideWhoseWheelKeepsTheGround()
	{
		Runner runner = Play.Start("BowlingoMatch");
		runner.Run("wait 0.1");
		Assert.Equal(0, Car.rigidbody.velocity.y);
		// the Inspector moves the car until its left wheel is off the lane
		Car.transform.position = new Vector3(0, 0, 4.5f);
		runner.Run("wait 0.1");
		Assert.True(Car.rigidbody.velocity.y > 0);
	}

	static float Angle(Quaternion a, Quaternion b)
	{
		float dot = System.Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
		return (float)(2 * System.Math.Acos(System.Math.Min(1, dot)) * 180 / System.Math.PI);
	}

	[Fact]
	public void RoadTriggersAndDecorAlongTheRoad()
	{
		Runner runner = Play.Start("BowlingoMatch");
		Transform round = Play.Get<Transform>("RoundItem");
		Quaternion before = round.rotation;
		runner.Run("wait 0.1");
		Assert.Equal(9, Angle(before, round.rotation), 1);
		Assert.Contains("Crate(Clone) active", runner.Run("inspect Crate(Clone)"));
		Assert.Equal(new Vector3(12, 0, 7), GameObject.Find("Crate(Clone)").transform.position);

		// the car inside the round item makes it spin faster
		runner.Run(FullPower + "wait 0.18");
		before = round.rotation;
		runner.Run("wait 0.06");
		Assert.Equal(43.2f, Angle(before, round.rotation), 1);

		runner.Run("wait 0.1");
		Assert.True(Manager.m_CurrentTime > 0.3f);
		runner.Run("wait 0.25");
		Assert.True(Manager.m_CurrentTime < 0.2f, "the checkpoint resets the roll timer");

		runner.Run("wait 0.5");
		Assert.True(Car.GetComponent<VehicleCombos>().enabled && Car.GetComponent<KeyCombo>().enabled);
		Assert.Equal(enumerados.estadolanzamiento.iniciolanzamiento, Car.EstadoLanzamiento);
		string screen = runner.Run("show");
		Assert.Contains("ui: COMBO TIME!", screen);
		Assert.Contains("ui: +500", screen);
		Assert.Contains("ui: Roll Score: 500", screen);
		screen = runner.Run("wait 0.4;show");
		Assert.True(Play.Get<Animation>("Signs").IsPlaying("Blink"));
		Assert.Contains("ui: +200", screen);
		Assert.DoesNotContain("BOWCHDOWN!", screen);
		Assert.Contains("ui: BOWCHDOWN!", runner.Run("wait 0.3;show"));
		Assert.Contains("ui: Roll Score: 1700", runner.Run("show"));
		Assert.Null(GameObject.Find("Sparks(Clone)"));
		runner.Run("wait 0.3");
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		Assert.Null(Play.Get<RoadTriggers>("ParticleTrigger"));

		// the final trigger: pin count, slow motion, cameras and skip, then the end of the roll
		Assert.False(Play.Get<PinStats>("Pin5").m_startPinCount);
		runner.Run("wait 0.8");
		Assert.True(Play.Get<PinStats>("Pin5").m_startPinCount);
		Assert.True(Active("TopCamera") && !Active("MainCamera"));
		float x = Car.transform.position.x;
		screen = runner.Run("wait 0.5;show");
		Assert.InRange(Car.transform.position.x - x, 0, 1);
		Assert.Contains("ui: SKIP", screen);
		Assert.DoesNotContain("COMBO TIME!", screen);
		Assert.True(Play.Get<Animation>("FinalCamera").IsPlaying("FinalCameraMove"));
		screen = runner.Run("wait 6;show");
		Assert.Contains("ui: END ROLL", screen);
		Assert.False(Car.GetComponent<VehicleCombos>().enabled);
	}

	[Fact]
	public void ItemsSpeedUpSlowDownAndBlastTheCar()
	{
		float straight = Speed("0");
		Assert.True(Speed("-1") > straight + 2, "turbo");
		Assert.True(Speed("1") < straight - 2, "brake");
		Runner runner = Play.Start("BowlingoMatch");
		runner.Run("axis movx -1;wait 0.5;axis movx 0;wait 1.5;press launch;wait 1.3");
		Assert.Contains("Explosion(Clone) active", runner.Run("inspect Explosion(Clone)"));
		Assert.True(Car.rigidbody.velocity.z < -1, "the dynamite blows the car away from where it lay");
	}

	// the car moved aside to meet an item, then launched at full power
	static float Speed(string side)
	{
		Play.Start("BowlingoMatch").Run("axis movx " + side + ";wait 0.5;axis movx 0;wait 1.5;press launch;wait 0.6");
		return Car.rigidbody.velocity.x;
	}

	[Fact]
	public void SideLaunchKnocksAFewThenNextRollGetsTheSpare()
	{
		Runner runner = Play.Start("BowlingoMatch");
		string screen = runner.Run("axis movx -1;wait 1.4;axis movx 0;wait 1;press launch;wait 14;show");
		Assert.Contains("ui: Pins Left: 6", screen);
		Assert.Contains("ui: Roll Score: 2100", screen);
		Assert.Contains("ui: +100", screen);
		Assert.Contains("ui: NEXT ROLL", screen);

		screen = runner.Run("click NEXT ROLL;wait 0.1;show");
		Assert.Contains("ui: Roll# 2", screen);
		Assert.Contains("ui: Pins Left: 6", screen);
		int left = 0;
		for (int id = 1; id <= 10; id++)
		{
			bool standing = GameObject.Find("Pin" + id) != null;
			Assert.Equal(standing, GameObject.Find("ID" + id) != null);
			if (standing) left++;
		}
		Assert.Equal(6, left);
		screen = runner.Run("wait 1.9;press launch;wait 14;show");
		Assert.Contains("ui: Spare!", screen);
		Assert.Contains("ui: Roll Score: 5400", screen);
		Assert.Equal(2700, PlayerPrefs.GetInt("rollscore1"));
		Assert.Equal(5400, PlayerPrefs.GetInt("framescore1"));
		Assert.Contains("ui: Frame# 2", runner.Run("click NEXT ROLL;wait 0.1;show"));
	}

	[Fact]
	public void SlowCarEndsTheRollBeforeThePins()
	{
		Runner runner = Play.Start("BowlingoMatch");
		runner.Run("wait 0.1;press launch;wait 3");
		Assert.Equal(enumerados.GameState.gameActive, Manager.m_GameState);
		runner.Run("wait 2");
		Assert.Equal(enumerados.GameState.rollFinished, Manager.m_GameState);
		Assert.Contains("ui: NEXT ROLL", runner.Run("wait 2.1;show"));
		Assert.True(Car.transform.position.x < 20);
		Assert.Contains("ui: Pins Left: 10", runner.Run("show"));
		Assert.Contains("quit", runner.Run("click EXIT GAME"));

		// the last roll of the game, ended by low speed, still counts its frame
		runner = Play.Start("BowlingoMatch", Play.Defaults + " frame=3 roll=1 auxindex=5 rollscore5=2100 framescore1=5400 framescore2=3700");
		Assert.Contains("ui: TOTAL SCORE = 11200", runner.Run("wait 0.1;press launch;wait 8;show"));
	}

	static string Strike(Runner runner) { return runner.Run(FullPower + "wait 14;show"); }

	[Fact]
	public void ThreeStrikesEndAThreeFrameGame()
	{
		Runner runner = Play.Start("BowlingoMatch");
		Strike(runner);
		// the end of the roll slows the car once, then only its drag does
		Assert.InRange(Car.rigidbody.velocity.x, 0.3f, 0.5f);
		runner.Run("click NEXT ROLL;wait 0.02");
		Strike(runner);
		runner.Run("click NEXT ROLL;wait 0.02");
		string screen = Strike(runner);
		Assert.Contains("ui: FINAL SCORE", screen);
		Assert.Equal(6, System.Text.RegularExpressions.Regex.Matches(screen, @"ui: Roll #\d 3350").Count);
		Assert.Contains("ui: TOTAL SCORE = 20100", screen);
		Assert.DoesNotContain("NEXT ROLL", screen);
		int photo = Play.Get<Photo>("Photo").m_PhotoMaterial.mainTexture.width;
		runner.Run("wait 2");
		Assert.Equal(photo + 1, Play.Get<Photo>("Photo").m_PhotoMaterial.mainTexture.width);

		screen = runner.Run("click PLAY AGAIN;wait 0.1;show");
		Assert.Contains("ui: Frame# 1", screen);
		Assert.Contains("ui: Now Listening: Bowling Blues", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("rollscore1"));
	}

	[Fact]
	public void FiveFrameGameEndsAfterTenRollsAndItsButtonsLeave()
	{
		Runner runner = Play.Start("BowlingoMatch", Play.Defaults.Replace("=3", "=5") + " audioindex=1");
		for (int frame = 1; frame < 5; frame++)
		{
			Assert.Contains("ui: Frame# " + frame, runner.Run("show"));
			Strike(runner);
			runner.Run("click NEXT ROLL;wait 0.02");
		}
		string screen = Strike(runner);
		Assert.Equal(10, System.Text.RegularExpressions.Regex.Matches(screen, @"ui: Roll #\d 3350").Count);
		Assert.Contains("ui: TOTAL SCORE = 33500", screen);
		Assert.Contains("scene BowlingoIntro", runner.Run("click MENU;wait 0.1"));
		Assert.Equal(0, PlayerPrefs.GetInt("framescore1"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeBringsTheGameBack()
	{
		Runner runner = Play.Start("BowlingoMatch");
		string screen = runner.Run(FullPower + "wait 0.5;press pause;wait 0.1;show");
		Assert.Contains("ui: RESUME", screen);
		Assert.DoesNotContain("Frame#", screen);
		Assert.Equal(0, Time.timeScale);
		float x = Car.transform.position.x;
		runner.Run("wait 1");
		Assert.Equal(x, Car.transform.position.x);
		screen = runner.Run("click RESUME;wait 0.1;show");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("ui: Frame# 1", screen);
		Assert.Contains("ui: Now Listening", screen);
		Assert.DoesNotContain("RESUME", screen);
		Assert.True(Car.transform.position.x > x);
	}

	static string Song(Runner runner, string command)
	{
		string screen = runner.Run(command + ";wait 0.1;show");
		return screen.Substring(screen.IndexOf("Now Listening: ") + 15).Split('\n')[0];
	}

	[Fact]
	public void MusicChangesWrapsAndGoesOnWhenASongEnds()
	{
		Runner runner = Play.Start("BowlingoMatch", Play.Defaults + " audioindex=1");
		Assert.Equal("Bowling Blues", Song(runner, "wait 0.1"));
		Assert.Equal("Strike Rock", Song(runner, "press up"));
		Assert.Equal("Spare Time Swing", Song(runner, "press up"));
		Assert.Equal("Bowling Blues", Song(runner, "press up"));
		Assert.Equal("Spare Time Swing", Song(runner, "press down"));
		Assert.Equal("Strike Rock", Song(runner, "press down"));
		Assert.Equal("Spare Time Swing", Song(runner, "wait 30"));
		Assert.True(Play.Get<AudioSource>("AudioManager").isPlaying);

		runner = Play.Start("BowlingoMatch", "audioconfiguration=0 framesconfiguration=3 audioindex=1");
		string screen = runner.Run("press up;wait 1;show");
		Assert.DoesNotContain("Now Listening", screen);
		Assert.False(Play.Get<AudioSource>("AudioManager").isPlaying);
	}
}
