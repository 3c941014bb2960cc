/*
 * Drives the attract loop shown before play. Update steps through seven staged scenes, each
 * switching entries of m_Actors on or off and starting their animations, and a timed coroutine
 * schedules the next state, returning to state 1 after state 7. Start fills missing or
 * out-of-range settings in PlayerPrefs with defaults that later scenes read. Any key press plays
 * an exit tween, frees memory and loads the BowlingoIntro scene.
 */
using UnityEngine;
using System.Collections;

public class IntroArcadeManager : MonoBehaviour {

	private enumerados.GlobalState globalState;
	
	public GameObject m_BowlingPins;
    public Transform m_PinsPosition;

	/// <summary>
	/// Indices up to 7 are used, so at least eight actors, eight animation names and seven change
	/// times are needed.
	/// </summary>
	public GameObject[] m_Actors;
	public string[] m_Animations;
	public float[] m_ChangeTimes;

    /// <summary>
    /// The timer coroutine sets state; Update compares it with prevState so each state's setup runs
    /// once per visit.
    /// </summary>
    private int prevState;
    private int state = 1;

    /// <summary>
    /// Lets the logo tween in state 5 play only once per cycle; state 4 sets it again.
    /// </summary>
    private bool bowlingo3DText = true;
    /// <summary>
    /// Stops a second key press from starting another fade-out.
    /// </summary>
    private bool fadingOut = false;
	
