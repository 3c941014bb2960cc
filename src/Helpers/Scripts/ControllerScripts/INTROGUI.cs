/*
 * Runs the intro menu. It keeps the option checkboxes in step with the PlayerPrefs keys
 * "audioconfiguration", "vehiclecontrol", "framesconfiguration" and "mobilecontrol". It opens and
 * closes the configuration, help and about panels through named iTweenEvent animations, and loads
 * the "BowlingoMatch" scene. Awake copies the stored values into the checkboxes. After that,
 * Update writes the audio choice back every frame. When SpriteConfigAnimationChanged raises a
 * flag, Update also writes the mobile control choice and replays its animation. The help panel
 * pages through three objects in m_HelpTexture.
 */
using UnityEngine;


public class INTROGUI : MonoBehaviour
{
	private GameProgress 	gameProgress;
	private GameManager 	gameManager;
	private AudioManager 	audioManager;
	
	public GameObject 		m_IntroMenuSet;
	public GameObject 		m_IntroMenuPlayButton;
	public GameObject 		m_IntroMenuConfigurationButton;
	public GameObject 		m_IntroMenuExitButton;
	public GameObject 		m_IntroMenuHelpButton;
	public GameObject 		m_IntroMenuAboutButton;
	
	//CONFIGURATION -------------------
	public GameObject 		m_IntroMenuConfiguration;
	
	//HELP ---------------------------
	public GameObject 		m_IntroHelpSet;
	public GameObject 		m_IntroHelpInteraction;
	public GameObject 		m_IntroHelpCloseButton;
	public GameObject[] 	m_HelpTexture;
	
	//ABOUT --------------------------
	public GameObject 		m_IntroAboutSet;
	public GameObject 		m_IntroAboutInteraction;
	public GameObject 		m_IntroAboutCloseButton;
	
	//CONFIGURATION_CONTENT -------------------
	public GameObject 		m_ControlsCheckbox;
	public GameObject 		m_FramesCheckbox;
	public GameObject 		m_AudioCheckbox;
	
	//controls
	public GameObject 		m_PadControl_checkbox;
	public GameObject 		m_Keyboard_checkbox;
	//audio
	public GameObject 		m_AudioOn_checkbox;
	public GameObject 		m_AudioOff_checkbox;
	//frames
	public GameObject		m_threef_checkbox;
	public GameObject		m_fivef_checkbox;
	
	//GYROSCOPE
	public GameObject 		m_gyroscope_checkbox;
	public GameObject 		m_buttons_checkbox;
	public GameObject 		m_uncheckedSprite;
	
	private bool 			audioIsOn = true;
	private bool 			threeFrames = true;
	private bool 			keyboard = true;
	/// <summary>
	/// Starts true, so the first Update also stores the mobile control choice and plays its
	/// animation.
	/// </summary>
	private bool 			changeAnimationOnce = true;
	
	private int 			lastVehicleControl;
	private int 			lastFramesConfig;
	private int 			m_lastAudioConfig;
	void Awake()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key. On a first run the audio-off and
		// keyboard boxes get checked, and the buttons box for mobile control. The frames key reads
		// 0, which matches neither 3 nor 5, so those two boxes keep the state set in the scene.
		if(PlayerPrefs.GetInt("audioconfiguration") == 0)
		{
			m_AudioOff_checkbox.GetComponent<UICheckbox>().isChecked = true;
			m_AudioOn_checkbox.GetComponent<UICheckbox>().isChecked = false;
		}
		else if(PlayerPrefs.GetInt("audioconfiguration") == 1)
		{
			m_AudioOff_checkbox.GetComponent<UICheckbox>().isChecked = false;
			m_AudioOn_checkbox.GetComponent<UICheckbox>().isChecked = true;
		}
		
		if(PlayerPrefs.GetInt("vehiclecontrol") == 0)
		{
			m_Keyboard_checkbox.GetComponent<UICheckbox>().isChecked = true;
			m_PadControl_checkbox.GetComponent<UICheckbox>().isChecked = false;
		}
		else if(PlayerPrefs.GetInt("vehiclecontrol") == 1)
		{
			m_Keyboard_checkbox.GetComponent<UICheckbox>().isChecked = false;
			m_PadControl_checkbox.GetComponent<UICheckbox>().isChecked = true;
		}
		
		if(PlayerPrefs.GetInt("framesconfiguration") == 3)
		{
			m_threef_checkbox.GetComponent<UICheckbox>().isChecked = true;
			m_fivef_checkbox.GetComponent<UICheckbox>().isChecked = false;
		}
		else if(PlayerPrefs.GetInt("framesconfiguration") == 5)
		{
			m_threef_checkbox.GetComponent<UICheckbox>().isChecked = false;
			m_fivef_checkbox.GetComponent<UICheckbox>().isChecked = true;
		}
		
