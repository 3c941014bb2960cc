/*
 * Keeps match progress in PlayerPrefs so it survives the scene reload between rolls: frame, roll,
 * a running roll counter, pins down, per-roll and per-frame scores, and the song index. Awake
 * reads the saved state and advances it to the next roll. Pins and points are then reported
 * through RollPinsDown and TotalRollScore, and TotalFrameScore and GlobalScore write the totals
 * back. Roll scores use two slots per frame, rollscore1 to rollscore(2×frames), chosen by
 * m_AuxIndex.
 */
using UnityEngine;

public class GameProgress : MonoBehaviour {

	private AudioManager audioManager;
	
	public enumerados.GlobalState globalState;
	
	/// <summary>
	/// Read from the framesconfiguration setting (3 or 5 under IntroArcadeManager's defaults); it
	/// sizes both score arrays.
	/// </summary>
	public int m_TotalFrames;
	public int m_FrameIndex = 0;
	public int m_RollIndex = 0;
	/// <summary>
	/// Counts rolls across the match starting at 1 and names the current rollscore slot, so frame k
	/// uses slots 2k-1 and 2k.
	/// </summary>
	public int m_AuxIndex = 0;
	public int m_PinsDown = 0;
	
	[System.NonSerialized]
	public int m_AuxRollScore = 0, m_AuxFrameScore = 0;
	
	public int[] m_RollScore;
	public int[] m_FrameScore;
	
	[System.NonSerialized]
	public int m_FullPinsCount;
	[System.NonSerialized]
	public int m_SemiPinsCount;
    public int m_Items = 3;
	
	public int m_GlobalScore = 0;
	
	public int m_ExtraScoreSum = 0;
	
	int m_pinDownTemp = 0;
	
	public bool m_strike = false;
	public bool m_spare = false;
	public bool m_deletePF = false;

    private int controltype;

    public enumerados.SelectControlType m_BUILDCONTROLTYPE;
		
	void Awake()
	{
		// The arrays must be sized before loadState, which fills them.
		m_TotalFrames = PlayerPrefs.GetInt("framesconfiguration");
		
		m_FrameScore = new int[m_TotalFrames];
		m_RollScore = new int[m_TotalFrames*2];
		
		if(GameObject.FindGameObjectWithTag("AudioManager"))
		{
			audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();
		}

        loadState();
	}
	
