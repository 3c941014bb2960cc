/*
 * Draws the game's immediate-mode menus and HUD on every OnGUI call: an intro menu with a keyboard
 * or joystick choice, help and credits screens, a configuration panel for frame count and audio,
 * the in-match score labels, and pause, end-of-roll and final-score panels. Bool flags decide
 * which panels draw, and the buttons here and other scripts flip them, so the flags work as a
 * screen state machine. Settings persist under the PlayerPrefs keys "vehiclecontrol",
 * "framesconfiguration" and "audioconfiguration". Awake and Start read these keys into toggle
 * fields and tell display objects the current choice by SendMessage. Layout sizes are rebuilt from
 * the screen size into shared fields, so a panel drawn later in a pass can reuse sizes an earlier
 * one set.
 */
using UnityEngine;
using enumerados;

/// <summary>
/// gameProgress and gameManager stay null when Awake finds no matching object. The intro buttons,
/// HUD, pause and end panels read them directly.
/// </summary>
public class GraphicInterface : MonoBehaviour {
	
	private AudioManager audioManager;
	private GameProgress gameProgress;	
	private GameManager gameManager;
	private GameObject vehicle;
	
	/// <summary>
	/// Receives "UsingKeyboard" or "UsingJoystick" through VehicleControlMessage.
	/// </summary>
	public GameObject m_ControlDisplay;
	/// <summary>
	/// Receives "AudioIsON" or "AudioIsOFF" through AudioDisplayMessage.
	/// </summary>
	public GameObject m_AudioDisplay;

	#region Bool Displays
	/// <summary>
	/// Found by the "PinsContainer" tag in Start. Its PinStats children are disabled while the
	/// end-roll or end-game panel shows.
	/// </summary>
	private GameObject pinSet;
	/// <summary>
	/// OnGUI checks each screen flag and draws that panel. Several can be set at once. The end-roll
	/// and end-game panels draw only when the other one and pause are both off.
	/// </summary>
	public bool m_ShowHUD = false;
	public bool m_showIntro = true;
	public bool m_ShowHelpButton = true;
	public bool m_HelpDisplay = false;
	public bool m_CreditsDisplay = false;
	public bool m_showConfigScreen = false;
	public bool m_showPadButtonSelection = false;
	/// <summary>
	/// Hides the pins-left, score, frame and roll labels but not the items count. The end-game
	/// panel sets it to true.
	/// </summary>
	public bool m_hideHUDElements = false;
	public bool m_showPause = false;
	public bool m_showEndRoll = false;
	public bool m_showEndGame = false;
	public GameObject m_FadeOutScren;
	/// <summary>
	/// Activated on every pass while the end-game panel draws.
	/// </summary>
	public GameObject m_FinalPhotos;
	#endregion
	#region Animation Messages Setup
	/// <summary>
	/// Used by SpareMessage, StrikeMessage and ScoreMessage, which keep the Transform it returns in
	/// message.
	/// </summary>
	public InGameMessage messageManager;    
	private TextMesh songPlaying;
	private Animation songHUDAnimation;
	private Transform message;
	private int soundIndex = -1;
	private int textIndex;
	private int animIndex;
	#endregion
	#region Global Variables Setup
	public AudioClip m_OnOverAudio;
	public AudioClip m_OnPressAudio;
	public AudioClip m_OnHelpOpenAudio;
	public AudioClip m_OnHelpCloseAudio;
	private float globalWrapperSizeX;
	private float globalWrapperSizeY;
	public GUIStyle m_MyBoxContainerStyle;
	public GUIStyle m_MyGraphicsStyleCentered;
	public GUIStyle m_MyGraphicsStyleRight;
	public GUIStyle m_MyGraphicsStyleToggle;
	public GUIStyle m_MyGraphicsButtonStyle;
	private float globalWrapperPositionX;
	private float globalWrapperPositionY;
	/// <summary>
	/// Holds Screen.width and picks the font size. Widths up to 650 use size 6, wider screens use
	/// 12.
	/// </summary>
	private int resolution;

	/// <summary>
	/// useKeyboard and useJoystick form a radio pair. lastVehicleControl holds the stored choice: 0
	/// is keyboard, 1 is joystick.
	/// </summary>
	private bool useJoystick = false;
	private bool useKeyboard = true;		
	private int lastVehicleControl;

	/// <summary>
	/// threeFrames and fiveFrames form a radio pair. lastFramesConfig holds 3 or 5 when set through
	/// the config panel.
	/// </summary>
	private bool threeFrames = true;
	private bool fiveFrames = false;
	private int lastFramesConfig;
	
	/// <summary>
	/// Public but excluded from Unity serialization, so the Inspector neither shows nor saves it.
	/// </summary>
	[System.NonSerialized]
	public int m_lastAudioConfig;
	
	/// <summary>
	/// audioON and audioOFF form a radio pair that Start syncs from "audioconfiguration".
	/// </summary>
	private bool audioON = true;
	private bool audioOFF = false;	
	
	/// <summary>
	/// These flags pick which sub-panel draws inside the configuration box. configJoystick is only
	/// ever cleared here.
	/// </summary>
	private bool configFrames = false;
	private bool configJoystick;
	private bool configAudio = false;
	#endregion	
		
