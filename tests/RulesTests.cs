using UnityEngine;
using Xunit;

// the game's own rules that need no whole scene, called as the game calls them
public class RulesTests
{
	// a roll's GameProgress, as a match scene makes it: Awake loads the state the last roll saved
	static GameProgress Roll()
	{
		GameObject go = new GameObject("GameProgress");
		go.tag = "GameProgress";
		GameProgress progress = go.AddComponent<GameProgress>();
		progress.globalState = enumerados.GlobalState.playing;
		return progress;
	}

	// what GAMEGUI's NEXT ROLL does after the frames of the roll, then the next roll's scene
	static GameProgress NextRoll(GameProgress progress)
	{
		Engine.Step();
		progress.saveState();
		if (progress.m_RollIndex == 2) progress.ResetPins();
		Object.Destroy(progress.gameObject);
		return Roll();
	}

	// what PinStats does for each pin that falls
	static void Knock(GameProgress progress, params int[] ids)
	{
		foreach (int id in ids)
		{
			progress.RollPinsDown(id);
			progress.TotalRollScore(100);
		}
	}

	[Fact]
	public void StrikeScoresHalfOfFiveThousandAndTheExtrasOnEachRollOfTheFrame()
	{
		Play.Fresh();
		GameProgress progress = Roll();
		Assert.Equal(1, progress.m_FrameIndex);
		Assert.Equal(1, progress.m_RollIndex);
		progress.AdditionalCountExtraScore(1000);
		progress.TotalRollScore(1000);
		Knock(progress, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
		Assert.True(progress.m_strike);
		Assert.Equal(6000, progress.m_AuxRollScore);
		Assert.Equal(2, progress.m_RollIndex);
		Assert.Equal(3000, PlayerPrefs.GetInt("rollscore1"));
		Assert.Equal(3000, PlayerPrefs.GetInt("rollscore2"));
		progress.TotalFrameScore();
		Assert.Equal(6000, PlayerPrefs.GetInt("framescore1"));

		// the next roll starts the next frame
		GameProgress next = NextRoll(progress);
		Assert.Equal(2, next.m_FrameIndex);
		Assert.Equal(1, next.m_RollIndex);
		Assert.Equal(0, next.m_PinsDown);
	}

	[Fact]
	public void SpareTakesTheExtrasOfTheRollBeforeAndSplitsTheFrame()
	{
		Play.Fresh();
		GameProgress first = Roll();
		first.AdditionalCountExtraScore(500);
		first.TotalRollScore(500);
		Knock(first, 1, 2, 3, 4, 5, 6, 7);
		Assert.Equal(1200, PlayerPrefs.GetInt("rollscore1"));

		GameProgress second = NextRoll(first);
		Assert.Equal(1, second.m_FrameIndex);
		Assert.Equal(2, second.m_RollIndex);
		Assert.Equal(7, second.m_PinsDown);
		Knock(second, 8, 9);
		Assert.False(second.m_spare);
		Assert.Equal(200, PlayerPrefs.GetInt("rollscore2"));
		Knock(second, 10);
		Assert.True(second.m_spare);
		Assert.Equal(2500, second.m_AuxRollScore);
		Assert.Equal(1250, PlayerPrefs.GetInt("rollscore1"));
		Assert.Equal(1250, PlayerPrefs.GetInt("rollscore2"));

		// the next frame's first roll downs none: its spare takes nothing off for the pins of the frame before
		GameProgress empty = NextRoll(second);
		GameProgress last = NextRoll(empty);
		Knock(last, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
		Assert.True(last.m_spare);
		Assert.Equal(1000, PlayerPrefs.GetInt("rollscore4"));
	}

	[Fact]
	public void OpenFramesAddUpToTheGlobalScore()
	{
		Play.Fresh();
		GameProgress first = Roll();
		Knock(first, 1, 2, 3);
		GameProgress second = NextRoll(first);
		Knock(second, 4, 5);
		second.TotalFrameScore();
		Assert.Equal(500, second.m_FrameScore[0]);

		GameProgress third = NextRoll(second);
		Assert.Equal(2, third.m_FrameIndex);
		Assert.Equal(0, third.m_PinsDown);
		Knock(third, 1);
		GameProgress fourth = NextRoll(third);
		Knock(fourth, 2, 3, 4, 5);
		fourth.TotalFrameScore();
		fourth.GlobalScore();
		Assert.Equal(500, PlayerPrefs.GetInt("framescore2"));
		Assert.Equal(1000, fourth.m_GlobalScore);
	}

	// calls KeyCombo.Check each frame, as VehicleCombos does
	class ComboProbe : MonoBehaviour
	{
		public KeyCombo combo = new KeyCombo(new[] { "airbutton02", "airbutton01", "airbutton02" });
		public int done;
		void Update() { if (combo.Check()) done++; }
	}

	[Fact]
	public void KeyComboNeedsItsButtonsInOrderWithinItsTimeWindow()
	{
		Play.Fresh();
		new GameObject("GameManager").AddComponent<ControlManager>();
		GameObject progress = new GameObject("GameProgress");
		progress.tag = "GameProgress";
		progress.AddComponent<GameProgress>();
		ComboProbe probe = new GameObject("Probe").AddComponent<ComboProbe>();
		Engine.Step();
		System.Action<string> press = button => { Engine.Press(button); Engine.Step(); };
		System.Action<int> wait = frames => { for (int i = 0; i < frames; i++) Engine.Step(); };

		press("airbutton02");
		press("airbutton01");
		press("airbutton02");
		Assert.Equal(1, probe.done);

		// too slow: the sequence starts over
		wait(20);
		press("airbutton02");
		wait(20);
		press("airbutton01");
		wait(20);
		press("airbutton02");
		Assert.Equal(1, probe.done);

		// another button in between does not count
		wait(20);
		press("airbutton02");
		press("airbutton02");
		press("airbutton02");
		Assert.Equal(1, probe.done);
		press("airbutton01");
		press("airbutton02");
		Assert.Equal(2, probe.done);
	}

	[Fact]
	public void MorphTargetsBlendTheAttributeMeshesIntoTheWorkingMesh()
	{
		Play.Fresh();
		GameObject go = new GameObject("Morphing");
		go.active = false;
		var morphs = (MorphTargets)go.AddComponent("MorphTargets");
		morphs.attributes = new[] { "Up", "Side" };
		morphs.sourceMesh = Mesh(Vector3.zero, Vector3.right);
		morphs.attributeMeshes = new[] { Mesh(Vector3.up, Vector3.right), Mesh(Vector3.zero, new Vector3(1, 0, 2)) };
		morphs.attributeProgress = new float[2];
		go.active = true;

		morphs.AddMorph("Up", 0.5f, 0);
		Engine.Step();
		Vector3[] vertices = go.GetComponent<MeshFilter>().sharedMesh.vertices;
		Assert.Equal(0.5f, vertices[0].y, 3);
		Assert.Equal(0f, morphs.sourceMesh.vertices[0].y);

		// over time: half way after half the time, the target at the end
		morphs.AddMorph(1, 1, 0.2f);
		for (int i = 0; i < 5; i++) Engine.Step();
		Assert.Equal(1f, go.GetComponent<MeshFilter>().sharedMesh.vertices[1].z, 2);
		for (int i = 0; i < 6; i++) Engine.Step();
		vertices = go.GetComponent<MeshFilter>().sharedMesh.vertices;
		Assert.Equal(2f, vertices[1].z, 3);
		Assert.Equal(0.5f, vertices[0].y, 3);
	}

	static Mesh Mesh(params Vector3[] vertices)
	{
		return new Mesh { vertices = vertices, normals = new Vector3[vertices.Length] };
	}
}
