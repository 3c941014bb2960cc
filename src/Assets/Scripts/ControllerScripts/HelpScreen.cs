using UnityEngine;

public class HelpScreen : MonoBehaviour {
	public Texture2D[] m_HelpTextures;
	
	// Use this for initialization
	void Start () {
		// Only the first texture is ever shown, so the array needs at least one entry.
		renderer.material.mainTexture = m_HelpTextures[0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