		if(PlayerPrefs.GetInt("mobilecontrol") == 0)
		{
			m_buttons_checkbox.GetComponent<UICheckbox>().isChecked = true;
			m_gyroscope_checkbox.GetComponent<UICheckbox>().isChecked = false;
		}
		else if(PlayerPrefs.GetInt("mobilecontrol") == 1)
		{
			m_buttons_checkbox.GetComponent<UICheckbox>().isChecked = false;
			m_gyroscope_checkbox.GetComponent<UICheckbox>().isChecked = true;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// Resets the global audio listener so sound plays here even if it was paused or muted
		// before this scene loaded.
		AudioListener.pause 	= false;
		AudioListener.volume 	= 1;
		
		// Each manager is looked up separately and its field stays null when the object is absent.
		// Later code tests audioManager and gameProgress before some uses.
		if(GameObject.FindGameObjectWithTag("GameProgress") != null)
		{
			gameProgress 		= GameObject.FindGameObjectWithTag("GameProgress").GetComponent<GameProgress>();
		}
		
		if(GameObject.Find("GameManager") != null)
		{
			gameManager 		= GameObject.Find("GameManager").GetComponent<GameManager>();
		}
		
		if(GameObject.FindGameObjectWithTag("AudioManager") != null)
		{
			audioManager 		= GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();
		}
		
		if(gameProgress != null)
			gameProgress.AudioIndex(0);
		
		ConfigurationScreenAnimations();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(m_AudioOn_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("audioconfiguration", 1);	
		}
		// If both boxes were checked, this second write wins and the stored value is 0. The values
		// are only flushed to disk by PlayerPrefs.Save in CloseConfigurationScreen.
		if(m_AudioOff_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("audioconfiguration", 0);	
		}
		
		// The flag is cleared right after use, so this block runs once per call to
		// SpriteConfigAnimationChanged, not every frame.
		if(changeAnimationOnce == true)
		{
			if(m_buttons_checkbox.GetComponent<UICheckbox>().isChecked)
			{
				PlayerPrefs.SetInt("mobilecontrol", 0);	
			}
			if(m_gyroscope_checkbox.GetComponent<UICheckbox>().isChecked)
			{
				PlayerPrefs.SetInt("mobilecontrol", 1);			
			}
			
			ConfigurationScreenAnimations();
			changeAnimationOnce = false;
		}
	}
	
	
	//INTRO MENU ---------------------------------
	
	void IntroMenuPlayButton ()
	{
		if (audioManager)
		{
			audioManager.StopSound(false);
			gameProgress.AudioIndex(1);
		}
		
		// Vehicle control is stored only here, just before the match scene loads.
		// CloseConfigurationScreen does not write it.
		if(m_Keyboard_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("vehiclecontrol", 0);	
		}
		if(m_PadControl_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("vehiclecontrol", 1);	
		}
		
		if(m_buttons_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("mobilecontrol", 0);	
		}
		if(m_gyroscope_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("mobilecontrol", 1);			
		}
		Application.LoadLevel("BowlingoMatch");
	}
	
	void IntroMenuConfigurationButton ()
	{
		iTweenEvent.GetEvent(m_IntroMenuSet, "MoveMainMenuOut").Play();
		iTweenEvent.GetEvent(m_IntroMenuConfiguration, "OpenConfiguration").Play();
	}
	void ConfigurationScreenAnimations()
	{
		// Plays the animation on the selected option and stops the other one. Values other than 0
		// and 1 leave both animations as they are.
		if(PlayerPrefs.GetInt("mobilecontrol") == 0)
		{
			iTweenEvent.GetEvent(m_buttons_checkbox, "mobilebuttons").Play();
			iTweenEvent.GetEvent(m_gyroscope_checkbox, "mobilegyro").Stop();
		}
		else if(PlayerPrefs.GetInt("mobilecontrol") == 1)
		{
			iTweenEvent.GetEvent(m_buttons_checkbox, "mobilebuttons").Stop();
			iTweenEvent.GetEvent(m_gyroscope_checkbox, "mobilegyro").Play();		
		}
	}
	/// <summary>
	/// Defers the save and animation change to the next Update.
	/// </summary>
	void SpriteConfigAnimationChanged()
	{
		changeAnimationOnce = true;
	}
	/// <summary>
	/// Reverses the open animations, stores the audio, frames and mobile control choices, then
	/// calls PlayerPrefs.Save to write them to disk.
	/// </summary>
	void CloseConfigurationScreen ()
	{
		iTweenEvent.GetEvent(m_IntroMenuSet, "MoveMainMenuBack").Play();
		iTweenEvent.GetEvent(m_IntroMenuConfiguration, "CloseConfiguration").Play();
		if(m_AudioOn_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("audioconfiguration", 1);	
		}
		if(m_AudioOff_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("audioconfiguration", 0);	
		}
		
		if(m_threef_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("framesconfiguration", 3);	
		}
		if(m_fivef_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("framesconfiguration", 5);	
		}

		if(m_buttons_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("mobilecontrol", 0);	
		}
		if(m_gyroscope_checkbox.GetComponent<UICheckbox>().isChecked)
		{
			PlayerPrefs.SetInt("mobilecontrol", 1);	
		}
		
		PlayerPrefs.Save();
	}
	
