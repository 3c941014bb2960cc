/*
 * Chooses between keyboard and pad input names using PlayerPrefs "vehiclecontrol", where 0 means
 * keyboard and 1 means joystick. It keeps m_ControlSet as seven input names in a fixed slot order,
 * with slot 3 always "movx". Update rebuilds the set each frame. In pad mode with custom buttons
 * and the selection shown, pressing pad0 to pad14 writes that button into slot buttonIndex unless
 * another slot already holds it.
 */
using UnityEngine;
using System;

public class ControlManager : MonoBehaviour
{
	public enumerados.SelectControlType m_ControlType;

	/// <summary>
	/// Because it is not serialized, the inspector can't change the value of 7.
	/// </summary>
	[NonSerialized]
	public int m_NumberOfButtons = 7;
	public int m_keyboardControl;

	GraphicInterface graphicInterfaceControl;
	public string[] m_ControlSet;

	bool defaultPadButtons = true;
	bool showPadButtonSelection;
	int buttonIndex;
	public bool showConfigScreen;

	void Awake(){
		m_keyboardControl = PlayerPrefs.GetInt("vehiclecontrol");		
	}

	void Start(){
		m_ControlSet = new string[m_NumberOfButtons];
		// Any other stored value leaves the m_ControlType set in the inspector.
		if (m_keyboardControl == 0){
			m_ControlType = enumerados.SelectControlType.keyboard;
		}else if (m_keyboardControl == 1){
			m_ControlType = enumerados.SelectControlType.joystick;
		}
		switch(m_ControlType){
		case enumerados.SelectControlType.keyboard:
			KeyboardControl();
			break;
		case enumerados.SelectControlType.joystick:
			PadControl();
			break;
		}
	}
	void Update(){
		if (m_ControlType == enumerados.SelectControlType.joystick){
			if (showPadButtonSelection && !defaultPadButtons){
				// The loop checks buttons pad0 to pad14, both ends included.
				for (int i = 0; i <= 14; i++){
					if (Input.GetButtonDown("pad"+i)){
						string checkNewButton;
						checkNewButton = "pad"+i;
						// A button already used in any slot is rejected, so two actions never
						// share one pad button.
						if (CheckRepeatedButton(checkNewButton)){
							m_ControlSet[buttonIndex] = "pad"+i;
						}
					}
				}
			}
			PadControl();
		}else if (m_ControlType ==  enumerados.SelectControlType.keyboard){
			KeyboardControl();
		}
	}
	public void KeyboardControl(){
		// The slot order is three air buttons, "movx", launch, down and up, and the pad set
		// follows the same order.
		m_ControlSet = new string[]{"airbutton01","airbutton02","airbutton03","movx","launch","down","up"};
	}
	public void PadControl(){
		if (defaultPadButtons){
			m_ControlSet = new string[]{"pad2","pad3","pad1","movx","pad0","pad4","pad5"};
		}else if (!defaultPadButtons){
			// This copies the custom entries and forces slot 3 back to "movx".
			m_ControlSet = new string[]{m_ControlSet[0],m_ControlSet[1],m_ControlSet[2],"movx",m_ControlSet[4],m_ControlSet[5],m_ControlSet[6]}; 
		}
	}
	bool CheckRepeatedButton(string checkNewButton){
		for (int i = 0; i < m_ControlSet.Length; i++){
			if (m_ControlSet[i] == checkNewButton){
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// The result depends only on the last slot: it is true when that slot is not string.Empty, and
	/// a null slot also counts as set.
	/// </summary>
	bool CheckAllButtonsSetted(){
		for (int i = 0; i < m_ControlSet.Length; i++){
			if (m_ControlSet[i] != string.Empty){
				if (i == m_ControlSet.Length-1) return true;				
			}
		}
		return false;
	}
}
