/*
 * Shows in-game text on the UILabel of m_message. It plays the iTweenEvent named after the
 * animation number, then the one named "out1". It can also play a sound through the AudioSource on
 * the object tagged "AudioManager".
 */
using UnityEngine;

public class InGameMessage : MonoBehaviour
{
	public string[] 	m_anims;
	public AudioClip[] 	m_sounds;
	public Transform 	m_message;
	
	private AudioSource audioSource;
	
	void Awake()
	{
		GameObject audioManager = GameObject.FindGameObjectWithTag ("AudioManager");
		
		if (audioManager)
			audioSource = audioManager.GetComponent<AudioSource>();
	}
	
	// Use this for initialization
	void Start ()
	{
		// Clears the label so nothing shows before the first message.
		m_message.GetComponent<UILabel>().text = string.Empty;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public Transform ShowMessage(string text, int animIndex, int soundIndex = -1)
	{
		
		// The default soundIndex of -1 means no sound. A sound also plays only when the stored
		// audio setting is 1 (on).
		if ((soundIndex >= 0) && (PlayerPrefs.GetInt("audioconfiguration") == 1))
		{	
			audioSource.PlayOneShot(m_sounds[soundIndex]);
		}
		
		m_message.GetComponent<UILabel>().text = text;
        
		// The event name is the number's text, so animIndex 2 plays the event named "2".
		iTweenEvent.GetEvent(m_message.gameObject, animIndex.ToString()).Play();
		iTweenEvent.GetEvent(m_message.gameObject, "out1").Play();
		
		return m_message;
	}

}