	void IntroMenuHelpButton ()
	{
		iTweenEvent.GetEvent(m_IntroMenuSet, "MoveMainMenuOut").Play();
		iTweenEvent.GetEvent(m_IntroHelpInteraction, "OpenHelp").Play();
		
		// iPad builds start on page 1 and other builds on page 0. CloseHelpScreen indexes up to 2,
		// so m_HelpTexture needs at least three entries.
		if(gameProgress.m_BUILDCONTROLTYPE == enumerados.SelectControlType.ipad)
		{
			m_HelpTexture[1].SetActiveRecursively(true);
		}
		else if(gameProgress.m_BUILDCONTROLTYPE != enumerados.SelectControlType.ipad)
		{
			m_HelpTexture[0].SetActiveRecursively(true);
		}
	}
	void CloseHelpScreen ()
	{
		iTweenEvent.GetEvent(m_IntroHelpInteraction, "CloseHelp").Play();
		iTweenEvent.GetEvent(m_IntroMenuSet, "MoveMainMenuBack").Play();
		m_HelpTexture[0].SetActiveRecursively(false);
		m_HelpTexture[1].SetActiveRecursively(false);
		m_HelpTexture[2].SetActiveRecursively( false );
	}
	/// <summary>
	/// On iPad builds this swaps between pages 1 and 2, and page 0 is never shown. Other builds
	/// cycle 0→1→2→0. If no page is active, nothing changes.
	/// </summary>
	void HelpScreenControlFordward()
	{
		if(gameProgress.m_BUILDCONTROLTYPE == enumerados.SelectControlType.ipad)
		{
			if ( m_HelpTexture[1].active )
			{
				m_HelpTexture[1].SetActiveRecursively(false);
				m_HelpTexture[2].SetActiveRecursively( true );
			}
			else if ( m_HelpTexture[2].active )
			{
				m_HelpTexture[1].SetActiveRecursively(true);
				m_HelpTexture[2].SetActiveRecursively( false );
			}
		}
		
		
		if(gameProgress.m_BUILDCONTROLTYPE != enumerados.SelectControlType.ipad)
		{
			if ( m_HelpTexture[0].active )
			{
				m_HelpTexture[0].SetActiveRecursively(false);
				m_HelpTexture[1].SetActiveRecursively(true);
				m_HelpTexture[2].SetActiveRecursively( false );
			}
			else if ( m_HelpTexture[1].active )
			{
				m_HelpTexture[0].SetActiveRecursively(false);
				m_HelpTexture[1].SetActiveRecursively(false);
				m_HelpTexture[2].SetActiveRecursively(true);
			}
			else if ( m_HelpTexture[2].active )
			{
				m_HelpTexture[0].SetActiveRecursively(true);
				m_HelpTexture[1].SetActiveRecursively(false);
				m_HelpTexture[2].SetActiveRecursively( false );
			}
		}
	}
	/// <summary>
	/// The iPad branch matches the forward swap. Other builds cycle the other way, 0→2→1→0.
	/// </summary>
	void HelpScreenControlBackward()
	{
		if(gameProgress.m_BUILDCONTROLTYPE == enumerados.SelectControlType.ipad)
		{
			if ( m_HelpTexture[1].active )
			{
				m_HelpTexture[1].SetActiveRecursively(false);
				m_HelpTexture[2].SetActiveRecursively( true );
			}
			else if ( m_HelpTexture[2].active )
			{
				m_HelpTexture[1].SetActiveRecursively(true);
				m_HelpTexture[2].SetActiveRecursively( false );
			}
		}
		
		if(gameProgress.m_BUILDCONTROLTYPE != enumerados.SelectControlType.ipad)
		{
			if ( m_HelpTexture[0].active )
			{
				m_HelpTexture[0].SetActiveRecursively(false);
				m_HelpTexture[1].SetActiveRecursively(false);
				m_HelpTexture[2].SetActiveRecursively(true);
			}
			else if ( m_HelpTexture[1].active )
			{
				m_HelpTexture[0].SetActiveRecursively(true);
				m_HelpTexture[1].SetActiveRecursively(false);
				m_HelpTexture[2].SetActiveRecursively( false );
			}
			else if ( m_HelpTexture[2].active )
			{
				m_HelpTexture[0].SetActiveRecursively(false);
				m_HelpTexture[1].SetActiveRecursively(true);
				m_HelpTexture[2].SetActiveRecursively( false );
			}
		}
	}
	
	void IntroMenuAboutButton ()
	{
		iTweenEvent.GetEvent(m_IntroMenuSet, "MoveMainMenuOut").Play();
		iTweenEvent.GetEvent(m_IntroAboutInteraction, "OpenAbout").Play();
	}
	void CloseAboutScreen ()
	{
		iTweenEvent.GetEvent(m_IntroMenuSet, "MoveMainMenuBack").Play();
		iTweenEvent.GetEvent(m_IntroAboutInteraction, "CloseAbout").Play();
	}
	
	void IntroMenuExitButton ()
	{
		Application.Quit();
	}
}
