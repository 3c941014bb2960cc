/*
 * Plays background music and persists across scenes. The first AudioManager found is kept with
 * DontDestroyOnLoad and any duplicate object is destroyed in Awake. Every frame it reads
 * PlayerPrefs "audioconfiguration": 1 starts the clip indexed by "audioindex" if nothing is
 * playing, and 0 stops playback.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(AudioListener))]
public class AudioManager : MonoBehaviour
{
	private static AudioManager instance = null;
	/// <summary>
	/// The lookup is lazy, so the first access returns whichever AudioManager FindObjectOfType
	/// finds and caches it.
	/// </summary>
	public static AudioManager Instance
	{
		get{
			if (instance == null)
			{
				instance = (AudioManager) FindObjectOfType(typeof(AudioManager));
			}
			return instance;
		}
	}

	public AudioClip[] m_BackgroundAudios;

	private GameProgress gameProgress;

	public AudioSource m_source;
	public int m_ClipIndex;
	public float m_volume;
	public bool m_loopingSound;

	void Awake(){
		if(Instance != this){
				Destroy(this.gameObject);
			}else{
				DontDestroyOnLoad(this.gameObject);
			}

		gameProgress = GameObject.FindGameObjectWithTag("GameProgress").GetComponent<GameProgress>();
	}
	
	void Update(){
		if (PlayerPrefs.GetInt("audioconfiguration")==1){
			// Since overWriteSound is false, this does nothing while a clip is already playing, so
			// calling it every frame does not restart the music.
			PlaySound(m_BackgroundAudios, false,false,false,false);
		}else if (PlayerPrefs.GetInt("audioconfiguration")==0){
			StopSound();
		}
	}

	public bool PlaySound (AudioClip[] clips, bool overWriteSound = false, 
		bool loopSound = false, bool fadeIn = false, bool fadeOut = false){
		if(m_source){
			if(m_source.isPlaying && !overWriteSound)
				return false;
			// The loopSound argument is replaced by the inspector's m_loopingSound.
			loopSound = m_loopingSound;
			m_source.volume = m_volume;
			m_source.loop = loopSound;
			m_ClipIndex = PlayerPrefs.GetInt("audioindex");
			// "audioindex" must be a valid index into clips, and a key that isn't stored reads as
			// 0.
			m_source.clip = clips[m_ClipIndex];
			if (PlayerPrefs.GetInt("audioconfiguration")==1){
				m_source.Play();
			}
			
			return true;
		}
		return false;
	}
	
	public void StopSound(bool fadeOut = false){
		if(m_source.isPlaying && !fadeOut){
			m_source.Stop();
			return; 
		}

	}
}