	#region GUI Setup	
	/// <summary>
	/// Every panel reuses these layout fields. The intro, config, pause, end-roll and end-game
	/// branches reassign them. The help and credits buttons read whatever values were set last,
	/// possibly on an earlier pass.
	/// </summary>
	private float wrapperBoxSizeX;
	private float wrapperBoxSizeY;	
	private float wrapperBoxPositionX;
	
	private float frameboxSizeX;
	private float frameboxSizeY;
	
	private float frameboxPositionX;
	private float frameboxPositionY;
	
	private float rollboxSizeX;
	private float rollboxSizeY;
	
	private float rollboxPositionX;
	private float rollboxPositionY;
	
	private float toggleSizeX;
	private float toggleSizeY;
	
	private float togglePositionX;
	private float togglePositionY;
	
	private float totalScorePositionX;
	private float totalScorePositionY;
	
	private float totalScoreSizeX;
	private float totalScoreSizeY;
	
	private float itemsSizeX;
	private float itemsSizeY;
	
	private float itemsPositionX;
	private float itemsPositionY;
	
	private float scoreSizeX;
	private float scoreSizeY;
	
	private float scorePositionX;
	private float scorePositionY;	
	
	private float indexInfoSizeX;
	private float indexInfoSizeY;
	
	private float indexInfoPositionX;
	private float indexInfoPositionY;

	private float buttonSizeX;
	private float buttonSizeY;
	
	private float buttonPositionX;
	private float buttonPositionY;
	
	private float helpButtonPositionX;
	private float helpButtonPositionY;
	#endregion	
	
	/// <summary>
	/// Needs a Renderer and a HelpScreen component. Its texture is swapped among
	/// HelpScreen.m_HelpTextures entries 0 to 4.
	/// </summary>
	public GameObject m_helpScreen;
	
	#region Scripts Initialization
	/// <summary>
	/// Caches scene references and stored settings. Each Find is checked for null before
	/// GetComponent, so an absent object leaves the field null instead of throwing.
	/// </summary>
	void Awake () {

		if (GameObject.FindGameObjectWithTag ("GameProgress") != null) {			
			gameProgress = GameObject.FindGameObjectWithTag ("GameProgress").GetComponent<GameProgress> ();
		}
		
		if (GameObject.Find ("GameManager") != null) {			
			gameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		}

		#region HUD Animation Setup
		if (GameObject.Find ("CurrentSongMessage") != null) {
			songPlaying = GameObject.Find ("CurrentSongMessage").GetComponent<TextMesh> ();
		}
		
		if (GameObject.Find ("HUDBackGround03") != null) {	
			songHUDAnimation = GameObject.Find ("HUDBackGround03").GetComponent<Animation> ();
		}
		#endregion
		
		#region PlayerPrefs Initialization		
		// PlayerPrefs.GetInt returns 0 for a missing key. On a first run that means keyboard
		// control and a frames value of 0.
		lastVehicleControl = PlayerPrefs.GetInt ("vehiclecontrol");
		lastFramesConfig = PlayerPrefs.GetInt ("framesconfiguration");
		#endregion
	}
	
	/// <summary>
	/// Turns the stored settings into toggle states and pushes the matching messages to the display
	/// objects, so the menu opens showing the saved choices.
	/// </summary>
	void Start () {
		
		vehicle = GameObject.FindGameObjectWithTag ("Vehicle");
		
		#region PlayerPrefs GUI Setup
		// A missing key reads as 0, so a first run takes the OFF branch: audioOFF becomes true and
		// "AudioIsOFF" is sent.
		if (PlayerPrefs.GetInt ("audioconfiguration") == 1) {
			audioOFF = false;
			audioON = true;
			AudioDisplayMessage (true);
		} else if (PlayerPrefs.GetInt ("audioconfiguration") == 0) {
			audioOFF = true;
			audioON = false;
			AudioDisplayMessage (false);
		}
		
		// Values other than 0 and 1 send no message.
		if (PlayerPrefs.GetInt ("vehiclecontrol") == 0) {
			VehicleControlMessage (true);
		} else if (PlayerPrefs.GetInt ("vehiclecontrol") == 1) {
			VehicleControlMessage (false);
		}

		if (lastVehicleControl == 0) {
			useKeyboard = true;
			useJoystick = false;
		} else if (lastVehicleControl == 1) {
			useKeyboard = false;
			useJoystick = true;
		}
		
		// Values other than 3 and 5, including 0 from a missing key, keep the field defaults,
		// which leave Three Frames selected.
		if (lastFramesConfig == 3) {
			threeFrames = true;
			fiveFrames = false;			
		} else if (lastFramesConfig == 5) {
			threeFrames = false;
			fiveFrames = true;			
		}
		#endregion
		pinSet = GameObject.FindGameObjectWithTag ("PinsContainer");
	}
	#endregion
	
