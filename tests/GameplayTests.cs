using System;
using UnityEngine;
using Xunit;
using enumerados;

// the pins' AI, combos, the iPad build, the cannon, morphs, looks and control sets, from the program
public class GameplayTests
{
	static ForceApplication Car { get { return Play.Get<ForceApplication>("Car(Clone)"); } }
	static Actions[] Pins { get { return Array.ConvertAll(GameObject.FindGameObjectWithTag("PinsContainer").GetComponent<IA>().m_pins, pin => pin.GetComponent<Actions>()); } }

	static readonly string[] jumps = { "JumpLeft", "JumpRight", "JumpFront", "JumpBack" };

	[Fact]
	public void PinsJumpByTheirActionsWithinTheirLimitBoxes()
	{
		Runner runner = Play.Start("BowlingoMatch");
		runner.Run("wait 0.02");
		IA ia = GameObject.FindGameObjectWithTag("PinsContainer").GetComponent<IA>();
		for (int i = 0; i < 10; i++) Assert.Equal(ia.m_pins_IA[i], Pins[i].m_dificultad);

		var start = new Vector3[10];
		var actions = new testado[10][];
		for (int i = 0; i < 10; i++)
		{
			Pins[i].ChangeDifficult(tdificultad.hard);
			start[i] = Pins[i].transform.position;
			actions[i] = (testado[])Pins[i].m_array_actions.Clone();
		}
		int jumped = 0, pinInBox = 0;
		for (int frame = 0; frame < 1000; frame++)
		{
			runner.Run("wait 0.02");
			if (Engine.Objects.Exists(go => go.GetComponent<ColisionDetect>() != null && go.GetComponent<ColisionDetect>().m_dentro_pin)) pinInBox++;
			foreach (Actions pin in Pins)
			{
				for (int j = 0; j < 4; j++)
					if (pin.m_pin.animation.IsPlaying(jumps[j]))
					{
						Assert.Equal((testado)j, pin.m_state_pin);
						jumped++;
					}
			}
			for (int i = 0; i < 10; i++)
			{
				Vector3 moved = Pins[i].transform.position - start[i];
				Assert.InRange(moved.x, -0.27f, 0.27f);
				Assert.InRange(moved.z, -0.27f, 0.27f);
			}
		}
		Assert.True(jumped > 100);
		Assert.True(pinInBox > 0);
		int renewed = 0;
		for (int i = 0; i < 10; i++)
			if (!((System.Collections.IStructuralEquatable)actions[i]).Equals(Pins[i].m_array_actions, System.Collections.Generic.EqualityComparer<testado>.Default)) renewed++;
		Assert.True(renewed >= 5);

		// a very easy pin hemmed in on all four sides keeps still, and the game goes on
		Actions hemmed = Pins[0];
		hemmed.m_tochingLeft = hemmed.m_tochingRight = hemmed.m_tochingfrontal = hemmed.m_tochingdown = true;
		Assert.True(System.Threading.Tasks.Task.Run(() => hemmed.ChangeDifficult(tdificultad.veryeasy)).Wait(5000));
	}

	[Fact]
	public void CarChangesPinsDifficultySurprisesThemAndStopsTheOnesItHits()
	{
		// a second roll: the pin the first one knocked down is gone
		Runner runner = Play.Start("BowlingoMatch", Play.Defaults + " roll=1 pin1=1 pinsdown=1");
		runner.Run("wait 2");
		Actions[] standing = Array.FindAll(Pins, pin => pin != null);
		Assert.Equal(9, standing.Length);
		foreach (Actions pin in standing) pin.ChangeDifficult(tdificultad.hard);
		runner.Run("press launch;wait 0.8");
		foreach (Actions pin in standing)
		{
			Assert.True(pin.m_dificultad == tdificultad.normal || pin.m_dificultad == tdificultad.unleashed);
			Assert.Equal(pin.m_dificultad == tdificultad.unleashed ? 5 : 1, pin.m_pin.animation["JumpFront"].speed);
		}
		Assert.False(standing[0].m_Face.GetComponent<FaceExpression>().m_ojos.animation.isPlaying);
		runner.Run("wait 1.5");
		foreach (Actions pin in standing) Assert.True(pin.m_Face.GetComponent<FaceExpression>().m_ojos.animation.IsPlaying("Surprise"));

		runner.Run("wait 2");
		foreach (Actions pin in standing)
		{
			Assert.True(pin.m_colisionCoche);
			Assert.Equal(RigidbodyConstraints.None, pin.rigidbody.constraints);
			Assert.True(pin.rigidbody.velocity.x > 1);
		}
		// the car's HitPin blows the pins at its sides away from it
		Assert.True(Pins[6].rigidbody.velocity.z < -1 && Pins[9].rigidbody.velocity.z > 1);
		runner.Run("wait 3");
		Assert.True(standing[8].m_pin.animation.IsPlaying("Breathing"));
		Assert.Equal(WrapMode.Loop, standing[8].m_pin.animation.wrapMode);
	}