	// Use this for initialization
	void Start () {
		if(globalState == enumerados.GlobalState.intro)
		{
			// This runs after Awake's loadState, so the intro reads the old save first and then
			// zeroes it. The next scene's loadState then starts at frame 1, roll 1, slot 1.
			resetGameState();

			// Clip 0 is kept for the intro, outside the in-game song rotation.
			AudioIndex(0);

			m_TotalFrames = PlayerPrefs.GetInt("framesconfiguration");	
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// While this is set, all PlayerPrefs are deleted every frame.
		if(m_deletePF)
		{
			PlayerPrefs.DeleteAll();
		}
		
		// Refreshes the arrays from storage every frame, so they mirror what TotalRollScore and
		// TotalFrameScore wrote.
		for(int sp = 1; sp <= m_RollScore.Length; sp++)
		{
			m_RollScore[sp-1] = PlayerPrefs.GetInt("rollscore"+sp);
		}
		for(int sp = 1; sp <= m_TotalFrames; sp++)
		{
			m_FrameScore[sp-1] = PlayerPrefs.GetInt("framescore"+sp);
		}
		
	}
		
	/// <summary>
	/// Called from Awake. Restores the saved state and advances one roll: a saved roll 1 becomes
	/// roll 2 of the same frame, a saved roll 2 becomes roll 1 of the next frame, and m_AuxIndex
	/// grows by one. Example after a reset: frame 0, roll 0, aux 0 becomes aux 1, frame 1, roll 1.
	/// </summary>
	public void loadState()
	{
		if(globalState == enumerados.GlobalState.intro && GameObject.FindGameObjectWithTag("AudioManager"))
		{
			audioManager.m_ClipIndex = PlayerPrefs.GetInt("audioindex");
			audioManager.m_loopingSound = true;
		}

        // During play the stored clip starts at once with m_loopingSound off; GameManager moves to
        // the next song when the source stops playing.
        if (globalState == enumerados.GlobalState.playing && GameObject.FindGameObjectWithTag("AudioManager"))
        {
            audioManager.m_ClipIndex = PlayerPrefs.GetInt("audioindex");
			audioManager.m_loopingSound = false;
            audioManager.PlaySound(audioManager.m_BackgroundAudios, false, false, false, false);
        }
				
		m_AuxIndex = PlayerPrefs.GetInt("auxindex");
		
		m_FrameIndex = PlayerPrefs.GetInt("frame");
		m_RollIndex = PlayerPrefs.GetInt("roll");

        m_PinsDown = PlayerPrefs.GetInt("pinsdown");

        m_Items = PlayerPrefs.GetInt("items");

        for (int ls = 1; ls <= m_RollScore.Length; ls++)
		{
			m_RollScore[ls-1] = PlayerPrefs.GetInt("rollscore"+ls);
		}
		for(int ls = 1; ls <= m_TotalFrames; ls++)
		{
			m_FrameScore[ls-1] = PlayerPrefs.GetInt("framescore"+ls);
		}	
		
		if(m_RollIndex == 1)
		{
			m_RollIndex = 2;
		}
		else if(m_RollIndex == 2)
		{
			m_RollIndex = 1;
			m_FrameIndex += 1;
		}
		
		m_AuxIndex += 1;

		if(m_RollIndex == 0 && m_FrameIndex == 0)
		{
			m_RollIndex = 1;
			m_FrameIndex = 1;
		}
	}
	
	/// <summary>
	/// Writes the counters and score arrays back under the keys loadState reads; the audio index
	/// and pin flags are saved by other methods.
	/// </summary>
	public void saveState()
	{
		PlayerPrefs.SetInt("auxindex", m_AuxIndex);
		
		PlayerPrefs.SetInt("frame", m_FrameIndex);
		PlayerPrefs.SetInt("roll", m_RollIndex);
		PlayerPrefs.SetInt("items", m_Items);
		
		PlayerPrefs.SetInt("pinsdown", m_PinsDown);
		
		for (int ss = 1; ss <= m_RollScore.Length; ss++)
		{
			PlayerPrefs.SetInt("rollscore"+ss, m_RollScore[ss-1]);
		}
		
		for (int ss = 1; ss <= m_TotalFrames; ss++)
		{
			PlayerPrefs.SetInt("framescore"+ss, m_FrameScore[ss-1]);
		}
	}
	
	public void ResetPins()
	{
		for (int pinsCount = 1; pinsCount <= 10; pinsCount++)
		{
			PlayerPrefs.SetInt("pin"+pinsCount, 0);
		}
		
		PlayerPrefs.SetInt("pinsdown", 0);
		PlayerPrefs.SetInt("pinsdowntemp", 0);
	}
	
	public void resetGameState()
	{
		PlayerPrefs.SetInt("frame", 0);
		PlayerPrefs.SetInt("roll", 0);
		PlayerPrefs.SetInt("auxindex", 0);
		PlayerPrefs.SetInt("pinsdowntemp", 0);
		
		ResetPins();
		
		for (int ls = 1; ls <= m_RollScore.Length; ls++)
		{
			PlayerPrefs.SetInt("rollscore"+ls, 0);
		}
		
		for (int ls = 1; ls <= m_TotalFrames; ls++)
		{
			PlayerPrefs.SetInt("framescore"+ls, 0);
		}
	}
		
	/// <summary>
	/// Called once per pin that falls. Setting the pinN flag lets GameManager.Start remove that pin
	/// on the next roll. On odd slots, which are first rolls, the running count is also saved as
	/// pinsdowntemp for the spare calculation.
	/// </summary>
	public void RollPinsDown(int pinID)
	{		
		m_PinsDown += 1;
		
		PlayerPrefs.SetInt("pinsdown", m_PinsDown);
		
		PlayerPrefs.SetInt("pin"+pinID, 1);
		
		if((m_AuxIndex % 2) != 0)
		{
			PlayerPrefs.SetInt("pinsdowntemp", m_PinsDown);
		}
	}
	
	public void AdditionalCountExtraScore(int sumExtraScore)
	{
		m_ExtraScoreSum += sumExtraScore;		
	}
		
	/// <summary>
	/// A strike (10 pins down on roll 1) scores 5000 plus extras. A spare (10 down by roll 2)
	/// scores 2000 plus extras plus what the first roll earned beyond its pins. Any other roll just
	/// adds sumPoints.
	/// </summary>
	public void TotalRollScore(int sumPoints)
	{
		
		if(m_PinsDown == 10 && m_RollIndex == 1)
		{
			m_strike = true;
			m_AuxRollScore = 5000+m_ExtraScoreSum;
		}
		else if(m_PinsDown == 10 && m_RollIndex == 2)
		{
			m_spare = true;
			int previousRoll = PlayerPrefs.GetInt("rollscore"+(m_AuxIndex - 1));
			// First-roll bonus beyond 100 points per pin: a stored 450 with 4 pins down gives 50,
			// which is added to the extras.
			int tempPinDown = PlayerPrefs.GetInt("pinsdowntemp")*100;
			int temp = previousRoll - tempPinDown;
						
			m_ExtraScoreSum += temp;
			
			m_AuxRollScore = 2000+m_ExtraScoreSum;	
		}
		else
		{
			m_AuxRollScore += sumPoints;
		}
		

		if(m_spare)
		{
			
			// Both slots get half, using integer division, so an odd total loses one point: 2051
			// stores 1025 in each slot.
			PlayerPrefs.SetInt("rollscore"+(m_AuxIndex-1), m_AuxRollScore/2);
			PlayerPrefs.SetInt("rollscore"+m_AuxIndex, m_AuxRollScore/2);
		}
		else if(m_strike)
		{
			PlayerPrefs.SetInt("rollscore"+m_AuxIndex, m_AuxRollScore/2);
			PlayerPrefs.SetInt("rollscore"+(m_AuxIndex+1), m_AuxRollScore/2);
			// A strike skips the frame's second slot and sets roll 2, so loadState moves straight
			// on to the next frame.
			m_AuxIndex += 1;
			
			m_RollIndex = 2;
		}
		else
		{
			PlayerPrefs.SetInt("rollscore"+m_AuxIndex, m_AuxRollScore);
		}
			
	}
	
	public void TotalFrameScore()
	{
		// After a frame's second roll m_AuxIndex is 2k, so frame k sums slots 2k-1 and 2k;
		// m_FrameIndex must be at least 1.
		m_FrameScore[m_FrameIndex-1] = PlayerPrefs.GetInt("rollscore"+m_AuxIndex) + PlayerPrefs.GetInt("rollscore"+(m_AuxIndex-1)); 
		PlayerPrefs.SetInt("framescore"+m_FrameIndex, m_FrameScore[m_FrameIndex-1]);
	}
	/// <summary>
	/// Adds every stored frame score onto m_GlobalScore without clearing it first.
	/// </summary>
	public void GlobalScore()
	{
		for(int i = 1; i <= m_TotalFrames; i++)
		{
			m_GlobalScore += PlayerPrefs.GetInt("framescore" + i);
		}
	}
	
	/// <summary>
	/// Only persists the index; AudioManager gets it back in the next loadState.
	/// </summary>
	public void AudioIndex(int currentAudioIndex)
	{
		PlayerPrefs.SetInt("audioindex", currentAudioIndex);
	}	
}