	/// <summary>
	/// Unity may call this more than once per frame, once per GUI event. Each GUI.Button returns
	/// true only on the event that completes a click. Branches run top to bottom, so a panel drawn
	/// later sits over earlier ones, and flags changed by an earlier branch affect later ones in
	/// the same pass.
	/// </summary>
	void OnGUI () 
	{		
		#region Window Sizes Setup
		globalWrapperSizeX = Screen.width;
		globalWrapperSizeY = Screen.height;
		globalWrapperPositionX = 0f;
		globalWrapperPositionY = 0f;		
		#endregion
		
		#region Font Sizes For Multiple Resolutions Setup		
		resolution = Screen.width;
			
		// For example, a 640-wide screen gets font size 6 and a 1280-wide screen gets 12. The
		// shared GUIStyle objects are changed in place.
		if (resolution <= 650) {
			
			m_MyBoxContainerStyle.fontSize = 6;
			m_MyGraphicsStyleCentered.fontSize = 6;
			m_MyGraphicsStyleRight.fontSize = 6;
			m_MyGraphicsButtonStyle.fontSize = 6;
			m_MyGraphicsStyleToggle.fontSize = 6;
		} else if (resolution > 650) {
			
			m_MyBoxContainerStyle.fontSize = 12;
			m_MyGraphicsStyleCentered.fontSize = 12;
			m_MyGraphicsStyleRight.fontSize = 12;
			m_MyGraphicsButtonStyle.fontSize = 12;
			m_MyGraphicsStyleToggle.fontSize = 12;
		}
		#endregion
		
		#region Global Groups
		// Full-screen outer group. It is closed by the final EndGroup, and each nested BeginGroup
		// below is closed inside its own branch.
		GUI.BeginGroup (new Rect (globalWrapperPositionX, globalWrapperPositionY, 
			globalWrapperSizeX, globalWrapperSizeY));
		
		#region Intro Options
		if (m_showIntro) 
		{			
			// Clearing the config flag on every pass keeps the intro and config boxes from drawing
			// together.
			m_showConfigScreen = false;
			
			// The box is a third of the screen in each direction. Its y position is
			// wrapperBoxSizeY, so a 1200x900 screen gives a 400x300 box at (400,300).
			wrapperBoxSizeX = globalWrapperSizeX / 3f;
			wrapperBoxSizeY = globalWrapperSizeY / 3f;
			wrapperBoxPositionX = globalWrapperSizeX / 3f;
	
			// Offsets are relative to the box. For a 400x300 box the toggles are 160x37.5 at y 50,
			// and PLAY is 200x37.5 at (100,120).
			toggleSizeX = wrapperBoxSizeX / 2.5f;
			toggleSizeY = wrapperBoxSizeY / 8f;
			togglePositionX = wrapperBoxSizeX / 9f;
			togglePositionY = wrapperBoxSizeY / 6f;
			
			buttonSizeX = wrapperBoxSizeX / 2;
			buttonSizeY = wrapperBoxSizeY / 8f;		
			buttonPositionX = wrapperBoxSizeX / 4;
			buttonPositionY = wrapperBoxSizeY / 2.5f;
			
			GUI.BeginGroup (new Rect (wrapperBoxPositionX, wrapperBoxSizeY, 
				wrapperBoxSizeX, wrapperBoxSizeY));
			
			GUI.Box(new Rect (0f, 0f, wrapperBoxSizeX, wrapperBoxSizeY), "", m_MyBoxContainerStyle);
			
			#region Input Config
			// GUI.Toggle returns the toggle's current state, so this body runs on every pass while
			// keyboard is selected, rewriting the pref and resending the message. Clicking the
			// option that is already on returns false and skips the branch, so it stays on.
			if (GUI.Toggle (new Rect (togglePositionX, togglePositionY, toggleSizeX, toggleSizeY), useKeyboard, "Keyboard", m_MyGraphicsStyleToggle)) {

                useKeyboard = setControlToggleButton();
				VehicleControlMessage(true);
				#region PlayerPrefs Update
				PlayerPrefs.SetInt ("vehiclecontrol", 0);
				#endregion
			}
		
			// Runs after the keyboard branch. If Joystick is clicked while Keyboard is on, the
			// keyboard branch sets useKeyboard true again, then setControlToggleButton clears both
			// and useJoystick becomes true. The joystick choice wins, and on the next pass only
			// Joystick is on.
			if (GUI.Toggle (new Rect (togglePositionX + toggleSizeX, togglePositionY, toggleSizeX, toggleSizeY), useJoystick, "Joystick", m_MyGraphicsStyleToggle)) {

                useJoystick = setControlToggleButton();
				VehicleControlMessage(false);
				#region PlayerPrefs Update
				PlayerPrefs.SetInt ("vehiclecontrol", 1);
				#endregion
			}
			#endregion
						
			#region Game Options	
			// Stops the current sound and sets audio index 1 only when an AudioManager-tagged
			// object exists. The match scene loads either way.
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY, buttonSizeX, buttonSizeY), "PLAY!", m_MyGraphicsButtonStyle)) {
				if (GameObject.FindGameObjectWithTag ("AudioManager")) {
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (1);	
				}				
				Application.LoadLevel ("BowlingoMatch");
			}
			
			// Opens the config screen with the Frames sub-panel already selected. The config
			// branch later in this same pass clears m_showIntro.
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY + buttonSizeY + toggleSizeY / 2, buttonSizeX, buttonSizeY), "CONFIGURATION", m_MyGraphicsButtonStyle)) {
				configFrames = true;
				m_showConfigScreen = true;
			}

			// Buttons are stacked down the box. For a 400x300 box, PLAY is at y 120, CONFIGURATION
			// at 176.25 and EXIT GAME at 232.5.
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY + buttonSizeY + buttonSizeY + toggleSizeY, buttonSizeX, buttonSizeY), "EXIT GAME", m_MyGraphicsButtonStyle)) {
				if (GameObject.FindGameObjectWithTag ("AudioManager")) {
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (0);	
				}                
                Application.Quit();
			}
			#endregion
			
			GUI.EndGroup ();
		}		
		#endregion
		
		#region Help Options
		
		// Placed in a full-screen group using the last layout values. With the intro at 400x300,
		// Credits sits at (26.7,15) and How to Play? sits two button heights lower.
		if (m_ShowHelpButton) {
			
			helpButtonPositionX = wrapperBoxSizeX / 15;
			helpButtonPositionY = wrapperBoxSizeY / 20;
			
			GUI.BeginGroup (new Rect (0f, 0f, globalWrapperSizeX, globalWrapperSizeY));
			// Each of these buttons clears the intro, config and other overlay flags, so only the
			// chosen overlay draws.
			if (GUI.Button (new Rect (helpButtonPositionX, helpButtonPositionY, buttonSizeX, buttonSizeY), "Credits", m_MyGraphicsButtonStyle)) {
				m_showIntro = false;
				m_ShowHelpButton = false;
				m_HelpDisplay = false;
				m_showConfigScreen = false;
				m_CreditsDisplay = true;
			}
			if (GUI.Button (new Rect (helpButtonPositionX, helpButtonPositionY + buttonSizeY + buttonSizeY, buttonSizeX, buttonSizeY), "How to Play?", m_MyGraphicsButtonStyle)) {
				m_showIntro = false;
				m_ShowHelpButton = false;
				m_CreditsDisplay = false;
				m_showConfigScreen = false;				
				m_HelpDisplay = true;
			}			
			GUI.EndGroup ();
		}
		
		if (m_HelpDisplay) {
			// Clears the config sub-panel flags so their toggles do not draw under the help
			// screen.
			configFrames = configAudio = false;
			
			helpButtonPositionX = wrapperBoxSizeX / 15;
			helpButtonPositionY = wrapperBoxSizeY / 20;

			GUI.BeginGroup (new Rect (0f, 0f, globalWrapperSizeX, globalWrapperSizeY));

            m_helpScreen.SetActiveRecursively(true);

			// The tabs use texture indices 0, 1, 2 and 4. Index 3 is the credits texture. Tabs run
			// left to right: the first at twice the help x offset, then one button width apart.
			if (GUI.Button (new Rect (helpButtonPositionX + helpButtonPositionX, helpButtonPositionY, buttonSizeX, buttonSizeY), "How?", m_MyGraphicsButtonStyle)) {
				m_helpScreen.GetComponent<Renderer>().material.mainTexture = m_helpScreen.gameObject.GetComponent<HelpScreen>().m_HelpTextures[0];
			}
			if (GUI.Button (new Rect (helpButtonPositionX + buttonSizeX, helpButtonPositionY, buttonSizeX, buttonSizeY), "Display", m_MyGraphicsButtonStyle)) {
                m_helpScreen.GetComponent<Renderer>().material.mainTexture = m_helpScreen.gameObject.GetComponent<HelpScreen>().m_HelpTextures[1];
			}
			if (GUI.Button (new Rect (helpButtonPositionX + buttonSizeX + buttonSizeX, helpButtonPositionY, buttonSizeX, buttonSizeY), "Controls", m_MyGraphicsButtonStyle)) {
                m_helpScreen.GetComponent<Renderer>().material.mainTexture = m_helpScreen.gameObject.GetComponent<HelpScreen>().m_HelpTextures[2];
			}
			if (GUI.Button (new Rect (helpButtonPositionX + buttonSizeX + buttonSizeX + buttonSizeX, helpButtonPositionY, buttonSizeX, buttonSizeY), "Combos", m_MyGraphicsButtonStyle)) {
				m_helpScreen.GetComponent<Renderer>().material.mainTexture = m_helpScreen.gameObject.GetComponent<HelpScreen>().m_HelpTextures[4];
			}
			// Resets the texture to index 0 before hiding the screen, so the next opening starts
			// on the first tab. Then it returns to the intro.
			if (GUI.Button (new Rect (helpButtonPositionX + buttonSizeX + buttonSizeX + buttonSizeX + buttonSizeX, helpButtonPositionY, buttonSizeX, buttonSizeY), "Close", m_MyGraphicsButtonStyle)) {
				m_helpScreen.GetComponent<Renderer>().material.mainTexture = m_helpScreen.gameObject.GetComponent<HelpScreen>().m_HelpTextures[0]; 
                m_helpScreen.SetActiveRecursively(false);
				m_HelpDisplay = false;
				m_showIntro = true;
				m_ShowHelpButton = true;
			}
			
			GUI.EndGroup ();
		}
		
		if (m_CreditsDisplay) {
			configFrames = configAudio = false;
			
			helpButtonPositionX = wrapperBoxSizeX / 15;
			helpButtonPositionY = wrapperBoxSizeY / 20;

			GUI.BeginGroup (new Rect (0f, 0f, globalWrapperSizeX, globalWrapperSizeY));

            m_helpScreen.SetActiveRecursively(true);
            // Set on every pass, so the credits texture overrides whatever the help tabs left.
            m_helpScreen.GetComponent<Renderer>().material.mainTexture = m_helpScreen.gameObject.GetComponent<HelpScreen>().m_HelpTextures[3];

			if (GUI.Button (new Rect (helpButtonPositionX, helpButtonPositionY, buttonSizeX, buttonSizeY), "Close", m_MyGraphicsButtonStyle)) {
                m_helpScreen.GetComponent<Renderer>().material.mainTexture = m_helpScreen.gameObject.GetComponent<HelpScreen>().m_HelpTextures[0];
                m_helpScreen.SetActiveRecursively(false);
				configFrames = false;
				configAudio = false;
				configJoystick = false;
				m_CreditsDisplay = false;
				m_showIntro = true;
				m_ShowHelpButton = true;
			}
			GUI.EndGroup ();
		}
		#endregion
		
		#region Config Options If	
		// Uses the same box as the intro but with toggles at width/8.5 and the button row lower,
		// at height/1.5. For a 300-high box, CLOSE is at y 237.5.
		if (m_showConfigScreen) {
			
			m_showIntro = false;
			
			wrapperBoxSizeX = globalWrapperSizeX / 3f;
			wrapperBoxSizeY = globalWrapperSizeY / 3f;
			wrapperBoxPositionX = globalWrapperSizeX / 3f;
			
			toggleSizeX = wrapperBoxSizeX / 2.5f;
			toggleSizeY = wrapperBoxSizeY / 8f;
			togglePositionX = wrapperBoxSizeX / 8.5f;
			togglePositionY = wrapperBoxSizeY / 6f;
			
			buttonSizeX = wrapperBoxSizeX / 2;
			buttonSizeY = wrapperBoxSizeY / 8f;		
			buttonPositionX = wrapperBoxSizeX / 4;
			buttonPositionY = wrapperBoxSizeY / 1.5f;
			
			GUI.BeginGroup (new Rect (wrapperBoxPositionX, wrapperBoxSizeY, 
				wrapperBoxSizeX, wrapperBoxSizeY));
			
			GUI.Box(new Rect (0f, 0f, wrapperBoxSizeX, wrapperBoxSizeY), 
				"\nCONFIGURATION", m_MyBoxContainerStyle);
			
			// Same radio pattern as the control toggles. The selected tab's branch runs on every
			// pass and clears the other tab through setConfigurationToogleButton.
			if (GUI.Toggle (new Rect (togglePositionX, togglePositionY, toggleSizeX, toggleSizeY), configFrames, "Frames", m_MyGraphicsStyleToggle)) {
                configFrames = setConfigurationToogleButton();
			}
			
			if (GUI.Toggle (new Rect (togglePositionX + toggleSizeX, togglePositionY, toggleSizeX, toggleSizeY), configAudio, "Audio", m_MyGraphicsStyleToggle)) {
                configAudio = setConfigurationToogleButton();
			}
			
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY + buttonSizeY, buttonSizeX, buttonSizeY), "CLOSE", m_MyGraphicsButtonStyle)) {
                configFrames = configAudio = configJoystick = false;
				m_showIntro = true;
				m_showConfigScreen = false;
			}
			GUI.EndGroup ();
		}
		
		// Draws on its own flag rather than inside the config branch. CLOSE, help and credits
		// clear it on the way out. Clearing configAudio first means Frames wins if both flags are
		// set.
		if (configFrames) {
			configAudio = false;
			
			// Options sit in the same box rect below the tabs. For a 300-high box the rows are at
			// y 125 and 162.5.
			togglePositionX = wrapperBoxSizeX / 3.35f;
			togglePositionY = wrapperBoxSizeY / 6f;

			GUI.BeginGroup (new Rect (wrapperBoxPositionX, wrapperBoxSizeY, 
				wrapperBoxSizeX, wrapperBoxSizeY));

			// Runs on every pass while selected, rewriting 3 or 5 to "framesconfiguration". This
			// file only stores the value. The end-game panel reads the frame count from
			// gameProgress.m_TotalFrames.
			if (GUI.Toggle (new Rect (togglePositionX, togglePositionY + toggleSizeY * 2, toggleSizeX, toggleSizeY), threeFrames, "Three Frames", m_MyGraphicsStyleToggle)) {
                threeFrames = setFramesToggleButton();
				PlayerPrefs.SetInt ("framesconfiguration", 3);
			}
			
			if (GUI.Toggle (new Rect (togglePositionX, togglePositionY + toggleSizeY * 3, toggleSizeX, toggleSizeY), fiveFrames, "Five Frames", m_MyGraphicsStyleToggle)) {
                fiveFrames = setFramesToggleButton();
				PlayerPrefs.SetInt ("framesconfiguration", 5);
			}
			
			GUI.EndGroup ();		
		}
		
		if (configAudio) {
			configFrames = false;
			
			togglePositionX = wrapperBoxSizeX / 3.35f;
			togglePositionY = wrapperBoxSizeY / 6f;
			
			GUI.BeginGroup (new Rect (wrapperBoxPositionX, wrapperBoxSizeY, 
				wrapperBoxSizeX, wrapperBoxSizeY));
			
			// While Audio ON is selected, every pass unpauses AudioListener and sets its volume to
			// 1. The OFF branch below changes only the pref and the display message.
			if (GUI.Toggle (new Rect (togglePositionX, togglePositionY + toggleSizeY * 2, toggleSizeX, toggleSizeY), audioON, "Audio ON", m_MyGraphicsStyleToggle)) {
                audioON = setAudioToggleButton();
				PlayerPrefs.SetInt ("audioconfiguration", 1);
				AudioListener.pause = false;
				AudioListener.volume = 1;
				AudioDisplayMessage(true);
			}
			
			if (GUI.Toggle (new Rect (togglePositionX, togglePositionY + toggleSizeY * 3, toggleSizeX, toggleSizeY), audioOFF, "Audio OFF", m_MyGraphicsStyleToggle)) {
                audioOFF = setAudioToggleButton();
				PlayerPrefs.SetInt ("audioconfiguration", 0);
				AudioDisplayMessage(false);
			}	
			
			GUI.EndGroup();
		}
		#endregion
	
		#region Gameplay Options
		// Clears the intro and config flags so the menus do not draw during play. On a 1280x720
		// screen the items label is 106.7x40 at (18.8,102.9), the score labels start at x 640, and
		// the frame/roll labels start at x 928.
		if (m_ShowHUD) {
			m_showIntro = false;
			m_showConfigScreen = false;

			itemsSizeX = globalWrapperSizeX / 12;
			itemsSizeY = globalWrapperSizeY / 18;
			itemsPositionX = globalWrapperSizeX / 68;
			itemsPositionY = globalWrapperSizeY / 7;
			
			scoreSizeX = globalWrapperSizeX / 6;
			scoreSizeY = itemsSizeY;
			scorePositionX = globalWrapperSizeX / 2;
			scorePositionY = globalWrapperSizeY / 70;
			
			indexInfoSizeX = globalWrapperSizeX / 4;
			indexInfoSizeY = scoreSizeY;
			indexInfoPositionX = globalWrapperSizeX - indexInfoSizeX - (indexInfoSizeX / 10);
			indexInfoPositionY = scorePositionY;
			
			GUI.Label (new Rect (itemsPositionX, itemsPositionY, itemsSizeX, itemsSizeY), 
				"x "+ gameProgress.m_Items.ToString(), m_MyGraphicsStyleCentered);
			
			if (!m_hideHUDElements) {
				// Pins left is computed as 10 minus m_PinsDown.
				GUI.Label(new Rect (scorePositionX, scorePositionY, scoreSizeX, scoreSizeY), "Pins Left: \n" + (10 - gameProgress.m_PinsDown).ToString(), m_MyGraphicsStyleCentered);
				GUI.Label(new Rect (scorePositionX + scoreSizeX, scorePositionY, scoreSizeX, scoreSizeY), "Score: \n" + gameProgress.m_AuxRollScore.ToString(), m_MyGraphicsStyleCentered);
			
				GUI.Label(new Rect(indexInfoPositionX, indexInfoPositionY, indexInfoSizeX, indexInfoSizeY), "FRAME #" + gameProgress.m_FrameIndex.ToString(), m_MyGraphicsStyleRight);
				// The roll label is offset by half a label height so it sits under the frame
				// label.
				GUI.Label(new Rect(indexInfoPositionX, indexInfoPositionY + (indexInfoSizeY / 2), indexInfoSizeX, indexInfoSizeY), "ROLL #" + gameProgress.m_RollIndex.ToString(), m_MyGraphicsStyleRight);
			}
		}
		#endregion
		   
		#region Pause Options
		
		// RESUME sets Time.timeScale back to 1 and the game state to gameActive. This file never
		// sets the time scale to 0.
		if (m_showPause) {
			wrapperBoxSizeX = globalWrapperSizeX / 3;
			wrapperBoxSizeY = globalWrapperSizeY / 3;
			wrapperBoxPositionX = globalWrapperSizeX / 3;

			// For a 400x300 box the buttons are 266.7x50 starting at (66.7,85.7), with 5 and 10
			// pixel gaps between rows.
			buttonSizeX = wrapperBoxSizeX / 1.5f;
			buttonSizeY = wrapperBoxSizeY / 6;
			buttonPositionX = wrapperBoxSizeX / 6;
			buttonPositionY = wrapperBoxSizeY / 3.5f;
			
			GUI.BeginGroup (new Rect (wrapperBoxPositionX, wrapperBoxSizeY, 
				wrapperBoxSizeX, wrapperBoxSizeY));

			GUI.Box(new Rect (0f, 0f, wrapperBoxSizeX, wrapperBoxSizeY), 
				"\nPAUSE MENU", m_MyBoxContainerStyle);
			
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY, buttonSizeX, buttonSizeY), "RESUME", m_MyGraphicsButtonStyle)) {
				Time.timeScale = 1;
				m_showPause = false;
				gameManager.m_GameState = GameState.gameActive;
			}
			
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY + buttonSizeY + 5, buttonSizeX, buttonSizeY), "MENU", m_MyGraphicsButtonStyle)) {
				
				if (GameObject.FindGameObjectWithTag ("AudioManager")) 
				{
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (0);	
				}
				
				// Resets progress before loading the intro scene so the next match starts fresh.
				gameProgress.resetGameState();
				Application.LoadLevel ("BowlingoIntro");
			}
			
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY + buttonSizeY + buttonSizeY + 10, buttonSizeX, buttonSizeY), "EXIT GAME", m_MyGraphicsButtonStyle)) {
				
				if (GameObject.FindGameObjectWithTag ("AudioManager")) {
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (0);	
				}
                             
                Application.Quit();
			}
			
			GUI.EndGroup();
		}
		#endregion
	
		#region Roll End Options
		
		// Disables every PinStats under the pin container on each pass this panel draws.
		if (m_showEndRoll && !m_showPause && !m_showEndGame) {
		
			foreach(PinStats pin in pinSet.gameObject.GetComponentsInChildren<PinStats>()) {
				pin.enabled = false;
			}
			
			wrapperBoxSizeX = globalWrapperSizeX / 3;
			wrapperBoxSizeY = globalWrapperSizeY / 3;
			wrapperBoxPositionX = globalWrapperSizeX / 3;
		
			buttonSizeX = wrapperBoxSizeX / 1.5f;
			buttonSizeY = wrapperBoxSizeY / 6;
			buttonPositionX = wrapperBoxSizeX / 5.5f;
			buttonPositionY = wrapperBoxSizeY / 3.5f;
			
			GUI.BeginGroup (new Rect (wrapperBoxPositionX, wrapperBoxSizeY, 
				wrapperBoxSizeX, wrapperBoxSizeY));
			
			GUI.Box(new Rect (0f, 0f, wrapperBoxSizeX, wrapperBoxSizeY), 
				"\nEND ROLL", m_MyBoxContainerStyle);
		
			// Saves progress and reloads the match scene without a reset, so play continues with
			// the next roll.
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY, buttonSizeX, buttonSizeY), "NEXT ROLL", m_MyGraphicsButtonStyle)) {				
				gameProgress.saveState();
				Application.LoadLevel ("BowlingoMatch");
			}
			
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY + buttonSizeY + 5, buttonSizeX, buttonSizeY), "MENU", m_MyGraphicsButtonStyle)) {
				
				if (GameObject.FindGameObjectWithTag ("AudioManager")) {
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (0);	
				}
				
				gameProgress.resetGameState();
				Application.LoadLevel ("BowlingoIntro");
			}
			
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY + buttonSizeY + buttonSizeY + 10, buttonSizeX, buttonSizeY), "EXIT GAME", m_MyGraphicsButtonStyle)) {
				
				if (GameObject.FindGameObjectWithTag ("AudioManager")) {
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (0);	
				}
                
                Application.Quit();
			}
			
			GUI.EndGroup();
		}
		#endregion
		
		#region End Game Options
		if (m_showEndGame && !m_showPause && !m_showEndRoll) {
			
			foreach(PinStats pin in pinSet.gameObject.GetComponentsInChildren<PinStats>()) {
				pin.enabled = false;
			}
			
			m_hideHUDElements = true;
			
			// Width depends on the frame count. On a 1280-wide screen, 3 frames gives 896 at x
			// 182.9, and 5 frames gives 1152 at x 60.95. Any other count keeps the previous width
			// and x.
			if (gameProgress.m_TotalFrames == 3) {
				wrapperBoxSizeX = globalWrapperSizeX - (globalWrapperSizeX * 0.3f);
				wrapperBoxPositionX = globalWrapperSizeX / 7;
			} else if (gameProgress.m_TotalFrames == 5) {
				wrapperBoxSizeX = globalWrapperSizeX - (globalWrapperSizeX * 0.1f);
				wrapperBoxPositionX = globalWrapperSizeX / 21;
			}

			wrapperBoxSizeY = globalWrapperSizeY / 4;
			// Each frame column is the box width divided by the frame count, and each roll box is
			// half a column. At 1280x720 with 3 frames: columns 298.7, roll boxes 149.3, box
			// height 180, frame row at y 45, roll row at y 63, total at y 108, buttons at y 144.
			frameboxSizeX = wrapperBoxSizeX / gameProgress.m_TotalFrames;
			frameboxSizeY = wrapperBoxSizeY / 10;
			frameboxPositionX = 0f;
			frameboxPositionY = wrapperBoxSizeY / 4;
			
			rollboxSizeX = frameboxSizeX / 2;
			rollboxSizeY = frameboxSizeY * 2;
			rollboxPositionX = frameboxPositionX;
			rollboxPositionY = frameboxPositionY + frameboxSizeY;
			
			totalScoreSizeX = wrapperBoxSizeX;
			totalScoreSizeY = frameboxSizeY;
			totalScorePositionX = 0f;
			totalScorePositionY = frameboxPositionY + rollboxPositionY;
			
			buttonSizeX = wrapperBoxSizeX / 4;
			buttonSizeY = wrapperBoxSizeY / 10;
			buttonPositionX = wrapperBoxSizeX / 10;
			buttonPositionY = totalScorePositionY + totalScoreSizeY + totalScoreSizeY;
			
			GUI.BeginGroup (new Rect (wrapperBoxPositionX, wrapperBoxSizeY, 
				wrapperBoxSizeX, wrapperBoxSizeY));
			
			GUI.Box(new Rect (0f, 0f, wrapperBoxSizeX, wrapperBoxSizeY), 
				"\nFINAL SCORE", m_MyBoxContainerStyle);

			float offset = 0.0f;
			
			// Each label's text goes through this object's guiText component, so a GUIText must be
			// attached for this loop to run.
			for (int n = 1; n <= gameProgress.m_TotalFrames; n++) {
				guiText.text = "FRAME #" + n;
				GUI.Label (new Rect (frameboxPositionX + offset, frameboxPositionY, frameboxSizeX, frameboxSizeY), guiText.text, m_MyGraphicsStyleCentered);
				offset+=frameboxSizeX;
			}
		
			offset = 0;
			int ballIndex = 1;
			
			// Draws two roll boxes per frame. Odd n shows Roll #1 and even n shows Roll #2.
			// m_RollScore is read at n-1, so with 3 frames indices 0 to 5 are read, and the array
			// needs at least twice m_TotalFrames entries.
			for (int n = 1; n <= (gameProgress.m_TotalFrames * 2); n++) {

				if (n % 2 != 0) {
					ballIndex = 1;
				}
				
				if (n % 2 == 0)	{
					ballIndex = 2;
				}
				GUI.Label (new Rect (rollboxPositionX + offset, rollboxPositionY, rollboxSizeX, rollboxSizeY), "Roll #" + ballIndex + "\n" + gameProgress.m_RollScore[n-1], m_MyGraphicsStyleCentered);
				offset+=rollboxSizeX;
			}
			
			GUI.Label (new Rect (totalScorePositionX, totalScorePositionY, totalScoreSizeX, totalScoreSizeY), "TOTAL SCORE = " + gameProgress.m_GlobalScore, m_MyGraphicsStyleCentered);
	
			// Sets audio index 1 like the intro PLAY button, resets progress, and reloads the
			// match scene.
			if (GUI.Button (new Rect (buttonPositionX, buttonPositionY, buttonSizeX, buttonSizeY), "PLAY AGAIN", m_MyGraphicsButtonStyle)) {
				
				if (GameObject.FindGameObjectWithTag ("AudioManager")) {
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (1);	
				}
				
				gameProgress.resetGameState();
				Application.LoadLevel ("BowlingoMatch");
			}

			if (GUI.Button (new Rect (buttonPositionX + buttonSizeX + 5, buttonPositionY, buttonSizeX, buttonSizeY), "MENU", m_MyGraphicsButtonStyle)) {
				
				if (GameObject.FindGameObjectWithTag ("AudioManager")) {
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (0);	
				}
				
				gameProgress.resetGameState();
				Application.LoadLevel ("BowlingoIntro");
			}
			
			if (GUI.Button (new Rect (buttonPositionX + buttonSizeX + buttonSizeX + 10, buttonPositionY, buttonSizeX, buttonSizeY), "EXIT GAME", m_MyGraphicsButtonStyle)) {
				
				if (GameObject.FindGameObjectWithTag ("AudioManager")) {
					audioManager = GameObject.FindGameObjectWithTag ("AudioManager").GetComponent<AudioManager> ();	
					audioManager.StopSound (false);
					gameProgress.AudioIndex (0);	
				}
				
                Application.Quit();
			}
			
			GUI.EndGroup();
			
			// Runs on every pass while the final-score panel draws.
			m_FinalPhotos.SetActiveRecursively(true);
		}
		#endregion
		
		GUI.EndGroup();
	}
	#endregion
	
	/// <summary>
	/// Clears both control flags and returns true. The caller assigns that true to the option just
	/// chosen, which gives radio behavior. The three helpers below follow the same pattern.
	/// </summary>
	private bool setControlToggleButton() {
        useJoystick = useKeyboard = false;
        return true;
	}
	
	/// <summary>
	/// Also clears configJoystick along with the two tabs.
	/// </summary>
	private bool setConfigurationToogleButton() {
		configAudio = configFrames = configJoystick = false;
		return true;
	}
	
	private bool setFramesToggleButton() {
		threeFrames = fiveFrames = false;
		return true;
	}
	
	private bool setAudioToggleButton() {
		audioON = audioOFF = false;
		return true;
	}
	
	/// <summary>
	/// Private, so it is reached only from this class or by name through Unity's SendMessage. Spare
	/// and Strike use animation index 0, ScoreMessage uses 1, and all three pass sound index -1.
	/// </summary>
	private void SpareMessage() {
		textIndex = 0;
		animIndex = 0;
		soundIndex = -1;
		
		message = messageManager.ShowMessage("Spare!", 
			animIndex, soundIndex);
	}
	
	private void StrikeMessage() {
		textIndex = 1;
		animIndex = 0;
		soundIndex = -1;
	
		message = messageManager.ShowMessage("Strike!", 
			animIndex, soundIndex);
	}
	
	private void ScoreMessage(string text) {
		textIndex = 2;
		animIndex = 1;
		soundIndex = -1;
		
		message = messageManager.ShowMessage(text, 
			animIndex, soundIndex);
	}
	
	/// <summary>
	/// true sends "UsingKeyboard" and false sends "UsingJoystick". DontRequireReceiver avoids an
	/// error when no script on the target handles the message.
	/// </summary>
	private void VehicleControlMessage(bool usingKeyboard) {
		if (usingKeyboard) {
			m_ControlDisplay.SendMessage("UsingKeyboard", SendMessageOptions.DontRequireReceiver);
		}
		
		if (!usingKeyboard) {
			m_ControlDisplay.SendMessage("UsingJoystick", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// false sends "AudioIsOFF" and true sends "AudioIsON", with the same no-receiver tolerance.
	/// </summary>
	private void AudioDisplayMessage(bool audioIsOn) {
		if (!audioIsOn) {
			m_AudioDisplay.SendMessage("AudioIsOFF", SendMessageOptions.DontRequireReceiver);
		}
		
		if (audioIsOn) {
			m_AudioDisplay.SendMessage("AudioIsON", SendMessageOptions.DontRequireReceiver);
		}
	}
}
