/*
 * Shows the active control scheme through the renderer texture: element 0 for keyboard, element 1
 * for joystick.
 */
using UnityEngine;

public class ControlDisplay : MonoBehaviour {
	
	public Texture2D[] m_ControlDisplayTextures;
	void Awake () {
	}
	
	void Update () {
	}
	
	private void UsingKeyboard () {
		renderer.material.mainTexture = m_ControlDisplayTextures[0];
	}
	private void UsingJoystick () {
		renderer.material.mainTexture = m_ControlDisplayTextures[1];
	}
}
