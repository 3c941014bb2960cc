/*
 * Switches between three camera objects. Slot 0 is active from Awake; TurnOnTopCamera swaps it for
 * slot 1 and, after m_Time2FinalCamera seconds, activates slot 2 and plays animation 1.
 * ResetCameras restores the starting state.
 */
using UnityEngine;
using System.Collections;

public class CameraDirector : MonoBehaviour {
	
	public GameObject[] m_CamerasActors;
	public string[] m_CameraAnimations;
	public float m_Time2FinalCamera;

	void Awake () {
		m_CamerasActors[0].SetActiveRecursively(true);
	}
	/// <summary>
	/// Each slot is null-checked, so an empty slot is skipped rather than throwing.
	/// </summary>
	private void TurnOnTopCamera () {
		if(m_CamerasActors[0]){
			m_CamerasActors[0].SetActiveRecursively(false);
		}
		if(m_CamerasActors[1]){
			m_CamerasActors[1].SetActiveRecursively(true);
		}
		StartCoroutine("TurnOnFinalCamera");
	}
	/// <summary>
	/// Slot 2 is activated only when the delay ends, so it stays hidden while the top camera shows.
	/// </summary>
	IEnumerator TurnOnFinalCamera () {
		yield return new WaitForSeconds(m_Time2FinalCamera);
		if(m_CamerasActors[2]){
			m_CamerasActors[2].SetActiveRecursively(true);
		}
		if(m_CamerasActors[2]){
			m_CamerasActors[2].animation.Play(m_CameraAnimations[1]);
		}
	}
	public void TurnOffFinalCamera () {
		if(m_CamerasActors[2]){
			m_CamerasActors[2].animation.Stop(m_CameraAnimations[1]);
		}
	}
	/// <summary>
	/// Returns to the Awake layout: slots 2 and 1 off, slot 0 on.
	/// </summary>
	private void ResetCameras () {
		if(m_CamerasActors[2]){
			m_CamerasActors[2].SetActiveRecursively(false);
		}
		if(m_CamerasActors[1]){
			m_CamerasActors[1].SetActiveRecursively(false);
		}
		if(m_CamerasActors[0]){
			m_CamerasActors[0].SetActiveRecursively(true);
		}
	}
}
