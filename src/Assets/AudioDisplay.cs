/*
 * Shows the audio on/off state by swapping the renderer texture and playing an animation: on uses
 * texture 1 with animation 0, off the reverse.
 */
using UnityEngine;

public class AudioDisplay : MonoBehaviour {
	
	public Texture2D[] audioDisplay;
	public string[] audioDisplayAnims;
	
	void Awake () {
	
	}
	
	void Update () {
	
	}
	
	private void AudioIsON () {
		renderer.material.mainTexture = audioDisplay[1];
		animation.Play(audioDisplayAnims[0]);
	}
	private void AudioIsOFF () {
		renderer.material.mainTexture = audioDisplay[0];
		animation.Play(audioDisplayAnims[1]);
	}
}