	static int Score { get { return Play.Get<GameProgress>("GameProgress").m_AuxRollScore; } }

	[Fact]
	public void FourCombosInTheRampWindowOnlyAndNotTooSlow()
	{
		Runner runner = Play.Start("BowlingoMatch");
		// a slow launch, that reaches the ramp but stops before the signs
		runner.Run("wait 0.54;press launch;wait 2");
		runner.Run("press airbutton02;press airbutton01;press airbutton02");
		Assert.Equal(0, Score);
		runner.Run("wait 3.2");
		Assert.True(Car.GetComponent<VehicleCombos>().enabled);
		string[] sequences = { "02 01 02", "01 02 01", "01 01 02", "02 02 01" };
		string[] clips = { "Flip", "Spin", "Roll", "Jump" };
		for (int i = 0; i < 4; i++)
		{
			int before = Score;
			string screen = runner.Run("press airbutton" + sequences[i].Replace(" ", ";press airbutton") + ";show");
			Assert.Equal(before + 100 * (i + 1), Score);
			Assert.Contains("ui: +" + 100 * (i + 1), screen);
			Assert.True(Play.Get<Animation>("CarBody").IsPlaying(clips[i]));
			runner.Run("wait 0.32");
		}
		int total = Score;
		runner.Run("press airbutton02;wait 0.4;press airbutton01;wait 0.4;press airbutton02");
		Assert.Equal(total, Score);
	}

	[Fact]
	public void IPadButtonsMoveLaunchSteerChangeSongsAndEnterCombos()
	{
		Runner runner = Play.Start("BowlingoMatch", Play.Defaults.Replace("mobilecontrol=1", "mobilecontrol=0") + " audioindex=1", SelectControlType.ipad);
		string screen = runner.Run("wait 0.1;show");
		foreach (string button in new[] { "LAUNCH", "LEFT", "RIGHT", "NEXT", "LAST", "A", "B" }) Assert.Contains("ui: " + button + "\n", screen);
		runner.Run("hold LEFT;wait 0.5;release LEFT");
		Assert.InRange(Car.transform.position.z, 0.9f, 1.2f);
		runner.Run("hold RIGHT;wait 0.2;release RIGHT");
		Assert.InRange(Car.transform.position.z, 0.4f, 0.8f);
		Assert.Contains("Now Listening: Strike Rock", runner.Run("click NEXT;wait 0.1;show"));
		Assert.Contains("Now Listening: Bowling Blues", runner.Run("click LAST;wait 0.1;show"));
		runner.Run("wait 0.2");
		Assert.False(Car.m_LaunchDone);
		runner.Run("hold LAUNCH;release LAUNCH;hold RIGHT;wait 0.1");
		Assert.True(Car.m_LaunchDone);
		Assert.True(Car.m_wheelFrontLeft.steerAngle > 0);
		runner.Run("release RIGHT;wait 1.9");
		int before = Score;
		Assert.Contains("ui: +100", runner.Run("click B;click A;click B;show"));
		Assert.Equal(before + 100, Score);
	}

	[Fact]
	public void TiltControlMovesAndSteersWithTheAButtonMoved()
	{
		Runner runner = Play.Start("BowlingoMatch", Play.Defaults, SelectControlType.ipad);
		string screen = runner.Run("wait 0.1;show");
		Assert.DoesNotContain("ui: LEFT", screen);
		Assert.DoesNotContain("ui: RIGHT", screen);
		Assert.Equal(-0.8f * Screen.width / 2, Play.Get<Transform>("AButton").localPosition.x, 2);
		runner.Run("tilt 0.5;wait 0.5;tilt 0");
		Assert.InRange(Car.transform.position.z, 0.9f, 1.2f);
		runner.Run("press launch;tilt -0.5;wait 0.1");
		Assert.True(Car.m_LaunchDone);
		Assert.True(Car.m_wheelFrontRight.steerAngle > 0);
	}

