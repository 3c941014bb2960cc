/*
 * This is a road trigger whose reaction to the vehicle entering is chosen by triggerCatcher. A
 * checkpoint resets the manager's current time. A ramp opens a timed combo window, shows the combo
 * UI and adds score. The final trigger stops the clock, slows time, counts pins, switches cameras
 * and marks the game finished after the final camera's clip. Particle, nfl and sign triggers play
 * effects or add score. Left and right control triggers set a flag on the vehicle that
 * OnTriggerExit clears. Managers are looked up in Awake and the vehicle, pins and GUI in Start, so
 * objects with those names and tags must exist in the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoadTriggers : MonoBehaviour {
	/// <summary>
	/// This selects the single branch that OnTriggerEnter and OnTriggerExit take for this trigger
	/// object.
	/// </summary>
	public enumerados.TriggerManager triggerCatcher;

	private GameManager gameManager;
	private GameProgress gameProgress;
	private GAMEGUI graphicInterfaceControl;

	private GameObject pinSet;
	private GameObject vehicleObj;

	/// <summary>
	/// The ramp, nfl and sign branches add these points to both the roll score and the extra score.
	/// </summary>
	public int m_EndRoadPoints;
	public float m_TimeCombosOn;
	/// <summary>
	/// WaitForSeconds counts scaled time, so at timeScale 0.03 a value of 0.3 lasts about 10 real
	/// seconds.
	/// </summary>
	public float m_TimeInsideCameraOn;

	public AudioClip[] rampTriggerAudios;
    public AudioClip[] finalTriggerAudios;
    public AudioClip[] nflTriggerAudios;
    public AudioClip[] m_particleTriggerAudios;

	private int randTriggerAudios;
	public GameObject m_TriggerParticle;
	public GameObject m_HUDAsset;
	public GameObject m_ComboMessage;
	public GameObject ipadAButton,ipadBButton,ipadLeftButton,ipadRightButton,ipadSkipButton;
	public Camera m_FinalCamera;
	public float triggerAudioVol = 0.5f;

	bool useSounds = true;
	// Use this for initialization
	void Awake () {
		// These are resolved in Awake so they are ready before any Start that follows.
		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		gameProgress = GameObject.FindGameObjectWithTag("GameProgress").GetComponent<GameProgress>();
	}
	void Start(){
		// The vehicle and pin container are looked up by tag, so they must be tagged "Vehicle" and
		// "PinsContainer".
		vehicleObj = GameObject.FindGameObjectWithTag("Vehicle");
		pinSet = GameObject.FindGameObjectWithTag("PinsContainer");
		graphicInterfaceControl = GameObject.FindGameObjectWithTag("GraphicInterface").GetComponent<GAMEGUI>();
	}
	void OnTriggerEnter (Collider collider){
		if (collider.gameObject.tag == "Vehicle")
		{
			switch(triggerCatcher){
			case enumerados.TriggerManager.checkPointTrigger:
				gameManager.SetCurrentTimeZero();

				break;
			case enumerados.TriggerManager.rampTrigger:
				// It is started by name, so StopCoroutine("TurnCombosOn") can end it.
				StartCoroutine("TurnCombosOn");
				// Random.Range on ints excludes the upper bound, so the index falls between 0 and
				// Length-1.
				randTriggerAudios = Random.Range(0,rampTriggerAudios.Length);
                        if (useSounds)
				AudioSource.PlayClipAtPoint (rampTriggerAudios[randTriggerAudios], collider.transform.position, triggerAudioVol);
				// The GUI flags set below go together with activating the combo message and the A
				// and B buttons.
				m_ComboMessage.SetActiveRecursively(true);
                        ipadAButton.gameObject.SetActiveRecursively(true);
                        ipadBButton.gameObject.SetActiveRecursively(true);
				graphicInterfaceControl.m_comboMessageOK = true;
                        graphicInterfaceControl.m_comboButtonsOK = true;
                        // The same points feed both score totals, and the GUI shows them as "+N".
                        gameProgress.TotalRollScore(m_EndRoadPoints);
                        gameProgress.AdditionalCountExtraScore(m_EndRoadPoints);
			graphicInterfaceControl.SendMessage("ScoreMessage","+"+m_EndRoadPoints,SendMessageOptions.DontRequireReceiver);
				break;
			case enumerados.TriggerManager.finalTrigger:
                        // The final trigger undoes the ramp's combo message before it ends the
                        // run.
                        m_ComboMessage.SetActiveRecursively(false);
                        graphicInterfaceControl.m_comboMessageOK = false;
                        gameManager.SetCurrentTimeZero();
                        // Clearing m_GoTime stops the game manager's timer from running.
                        gameManager.m_GoTime = false;
                        StartCoroutine("TurnCameraInsideOn");
				randTriggerAudios = Random.Range(0,finalTriggerAudios.Length);
                        if (useSounds)
				AudioSource.PlayClipAtPoint (finalTriggerAudios[randTriggerAudios], collider.transform.position, triggerAudioVol);
				// This needs an AudioSource on this object, which it plays at 0.7 pitch.
				gameObject.GetComponent<AudioSource>().pitch= 0.7f;
				gameObject.GetComponent<AudioSource>().Play();
				if (pinSet)
				pinSet.BroadcastMessage("ProceedPinsCount",SendMessageOptions.DontRequireReceiver);
				gameManager.SendMessageUpwards("TurnOnFinalCamera", SendMessageOptions.DontRequireReceiver);
				graphicInterfaceControl.ShowSkipButton(true);
				gameManager.m_SkipButtonIsOn = true;
				// m_FinalCamera must have an Animation with a clip, because its length decides
				// when the game is flagged finished.
				StartCoroutine(WaitForAnimation(m_FinalCamera.gameObject.GetComponent<Animation>().animation));
				break;
			case enumerados.TriggerManager.particleTrigger:
				if (m_TriggerParticle)
				{
					randTriggerAudios = Random.Range(0,m_particleTriggerAudios.Length);
                            if (useSounds)
					AudioSource.PlayClipAtPoint (m_particleTriggerAudios[randTriggerAudios], collider.transform.position, triggerAudioVol);
				Instantiate (m_TriggerParticle,vehicleObj.gameObject.transform.localPosition,gameObject.transform.rotation);
				// Only this component is destroyed, so the particle fires once while the
				// GameObject and its collider stay.
				Destroy (this);
				}
				break;
			case enumerados.TriggerManager.nflScore:
				randTriggerAudios = Random.Range(0,nflTriggerAudios.Length);
                        if (useSounds)
				AudioSource.PlayClipAtPoint (nflTriggerAudios[randTriggerAudios], collider.transform.position, triggerAudioVol);
				gameProgress.TotalRollScore(m_EndRoadPoints);
                        gameProgress.AdditionalCountExtraScore(m_EndRoadPoints);
			// Unlike the ramp and sign branches, this shows the showBowchdown flag instead of a
			// score message.
			graphicInterfaceControl.showBowchdown = true;
				break;
			case enumerados.TriggerManager.leftControlTRigger:
				// The flag stays set while the vehicle is inside and is cleared again in
				// OnTriggerExit.
				vehicleObj.GetComponent<ForceApplication>().m_stopLeft = true;
				Debug.Log ("leftEnter");
				break;
			case enumerados.TriggerManager.rightControlTrigger:
				vehicleObj.GetComponent<ForceApplication>().m_stopRight = true;
				Debug.Log ("rightEnter");
				break;
			case enumerados.TriggerManager.signsTrigger:
			gameProgress.TotalRollScore(m_EndRoadPoints);
                        gameProgress.AdditionalCountExtraScore(m_EndRoadPoints);
			graphicInterfaceControl.SendMessage("ScoreMessage","+"+m_EndRoadPoints,SendMessageOptions.DontRequireReceiver);
				break;
			}
		}
	
	}
	/// <summary>
	/// On exit, only the left and right control flags are reverted, and every other trigger type
	/// ignores it.
	/// </summary>
	void OnTriggerExit (Collider collider){
		if (collider.gameObject.tag == "Vehicle")
		{
			switch(triggerCatcher){
				case enumerados.TriggerManager.leftControlTRigger:
					vehicleObj.GetComponent<ForceApplication>().m_stopLeft = false;
					break;
				case enumerados.TriggerManager.rightControlTrigger:
					vehicleObj.GetComponent<ForceApplication>().m_stopRight = false;
					break;
			}
			}
	}
	/// <summary>
	/// This enables the vehicle's combo scripts and sets its launch fields for m_TimeCombosOn
	/// seconds, then disables the scripts and sets EstadoLanzamiento to disparo.
	/// m_desplazamiento_lateral keeps the value 10.
	/// </summary>
	IEnumerator TurnCombosOn(){
		vehicleObj.GetComponent<KeyCombo>().enabled = true;
		vehicleObj.GetComponent<VehicleCombos>().enabled = true;
		vehicleObj.GetComponent<ForceApplication>().EstadoLanzamiento = enumerados.estadolanzamiento.iniciolanzamiento;
		vehicleObj.GetComponent<ForceApplication>().m_desplazamiento_lateral = 10f;
		yield return new WaitForSeconds (m_TimeCombosOn);
		vehicleObj.GetComponent<KeyCombo>().enabled = false;
		vehicleObj.GetComponent<VehicleCombos>().enabled = false;
		vehicleObj.GetComponent<ForceApplication>().EstadoLanzamiento = enumerados.estadolanzamiento.disparo;
	}
	IEnumerator TurnCameraInsideOn(){
		gameManager.SendMessageUpwards("TurnOnTopCamera", SendMessageOptions.DontRequireReceiver);
		// Time is slowed to 3% of normal speed until the wait below ends.
		Time.timeScale = 0.03f;
		yield return new WaitForSeconds (m_TimeInsideCameraOn);
		Time.timeScale = 1f;
	}

	public IEnumerator WaitForAnimation ( Animation animation)
	{
		// This counts scaled time, so any slow motion still active stretches the delay in real
		// time.
		yield return new WaitForSeconds (animation.clip.length);
		gameManager.m_BoolGameFinished = true;
	}
	public void StopSkipCourutine(){
		// It calls StopCoroutine with the string form of the final camera's Animation component.
		StopCoroutine(m_FinalCamera.gameObject.GetComponent<Animation>().animation.ToString());
	}


}