    private void Awake()
    {
        // Keeps the device screen from dimming while the loop runs without input.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void Start()
    {
        bowlingo3DText = true;

        // Toggles Default Values
        if (PlayerPrefs.HasKey("audioconfiguration") == true && (PlayerPrefs.GetInt("audioconfiguration") == 0 || PlayerPrefs.GetInt("audioconfiguration") == 1))
        {

        }
        else
        {
            // The audio setting becomes 1 (on) when it is missing or is neither 0 nor 1.
            PlayerPrefs.SetInt("audioconfiguration", 1);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.HasKey("framesconfiguration") == true && (PlayerPrefs.GetInt("framesconfiguration") == 3 || PlayerPrefs.GetInt("framesconfiguration") == 5))
        {

        }
        else
        {
            // Frames default to 3 unless 3 or 5 is stored; GameProgress sizes its score arrays
            // from this value.
            PlayerPrefs.SetInt("framesconfiguration", 3);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.HasKey("mobilecontrol") == true && (PlayerPrefs.GetInt("mobilecontrol") == 0 || PlayerPrefs.GetInt("mobilecontrol") == 1))
        {

        }
        else
        {
            // The mobile control setting becomes 1 when it is missing or is neither 0 nor 1.
            PlayerPrefs.SetInt("mobilecontrol", 1);
            PlayerPrefs.Save();
        }

        // With audio off, the listener is paused and muted and this object's own source is
        // stopped.
        if (PlayerPrefs.GetInt("audioconfiguration") == 0)
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
            GetComponent<AudioSource>().Stop();
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(Input.anyKeyDown && !fadingOut)
		{
			fadingOut = true;
			StartCoroutine("FadeOutArcade");
		}

        // Setup runs only on the frame the state changes. Each case sets prevState, and without
        // that a new timer coroutine would start every frame.
        if (state != prevState)
        {
            switch (state)
            {
                case 1://intro inicial
                    // Removes any pin container left from the previous cycle, then spawns a
                    // standing set.
                    for (int pinsCount = 1; pinsCount <= 10; pinsCount++)
                    {
                        if (GameObject.FindGameObjectWithTag("PinsContainer"))
                        {
                            Destroy(GameObject.FindGameObjectWithTag("PinsContainer").gameObject);
                        }
                    }

                    if (m_BowlingPins)
                    {
                        Instantiate(m_BowlingPins, m_PinsPosition.position, m_PinsPosition.rotation);
                    }

                    m_Actors[0].SetActiveRecursively(true);
                    m_Actors[1].SetActiveRecursively(true);
                    m_Actors[2].SetActiveRecursively(false);
                    m_Actors[3].SetActiveRecursively(false);
                    m_Actors[4].SetActiveRecursively(false);
                    m_Actors[5].SetActiveRecursively(true);
                    m_Actors[7].SetActiveRecursively(false);
                    // Reproducimos las animaciones.
                    m_Actors[0].animation.Play(m_Animations[0]);
                    m_Actors[1].animation.Play(m_Animations[2]);
                    prevState = state;

                    // Each state waits the change time at its own index minus one: state 1 uses
                    // m_ChangeTimes[0], and state 7 uses m_ChangeTimes[6].
                    StartCoroutine(changeStateAfterSeconds(m_ChangeTimes[0], 2));
                    break;
                case 2://background Bowlingo
                    m_Actors[0].SetActiveRecursively(false);
                    m_Actors[1].SetActiveRecursively(false);
                    m_Actors[2].SetActiveRecursively(true);
                    m_Actors[3].SetActiveRecursively(false);
                    m_Actors[4].SetActiveRecursively(false);
                    // Reproducimos las animaciones.
                    m_Actors[2].animation.Play(m_Animations[4]);
                    prevState = state;

                    StartCoroutine(changeStateAfterSeconds(m_ChangeTimes[1], 3));
                    break;
                case 3://cambio a carretera y manta
                    m_Actors[0].SetActiveRecursively(true);
                    m_Actors[1].SetActiveRecursively(true);
                    m_Actors[2].SetActiveRecursively(false);
                    m_Actors[3].SetActiveRecursively(false);
                    m_Actors[4].SetActiveRecursively(false);
                    // Reproducimos las animaciones.
                    m_Actors[0].animation.Play(m_Animations[1]);
                    m_Actors[1].animation.Play(m_Animations[3]);
                    prevState = state;

                    StartCoroutine(changeStateAfterSeconds(m_ChangeTimes[2], 4));
                    break;
                case 4://bowling
                    m_Actors[1].SetActiveRecursively(false);
                    m_Actors[2].SetActiveRecursively(true);
                    m_Actors[3].SetActiveRecursively(false);
                    m_Actors[4].SetActiveRecursively(false);
                    // Reproducimos las animaciones.
                    m_Actors[2].animation.Play(m_Animations[5]);
                    bowlingo3DText = true;
                    prevState = state;

                    StartCoroutine(changeStateAfterSeconds(m_ChangeTimes[3], 5));
                    break;
                case 5://cambio de carretera a carretera con logo
                    m_Actors[1].SetActiveRecursively(false);
                    m_Actors[2].SetActiveRecursively(false);
                    m_Actors[3].SetActiveRecursively(true);
                    m_Actors[4].SetActiveRecursively(false);
                    m_Actors[7].SetActiveRecursively(true);
                    // Reproducimos las animaciones.
                    m_Actors[0].animation.Play(m_Animations[1]);
                    // The logo tween on actor 7 replaces the 3D text on actor 5.
                    if (bowlingo3DText == true)
                    {
                        m_Actors[5].SetActiveRecursively(false);
                        iTweenEvent.GetEvent(m_Actors[7], "BowlingoLogoIntro").Play();
                        bowlingo3DText = false;
                    }
                    prevState = state;

                    StartCoroutine(changeStateAfterSeconds(m_ChangeTimes[4], 6));
                    break;
                case 6://cillo
                    m_Actors[1].SetActiveRecursively(false);
                    m_Actors[2].SetActiveRecursively(false);
                    m_Actors[3].SetActiveRecursively(false);
                    m_Actors[4].SetActiveRecursively(true);
                    // Reproducimos las animaciones.
                    m_Actors[4].animation.Play(m_Animations[6]);
                    prevState = state;

                    StartCoroutine(changeStateAfterSeconds(m_ChangeTimes[5], 7));
                    break;
                case 7://cillo de campa
                    m_Actors[1].SetActiveRecursively(false);
                    m_Actors[2].SetActiveRecursively(false);
                    m_Actors[3].SetActiveRecursively(false);
                    m_Actors[4].SetActiveRecursively(true);
                    // Reproducimos las animaciones.
                    m_Actors[4].animation.Play(m_Animations[7]);
                    prevState = state;

                    // State 7 loops back to 1, which respawns the pins.
                    StartCoroutine(changeStateAfterSeconds(m_ChangeTimes[6], 1));// recursivo
                    break;
                default:
                    break;
            }
        }
 	}

    /// <summary>
    /// Only sets state; Update picks up the change on its next frame.
    /// </summary>
    IEnumerator changeStateAfterSeconds(float seconds, int next)
    {
        yield return new WaitForSeconds(seconds);

        state = next;
    }

    /// <summary>
    /// Destroys Pin1 to Pin10 by name and the tagged container, then spawns a fresh set; it expects
    /// each named pin to exist.
    /// </summary>
    public void ResetArcadePins()
    {
        for (int pinsCount = 1; pinsCount <= 10; pinsCount++)
        {
            Destroy(GameObject.Find("Pin" + pinsCount).gameObject);
        }
        Destroy(GameObject.FindGameObjectWithTag("PinsContainer"));
        if (m_BowlingPins)
        {
            Instantiate(m_BowlingPins, m_PinsPosition.position, m_PinsPosition.rotation);
        }
    }

    /// <summary>
    /// Plays the exit tween on actor 6 and waits 5 seconds, then runs a garbage collection and
    /// unloads unused assets before loading the next scene.
    /// </summary>
    IEnumerator FadeOutArcade()
    {
        iTweenEvent.GetEvent(m_Actors[6], "CadillacOut").Play();
        yield return new WaitForSeconds(5.00f);
        System.GC.Collect();
        Resources.UnloadUnusedAssets();

        Application.LoadLevel("BowlingoIntro");
    }
}
