/*
 * Runs the in-game bowling HUD and its overlay screens, driven by public flags. Update refreshes
 * the frame, roll and pin labels from GameProgress. It shows the pause, end-of-roll and
 * end-of-game screens once each, using ok* latches so the activation isn't repeated every frame.
 * ResumePause rebuilds HUD visibility and rearms the pause latch. The navigation methods reset the
 * time scale, stop audio through AudioManager and load a scene. The message methods pass text to
 * InGameMessage with fixed animation and sound indices.
 */
using UnityEngine;

public class GAMEGUI : MonoBehaviour {
	
	public bool m_ShowHUD = true;
	public GameObject m_HUDMain;
	private GameProgress gameProgress;
	private GameManager gameManager;
	private GameObject vehicle;
	private AudioManager audioManager;
	private GameObject pinSet;
	
	public bool m_showPause;
	public GameObject m_PauseScreen;
	public bool m_showEndRoll;
	public GameObject m_EndRollScreen;
	public bool m_showEndGame;
	public GameObject m_EndThreeGameScreen;
	public GameObject m_EndFiveGameScreen;
	
	public UILabel m_FramesLabel;
	public UILabel m_RollLabel;
	public UILabel m_PinsLeft;
	public UILabel m_RollScore;
	public UILabel m_TotalScore;
	public UILabel[] m_EndGameThree;
	public UILabel[] m_EndGameFive;
	
	public string[] m_Messages;
	public AudioClip[] m_MessageSound;
	public InGameMessage messageManager;
	private UILabel songPlaying;
	private int textIndex;
	private int animIndex;
	/// <summary>
	/// Every message method here passes -1 as the sound index.
	/// </summary>
	private int soundIndex = -1;
	
	public UILabel m_comboMessage;
	public bool m_comboMessageOK;
	public bool m_comboButtonsOK;
	
	private Animation songHUDAnimation;
	private Transform message;
	
	/// <summary>
	/// One-shot latches. Only okShowPause is rearmed, in ResumePause, so the end-of-roll and
	/// end-of-game screens are shown at most once per instance.
	/// </summary>
	private bool okShowPause = true;
	private bool okShowEndRoll = true;
	private bool okShowEndGame = true;
	/// <summary>
	/// Cleared when audioconfiguration is 0, so ResumePause hides the song widgets again after
	/// re-enabling songGO.
	/// </summary>
	private bool okShowRadio = true;
	
	public GameObject songGO;
	public GameObject launcherGO;
	public GameObject pinHintsGO;
	public GameObject ipadButtonsGO;
	public GameObject ipadLaunchButton;
	public GameObject ipadAButton;
	public GameObject ipadBButton;
	public GameObject ipadLeftButton;
	public GameObject ipadRightButton;
	public GameObject ipadLastButton;
	public GameObject ipadNextButton;
	public GameObject songLabel;
	public GameObject skipButton;
	public GameObject bowchdown;
	public bool showBowchdown;
	
	void Awake () {
		// Each lookup is guarded and leaves its field null if nothing is found. Start and Update
		// dereference gameProgress without a check, so it must exist.
		if(GameObject.FindGameObjectWithTag("GameProgress")!=null){gameProgress = GameObject.FindGameObjectWithTag("GameProgress").GetComponent<GameProgress>();}
        if(GameObject.Find("GameManager")!=null){gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();}
		if(GameObject.FindGameObjectWithTag("AudioManager")!=null){ audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();}
		if(GameObject.Find("CurrentSongMessage")!=null){ songPlaying = GameObject.Find("CurrentSongMessage").GetComponent<UILabel>();}
		if(GameObject.Find("CurrentSong")!=null){ songHUDAnimation = GameObject.Find("CurrentSong").GetComponent<Animation>();}
		// In mobilecontrol mode 1 the A button is moved; the same mode hides the left and right
		// buttons in Start, Update and ResumePause.
		if(PlayerPrefs.GetInt("mobilecontrol") == 1){
			ipadAButton.gameObject.GetComponent<UIElementRelocate>().posX = -0.8f;
		}
	}
	
