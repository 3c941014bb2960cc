using UnityEngine;
using System.Collections;

//the on-screen iPad buttons (on "iPadButtons"): each button sends ButtonPressed and ButtonReleased, and drives what its key drives
public class iPadControl : MonoBehaviour {
	
	public GameObject m_LaunchButton;
	public GameObject m_LeftButton;
	public GameObject m_RightButton;
	public GameObject m_NextButton;
	public GameObject m_LastButton;
	
	//control button given by a combo button, for one frame
	[System.NonSerialized]
	public string m_key = string.Empty;
	
	void ButtonPressed (GameObject button) {
		SetButton(button, true);
		iPadComboButton comboButton = button.GetComponent<iPadComboButton>();
		if(comboButton != null) {
			string[] controlSet = GameObject.Find("GameManager").GetComponent<ControlManager>().m_ControlSet;
			StartCoroutine(PressKey(controlSet[(int)comboButton.m_iPadComboButton]));
		}
	}
	
	void ButtonReleased (GameObject button) {
		SetButton(button, false);
	}
	
	void SetButton (GameObject button, bool pressed) {
		ForceApplication vehicle = GameObject.FindGameObjectWithTag("Vehicle").GetComponent<ForceApplication>();
		GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(button == m_LaunchButton) {
			vehicle.m_iPadLaunchButton = pressed;
		}
		if(button == m_LeftButton) {
			vehicle.m_iPadLeftButton = pressed;
		}
		if(button == m_RightButton) {
			vehicle.m_iPadRightButton = pressed;
		}
		if(pressed && button == m_NextButton) {
			gameManager.ipadNextSongButton = true;
		}
		if(pressed && button == m_LastButton) {
			gameManager.ipadLastSongButton = true;
		}
	}
	
	IEnumerator PressKey (string key) {
		m_key = key;
		yield return null;
		m_key = string.Empty;
	}
}