	[Fact]
	public void CannonFiresOnItsRhythmAndItsShotsExplode()
	{
		Runner runner = Play.Start("BowlingoMatch");
		Func<int> shots = () => Engine.Objects.FindAll(go => go.name == "CannonBall(Clone)").Count;
		runner.Run("wait 1.4");
		Assert.Equal(0, shots());
		runner.Run("wait 0.2");
		Assert.Equal(1, shots());
		Assert.Equal(5, GameObject.Find("CannonBall(Clone)").rigidbody.velocity.z, 3);
		// a launch that passes the cannon as its shot blows up on the road
		runner.Run("wait 0.6;press launch;wait 1.2");
		Assert.Null(GameObject.Find("Explosion(Clone)"));
		Assert.Equal(0, Car.rigidbody.velocity.z, 3);
		runner.Run("wait 0.2");
		Assert.Equal(0, shots());
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.True(Car.rigidbody.velocity.z > 0.3f);
		runner.Run("wait 0.5");
		Assert.Equal(1, shots());
	}

	static Vector3[] Vertices(string name) { return Play.Get<MeshFilter>(name).sharedMesh.vertices; }

	[Fact]
	public void MorphAnimationsMoveTheirMeshesKeyByKey()
	{
		Runner runner = Play.Start("BowlingoMatch");
		runner.Run("wait 0.1;send SpringPlatform PlayAnimation 0;wait 0.2");
		Assert.InRange(Vertices("SpringPlatform")[0].y, 1.3f, 1.7f);
		runner.Run("wait 0.22");
		Assert.InRange(Vertices("SpringPlatform")[0].y, 0.2f, 0.5f);
		Assert.Contains("sharedMesh=SpringPlatform Instance vertices [(0, 0.55, 0), (1, 0, 0), (0, 0, 1), (1, 0, 1)]", runner.Run("wait 2;inspect SpringPlatform"));

		runner.Run("send BillboardFace PlayAnimation 0;wait 0.26");
		Assert.InRange(Vertices("BillboardFace")[3].y, 4.5f, 5.1f);
		Assert.InRange(Vertices("BillboardFace")[2].y, 0, 0.1f);
		runner.Run("wait 1");
		Assert.Equal(1.2f, Vertices("BillboardFace")[1].y, 3);
		Assert.Equal(2f, Vertices("BillboardFace")[3].y, 3);
	}

	[Fact]
	public void SkinsHatsRoadTextureAndSlidingPanel()
	{
		Runner runner = Play.Start("BowlingoMatch");
		runner.Run("wait 0.05");
		foreach (Actions pin in Pins)
		{
			RandomSkin skin = pin.GetComponent<RandomSkin>();
			int k = Array.IndexOf(skin.skins, pin.renderer.sharedMaterial.mainTexture);
			int hat = k == 0 ? 0 : k == 1 ? -1 : k == 2 ? 1 : k <= 5 ? 2 : 3;
			for (int h = 0; h < 4; h++) Assert.Equal(h == hat, skin.hats[h].active);
		}

		Material road = Play.Get<Renderer>("Lane").sharedMaterial;
		float offset = road.mainTextureOffset.y;
		runner.Run("wait 0.5");
		Assert.Equal(offset + 0.5f, road.mainTextureOffset.y, 3);
		runner.Run("wait 0.5");
		Assert.True(road.mainTextureOffset.y < 0.15f);

		PanelSlide slide = Play.Get<PanelSlide>("PanelSlide");
		float home = slide.initPos.position.x, target = slide.target.position.x;
		Assert.Equal(home, slide.transform.position.x);
		runner.Run("send PanelSlide Animate;wait 0.5");
		Assert.InRange(slide.transform.position.x, home + (target - home) * 0.4f, home + (target - home) * 0.6f);
		runner.Run("wait 1");
		Assert.Equal(target, slide.transform.position.x, 3);
		runner.Run("wait 1.5");
		Assert.InRange(slide.transform.position.x, home + 1, target - 1);
		runner.Run("wait 1");
		Assert.Equal(home, slide.transform.position.x, 3);
	}

	[Fact]
	public void SpriteAnimationCyclesItsSprites()
	{
		Runner runner = Play.Start("BowlingoIntro", Play.Defaults, SelectControlType.ipad);
		UISprite sprite = Play.Get<UISprite>("BowlingoLogo");
		Assert.Equal("logo2", sprite.spriteName);
		runner.Run("wait 0.55");
		Assert.Equal("logo3", sprite.spriteName);
		runner.Run("wait 0.5");
		Assert.Equal("logo1", sprite.spriteName);
	}

	[Fact]
	public void SavedVehicleControlGivesThePadSet()
	{
		Runner runner = Play.Start("BowlingoMatch", Play.Defaults + " vehiclecontrol=1");
		runner.Run("wait 2;press launch;wait 0.1");
		Assert.False(Car.m_LaunchDone);
		runner.Run("press pad0;wait 0.1");
		Assert.True(Car.m_LaunchDone);
		Assert.Equal(new[] { "pad2", "pad3", "pad1", "movx", "pad0", "pad4", "pad5" }, Play.Get<ControlManager>("GameManager").m_ControlSet);
	}
}
