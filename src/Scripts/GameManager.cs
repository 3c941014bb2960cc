/*
 * Runs one roll of the bowling match as a state machine driven from Update. In gameActive it
 * watches the launched vehicle until its forward speed drops after a checkpoint delay, then moves
 * to rollFinished or gameFinished. Those states ask GameProgress to total the scores and start
 * delayed coroutines that raise flags on the GAMEGUI component. Awake and Start do their setup
 * only when the inspector state is gameActive: they spawn the pins and vehicle, then remove pins
 * that earlier rolls recorded as down in PlayerPrefs. Song navigation changes the AudioManager
 * clip index and has GameProgress persist it.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Set in the inspector; Awake and Start do their setup only when it starts as gameActive, and
    /// Update switches on it every frame.
    /// </summary>
    public enumerados.GameState m_GameState;
    int m_NButtons;

	/// <summary>
	/// Start replaces this with ControlManager's input names; Update reads index 6 as next song and
	/// index 5 as previous song.
	/// </summary>
	string[] controlButtons;
	AudioManager audioManager;

	/// <summary>
	/// Set whenever the clip changes, so Update sends the new song name to the GUI once and then
	/// clears it.
	/// </summary>
	private bool showCurrentSong = true;

    public GameObject m_BowlingPins;
    public Transform m_PinsPosition;

    //setup
    public GameObject m_Vehicle;
    public Transform m_VehiclePosition;
    GameObject launchObject;
	private GameProgress gameProgress;
	private GAMEGUI graphicInterfaceControl;
	
    /// <summary>
    /// Touch requests for next and previous song, set from outside; each stays set until a song
    /// change actually happens.
    /// </summary>
    [System.NonSerialized]
    public bool ipadNextSongButton=false;
    [System.NonSerialized]
    public bool ipadLastSongButton = false;

    /// <summary>
    /// Limit on the vehicle's x velocity; once the speed is at or below it after the checkpoint
    /// delay, the roll counts as over.
    /// </summary>
    public float m_lowVelocityChecker;
    
    /// <summary>
    /// Seconds after launch before the speed check starts; without this delay the low speed at
    /// launch would end the roll at once.
    /// </summary>
    public float m_CheckPointTime = 3.0f;
    /// <summary>
    /// Used as the wait at the start of ShowRollEnd and ShowEndGame, and as the timeout for the
    /// m_BoolGameFinished path in Update.
    /// </summary>
    public float m_EndGameTime = 4.0f;
    /// <summary>
    /// Grows only while one of the two Update timers runs; SetCurrentTimeZero is its only reset
    /// here.
    /// </summary>
    public float m_CurrentTime;

    /// <summary>
    /// Together these pick which Update timer runs; this class reads them but does not change them.
    /// </summary>
    public bool m_GoTime = true, m_BoolGameFinished = false;
    /// <summary>
    /// Strike and spare messages share this flag, so at most one of them is sent while this
    /// component lives.
    /// </summary>
    private bool showMessageInGame = true;
    /// <summary>
    /// Each of these one-shot guards stops its block in Update from running again on later frames.
    /// </summary>
    private bool calculateGlobalScore = true;
    private bool showRollEnd = true;

    public AudioClip m_InitCrowdSound;
    public AudioClip m_StartEngineSound;

    public bool m_SkipButtonIsOn;
           
    void Awake()
    {
        if (m_GameState == enumerados.GameState.gameActive)
        {
            // Pausing sets timeScale to 0, and the value carries across scenes, so this puts time
            // back to normal speed.
            Time.timeScale = 1;

			// Found by object name, so the scene must hold an object called GameProgress.
			gameProgress = GameObject.Find("GameProgress").GetComponent<GameProgress>();
			
            if (GameObject.FindGameObjectWithTag("AudioManager") != null)
            {
                audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();
            }

            m_NButtons = this.GetComponent<ControlManager>().m_NumberOfButtons;

            // This array is only a placeholder; Start swaps in ControlManager's own set.
            controlButtons = new string[m_NButtons];

            // Spawns a full pin set; Start then removes the pins already knocked down.
            if (m_BowlingPins)
            {
                Instantiate(m_BowlingPins, m_PinsPosition.position, m_PinsPosition.rotation);
            }

            if (m_Vehicle)
            {
                Instantiate(m_Vehicle, m_VehiclePosition.position, m_VehiclePosition.rotation);

            }

             
			graphicInterfaceControl = GameObject.FindGameObjectWithTag("GraphicInterface").GetComponent<GAMEGUI>();
        }
    }

    // Use this for initialization
    void Start() {
        if (m_GameState == enumerados.GameState.gameActive)
        {
            controlButtons = this.GetComponent<ControlManager>().m_ControlSet;

            // The spawned vehicle must carry the Vehicle tag, because Update reads its
            // ForceApplication and rigidbody each frame.
            launchObject = GameObject.FindGameObjectWithTag("Vehicle");

            // Pins flagged 1 under pin1..pin10 by GameProgress.RollPinsDown are removed along with
            // their ID objects, so a second roll faces only the standing pins.
            for (int pinsCont = 1; pinsCont <= 10; pinsCont++)
            {
                if (PlayerPrefs.GetInt("pin" + pinsCont) == 1)
                {
                    Destroy(GameObject.Find("Pin" + pinsCont).gameObject);
                    Destroy(GameObject.Find("ID" + pinsCont).gameObject);
                }
            }
			if (audioManager)
			graphicInterfaceControl.SendMessage("SongNameMessage", audioManager.m_BackgroundAudios[audioManager.m_ClipIndex].name,SendMessageOptions.DontRequireReceiver);
            // m_AuxIndex is 1 only on the first roll after resetGameState, because loadState turns
            // the saved 0 into 1; so these sounds play once per match.
            if (gameProgress.m_AuxIndex == 1)
            {
                audio.PlayOneShot(m_InitCrowdSound);
                audio.PlayOneShot(m_StartEngineSound);
            }
            m_GameState = enumerados.GameState.gameActive;
        }
    }

    // Update is called once per frame
    void Update() {

		// Sends the song name on the first frame and again after each clip change.
		if (showCurrentSong && graphicInterfaceControl && audioManager)
        {
			graphicInterfaceControl.SendMessage("SongNameMessage", audioManager.m_BackgroundAudios[audioManager.m_ClipIndex].name,SendMessageOptions.DontRequireReceiver);
            showCurrentSong = false;
        }
		
		if(gameProgress.m_strike == true && showMessageInGame && graphicInterfaceControl)
		{
			graphicInterfaceControl.SendMessage("StrikeMessage",SendMessageOptions.DontRequireReceiver);
			showMessageInGame = false;
		}
		if(gameProgress.m_spare == true && showMessageInGame && graphicInterfaceControl)
		{
			graphicInterfaceControl.SendMessage("SpareMessage",SendMessageOptions.DontRequireReceiver);
			showMessageInGame = false;
		}
      
        switch (m_GameState)
        {
            case enumerados.GameState.gameActive:

                // Song controls work only when audio is on (setting 1) and an AudioManager exists.
                // Clip 0 and the last clip stay out of the rotation, which cycles through indices
                // 1 to Length-2.
                if (PlayerPrefs.GetInt("audioconfiguration") == 1 && audioManager)
                {
                    bool songChanged = false;

                    // Next song is triggered by the button, the touch flag, or the current clip
                    // having stopped. Example with 6 clips: index 2 moves to 3, and 3 is saved
                    // through AudioIndex.
                    if (Input.GetButtonDown(controlButtons[6]) || this.ipadNextSongButton == true || audioManager.m_source.isPlaying == false)
                    {
                        if (audioManager.m_ClipIndex < audioManager.m_BackgroundAudios.Length - 2)
                        {
							audioManager.StopSound(false);
							gameProgress.AudioIndex(audioManager.m_ClipIndex += 1);
							
							showCurrentSong = true;
							ipadNextSongButton = false;
                            songChanged = true;
                        }
                    }

                    // songChanged keeps this wrap branch from also firing in the same frame;
                    // without it, stepping from 3 up to 4 (Length-2) would wrap straight to 1.
                    if (!songChanged && (Input.GetButtonDown(controlButtons[6]) || this.ipadNextSongButton == true || audioManager.m_source.isPlaying == false))
                    {
                        if (audioManager.m_ClipIndex == audioManager.m_BackgroundAudios.Length - 2)
                        {
                            audioManager.StopSound(false);
                            audioManager.m_ClipIndex = 1;
                            gameProgress.AudioIndex(audioManager.m_ClipIndex);

                            showCurrentSong = true;
							ipadNextSongButton = false;
                            songChanged = true;
                        }
                    }

                    // Previous song only steps down while the index is above 1, so clip 0 is never
                    // reached this way.
                    if (!songChanged && (Input.GetButtonDown(controlButtons[5]) || this.ipadLastSongButton == true))
                    {
                        if (audioManager.m_ClipIndex > 1)
                        {
                            audioManager.StopSound(false);
							gameProgress.AudioIndex(audioManager.m_ClipIndex -= 1);
                            showCurrentSong = true;
							ipadLastSongButton = false;
                            songChanged = true;
                        }
                    }

                    // From clip 1, previous stores Length-2 in PlayerPrefs through AudioIndex;
                    // m_ClipIndex itself is left unchanged here.
                    if (!songChanged && (Input.GetButtonDown(controlButtons[5]) || this.ipadLastSongButton == true))
                    {
                        if (audioManager.m_ClipIndex == 1)
                        {
                            audioManager.StopSound(false);
                            gameProgress.AudioIndex(audioManager.m_BackgroundAudios.Length - 2);
                            showCurrentSong = true;
							ipadLastSongButton = false;
                        }
                    }
                }


                // The roll timer starts once ForceApplication reports the launch, and runs only
                // while m_GoTime is true and the game is not finished.
                if (launchObject.GetComponent<ForceApplication>().m_LaunchDone && m_GoTime && m_BoolGameFinished == false)
                {
                    m_CurrentTime += Time.deltaTime;

                    if (m_CurrentTime > m_CheckPointTime)
                    {
                        if(launchObject.rigidbody.velocity.x <= m_lowVelocityChecker)
                        {
                            // On the second roll of the last frame, the frame is totalled and the
                            // game ends. Otherwise control goes to rollFinished, which totals the
                            // frame only on roll 2.
                            if (gameProgress.m_FrameIndex == gameProgress.m_TotalFrames && gameProgress.m_RollIndex == 2)
                            {
                                gameProgress.TotalFrameScore();
                                m_GameState = enumerados.GameState.gameFinished;
                            }
                            else
                            {
                                m_GameState = enumerados.GameState.rollFinished;
                            }
                        }
                    }
                }

                // A second timer for the finished path, which ends the roll after m_EndGameTime.
                if (m_BoolGameFinished == true && m_GoTime == false)
                {
                    m_CurrentTime += Time.deltaTime;

                    if (m_CurrentTime > m_EndGameTime)
                    {
                        m_GameState = enumerados.GameState.rollFinished;
                    }
                }

                //pauseGame
                if (Input.GetButtonDown("pause"))
                {
                    // Disabling ForceApplication stops launch handling while the game is paused.
                    m_GameState = enumerados.GameState.gamePaused;
                    launchObject.GetComponent<ForceApplication>().enabled = false;
                }

                break;
            case enumerados.GameState.gamePaused:

                ShowPause();

                // timeScale is set to 0 every frame while paused; Awake sets it back to 1.
                Time.timeScale = 0;

                break;
            case enumerados.GameState.rollFinished:

                // showRollEnd makes this block run once; later frames spent in rollFinished do
                // nothing.
                if (!showRollEnd) break;
                showRollEnd = false;
                if (gameProgress.m_RollIndex == 2)
                {
                    gameProgress.TotalFrameScore();
                }

                // The second roll of the last frame moves to gameFinished on the next frame
                // instead of showing the roll-end screen.
                if (gameProgress.m_RollIndex == 2 && gameProgress.m_FrameIndex == gameProgress.m_TotalFrames)
                {
                    m_GameState = enumerados.GameState.gameFinished;
                }
                else
                { 
                    StartCoroutine("ShowRollEnd");
                }
                         
                break;
            case enumerados.GameState.gameFinished:

                // This guard stops frames from being summed again and ShowEndGame from restarting
                // on later frames.
                if (calculateGlobalScore)
                {
                    if (GameObject.FindGameObjectWithTag("AudioManager"))
                    {
                        audioManager.StopSound(false);
                        // The last clip index is stored as the end-of-match song, outside the
                        // 1..Length-2 rotation.
                        gameProgress.AudioIndex(audioManager.m_BackgroundAudios.Length - 1);
                    }

                    gameProgress.GlobalScore();
                    calculateGlobalScore = false;
                    StartCoroutine("ShowEndGame");
                }
                
                break;
            default:

                break;
        }
    }

    //menús en pausa
    public void ShowPause()
    {
		graphicInterfaceControl.m_showPause = true;
    }

    /// <summary>
    /// Waits m_EndGameTime and raises the GUI's roll-end flag. It then brakes the vehicle over a
    /// few frames by subtracting 1, 2, 3 and so on from its x velocity while each step is no larger
    /// than what remains. Example: 10 → 9 → 7 → 4 → 0, then 5 exceeds 0 and the loop stops. Below 1
    /// the loop never runs.
    /// </summary>
    public IEnumerator ShowRollEnd()
    {
        yield return new WaitForSeconds(m_EndGameTime);

        graphicInterfaceControl.m_showEndRoll = true;

        float currentVelocity = launchObject.rigidbody.velocity.x;

        for (float i = 1.0f; i <= currentVelocity; i++)
        {
            currentVelocity -= i;
            launchObject.rigidbody.velocity = new Vector3(currentVelocity, launchObject.rigidbody.velocity.y, launchObject.rigidbody.velocity.z);
            yield return null;
        }
    }

    /// <summary>
    /// Uses the same wait and frame-by-frame braking as ShowRollEnd, but raises the GUI's end-game
    /// flag instead.
    /// </summary>
    public IEnumerator ShowEndGame()
    {
        yield return new WaitForSeconds(m_EndGameTime);

        graphicInterfaceControl.m_showEndGame = true;

        
        float currentVelocity = launchObject.rigidbody.velocity.x;

        for (float i = 1.0f; i <= currentVelocity; i++)
        {
            currentVelocity -= i;
            launchObject.rigidbody.velocity = new Vector3(currentVelocity, launchObject.rigidbody.velocity.y, launchObject.rigidbody.velocity.z);
            yield return null;
        }
    }

    /// <summary>
    /// Clears the time shared by both Update timers; it is called from outside this class.
    /// </summary>
    public void SetCurrentTimeZero()
    {
        m_CurrentTime = 0.0f;
    }

}