	void Start () {
		vehicle = GameObject.FindGameObjectWithTag("Vehicle");
		pinSet = GameObject.FindGameObjectWithTag("PinsContainer");
		// The on-screen button set is enabled only for the ipad build control type.
		if(gameProgress.m_BUILDCONTROLTYPE == enumerados.SelectControlType.ipad){
			ipadButtonsGO.SetActiveRecursively(true);
		}
		// Audio configuration 0 hides the song display and its next and previous buttons.
		if(PlayerPrefs.GetInt("audioconfiguration") == 0){
			okShowRadio= false;
			songGO.SetActiveRecursively(false);
			ipadNextButton.SetActiveRecursively(false);
			ipadLastButton.SetActiveRecursively(false);
			songLabel.SetActiveRecursively(false);
		}
		if(PlayerPrefs.GetInt("mobilecontrol") == 1){
			ipadLeftButton.gameObject.SetActiveRecursively(false);
			ipadRightButton.gameObject.SetActiveRecursively(false);
		}
	}
	
	void Update () {
		if(m_ShowHUD){
			m_FramesLabel.text = "Frame# "+gameProgress.m_FrameIndex.ToString();
			m_RollLabel.text = "Roll# "+gameProgress.m_RollIndex.ToString();
			m_RollScore.text = "Roll Score: "+gameProgress.m_AuxRollScore.ToString();
			// Pins left is 10 minus m_PinsDown; for example, 7 down shows 3.
			m_PinsLeft.text = "Pins Left: "+(10-gameProgress.m_PinsDown).ToString();
		}
		// The pause overlay hides the HUD, launcher, hints, combo message, skip button and
		// bowchdown once, until ResumePause rearms it.
		if(m_showPause && okShowPause){
			m_PauseScreen.SetActiveRecursively(true);
			m_HUDMain.SetActiveRecursively(false);
			songGO.SetActiveRecursively(false);
			if(ipadButtonsGO.active){
				ipadButtonsGO.SetActiveRecursively(false);
			}
			launcherGO.SetActiveRecursively(false);
			pinHintsGO.SetActiveRecursively(false);
			m_comboMessage.gameObject.SetActiveRecursively(false);
			skipButton.gameObject.SetActiveRecursively(false);
			bowchdown.gameObject.SetActiveRecursively(false);
			okShowPause = false;
		}
		// Pause and end-game take priority. End-of-roll plays the ShowHUD iTween event and
		// disables pin scripts.
		if(m_showEndRoll && !m_showPause && !m_showEndGame && okShowEndRoll){
			if(m_HUDMain){
				iTweenEvent.GetEvent(m_HUDMain, "ShowHUD").Play();
			}
			m_EndRollScreen.SetActiveRecursively(true);
			DisablePinsFunction();
			okShowEndRoll = false;
		}
		// Picks the 3- or 5-frame screen from framesconfiguration. Any other value shows neither
		// screen but still writes the total score.
		if(m_showEndGame && !m_showPause && !m_showEndRoll && okShowEndGame){
			m_ShowHUD = false;
			m_HUDMain.SetActiveRecursively(false);
			if(PlayerPrefs.GetInt("framesconfiguration") == 3){
				m_EndThreeGameScreen.SetActiveRecursively(true);
			}
			else if(PlayerPrefs.GetInt("framesconfiguration") == 5){
				m_EndFiveGameScreen.SetActiveRecursively(true);
			}
			m_TotalScore.gameObject.SetActiveRecursively(true);
			DisablePinsFunction();
			EndGameScore();
			okShowEndGame = false;
		}
		// Re-enabled every frame while flagged and not paused; pausing hides it once.
		if(showBowchdown && !m_showPause){
			bowchdown.gameObject.SetActiveRecursively(true);
		}
		// Reapplied every frame, so these buttons stay hidden in this mode whatever else activates
		// them.
		if(PlayerPrefs.GetInt("mobilecontrol") == 1){
			ipadLeftButton.gameObject.SetActiveRecursively(false);
			ipadRightButton.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// State is saved before the reload. When the roll index is 2, the pins are also reset.
	/// </summary>
	private void NextRoll () {
		gameProgress.saveState();
		if(gameProgress.m_RollIndex == 2){
			gameProgress.ResetPins();
		}
		Application.LoadLevel("BowlingoMatch");
	}
	/// <summary>
	/// Looks up the audio manager again before stopping it; this path passes AudioIndex 1, while
	/// the menu and exit paths pass 0.
	/// </summary>
	private void PlayAgain () {
		if(GameObject.FindGameObjectWithTag("AudioManager")){
			if(GameObject.FindGameObjectWithTag("AudioManager")!=null){ audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();}
			audioManager.StopSound(false);
			gameProgress.AudioIndex(1);
		}
		gameProgress.resetGameState();
		Application.LoadLevel("BowlingoMatch");
	}
	/// <summary>
	/// Restores the time scale, re-enables ForceApplication and marks the game active, then
	/// rebuilds visibility from the current launch and combo state.
	/// </summary>
	private void ResumePause () {
		Time.timeScale = 1.0f;
		m_showPause = false;
		vehicle.GetComponent<ForceApplication>().enabled = true;
		gameManager.m_GameState = enumerados.GameState.gameActive;
		m_PauseScreen.SetActiveRecursively(false);
		m_HUDMain.SetActiveRecursively(true);
		songGO.SetActiveRecursively(true);
		if(gameProgress.m_BUILDCONTROLTYPE == enumerados.SelectControlType.ipad){
			ipadButtonsGO.SetActiveRecursively(true);
			if(PlayerPrefs.GetInt("mobilecontrol") == 1){
				ipadLeftButton.gameObject.SetActiveRecursively(false);
				ipadRightButton.gameObject.SetActiveRecursively(false);
			}
			else if(PlayerPrefs.GetInt("mobilecontrol") == 0){
				ipadLeftButton.gameObject.SetActiveRecursively(true);
				ipadRightButton.gameObject.SetActiveRecursively(true);
			}
			// The launch button shows only when the launch is at its start and no combo message is
			// up. In that case its color tween runs and A and B are hidden.
			if(vehicle.GetComponent<ForceApplication>().EstadoLanzamiento != enumerados.estadolanzamiento.iniciolanzamiento || 
			(vehicle.GetComponent<ForceApplication>().EstadoLanzamiento == enumerados.estadolanzamiento.iniciolanzamiento && m_comboMessageOK)){
				ipadLaunchButton.gameObject.SetActiveRecursively(false);
			}
			if(vehicle.GetComponent<ForceApplication>().EstadoLanzamiento == enumerados.estadolanzamiento.iniciolanzamiento && !m_comboMessageOK){
				ipadLaunchButton.gameObject.SetActiveRecursively(true);
				ipadLaunchButton.GetComponentInChildren<TweenColor>().enabled = true;
				ipadAButton.gameObject.SetActiveRecursively(false);
				ipadBButton.gameObject.SetActiveRecursively(false);
			}
		}
		if(gameManager.m_SkipButtonIsOn){
			skipButton.gameObject.SetActiveRecursively(true);
		}
		if(!gameManager.m_SkipButtonIsOn){
			skipButton.gameObject.SetActiveRecursively(false);
		}
		if(m_comboMessageOK){
			m_comboMessage.gameObject.SetActiveRecursively(true);
		}
		if(!m_comboMessageOK){
			m_comboMessage.gameObject.SetActiveRecursively(false);
		}
		// Runs after the launch block, so m_comboButtonsOK has the final say on A and B.
		if(m_comboButtonsOK){
			ipadAButton.gameObject.SetActiveRecursively(true);
			ipadBButton.gameObject.SetActiveRecursively(true);
		}
		else{
			ipadAButton.gameObject.SetActiveRecursively(false);
			ipadBButton.gameObject.SetActiveRecursively(false);
		}
		// Comes after songGO was re-enabled above, so the radio-off setting wins.
		if(!okShowRadio){
			songGO.SetActiveRecursively(false);
			ipadLastButton.SetActiveRecursively(false);
			ipadNextButton.SetActiveRecursively(false);
			songLabel.SetActiveRecursively(false);
		}
		if(vehicle.GetComponent<ForceApplication>().EstadoLanzamiento == enumerados.estadolanzamiento.iniciolanzamiento){
			launcherGO.SetActiveRecursively(true);
		}
		pinHintsGO.SetActiveRecursively(true);
		// Rearms the latch so the next m_showPause shows the overlay again.
		okShowPause = true;
	}
	private void Go2Menu () {
		Time.timeScale = 1.0f;
		if(audioManager != null){
			audioManager.StopSound(false);
			gameProgress.AudioIndex(0);
		}
		// The audio manager's AudioListener is switched back on if disabled before the intro scene
		// loads.
		if(audioManager != null && !audioManager.GetComponent<AudioListener>().enabled){
			audioManager.GetComponent<AudioListener>().enabled = true;
		}
		gameProgress.resetGameState();
		Application.LoadLevel("BowlingoIntro");
		}
	private void ExitGame () {
		Time.timeScale = 1.0f;
		if(audioManager != null){
			audioManager.StopSound(false);
			gameProgress.AudioIndex(0);
		}
		Application.Quit();
	}
	/// <summary>
	/// Two labels per frame: odd positions read Roll #1 and even ones Roll #2. For example, with 3
	/// frames i runs 1..6, and label 4 shows Roll #2 with m_RollScore[3]. Both arrays need at least
	/// m_TotalFrames*2 entries.
	/// </summary>
	private void EndGameScore () {
		int index = 1;
		for (int i = 1; i <= gameProgress.m_TotalFrames*2; i++) {
			if(i%2 != 0){
				index = 1;
			}
			if(i%2 == 0){
				index = 2;
			}
			if(PlayerPrefs.GetInt("framesconfiguration") == 3){
				m_EndGameThree[(i-1)].GetComponent<UILabel>().text = "Roll #"+index+"\n"+gameProgress.m_RollScore[(i-1)];
			}
			else if(PlayerPrefs.GetInt("framesconfiguration") == 5){
				m_EndGameFive[(i-1)].GetComponent<UILabel>().text = "Roll #"+index+"\n"+gameProgress.m_RollScore[(i-1)];
			}
		}
		m_TotalScore.GetComponent<UILabel>().text = "TOTAL SCORE = " + gameProgress.m_GlobalScore;
	}
	
	/// <summary>
	/// m_Messages[0] is the spare text and m_Messages[1] the strike text.
	/// </summary>
	private void SpareMessage () {
		textIndex = 0;
		animIndex = 0;
		soundIndex = -1;
		message = messageManager.ShowMessage(m_Messages[textIndex], animIndex, soundIndex);
	}
	private void StrikeMessage () {
		textIndex = 1;
		animIndex = 0;
		soundIndex = -1;
		message = messageManager.ShowMessage(m_Messages[textIndex], animIndex, soundIndex);
	}
	/// <summary>
	/// textIndex is set to 2, but the passed text is shown, not m_Messages[2].
	/// </summary>
	private void ScoreMessage (string text) {
		textIndex = 2;
		animIndex = 0;
		soundIndex = -1;
		message = messageManager.ShowMessage(text, animIndex, soundIndex);
	}
	/// <summary>
	/// When audio is enabled, a banner already playing is rewound to restart rather than played
	/// again.
	/// </summary>
	private void SongNameMessage (string text) {
		if(PlayerPrefs.GetInt("audioconfiguration") != 0){
			if(songHUDAnimation.isPlaying){
				songHUDAnimation.animation.Rewind();
			}
			else if(!songHUDAnimation.isPlaying){
				songHUDAnimation.animation.Play();
			}
			songPlaying.text = "Now Listening:\n"+text;
		}
	}
	
	public void ShowSkipButton ( bool showSkip) {
		if(showSkip){
			skipButton.gameObject.SetActiveRecursively(true);
		}
		else{ 
			skipButton.gameObject.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// Switches off every PinStats under the pin container; relies on pinSet from Start.
	/// </summary>
	private void DisablePinsFunction () {
		PinStats[] pines = pinSet.gameObject.GetComponentsInChildren<PinStats>();
		foreach (PinStats item in pines) {
			item.enabled = false;
		}
	}
}
