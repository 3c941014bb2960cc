/*
 * Fires projectiles in a loop. Each cycle plays the cannon animation and waits the clip's length.
 * It then plays an optional random shot sound, spawns m_CannonProjectile at m_CannonShootPoint and
 * waits m_CannonWait. Finally it clears a flag so Update can start the next cycle.
 */
using UnityEngine;
using System.Collections;

public class CannonShooting : MonoBehaviour
{
	public Rigidbody 		m_CannonProjectile;
	public GameObject 		m_CannonShootPoint;
	
	public float 			m_CannonProjectilSpeed;
	public float 			m_CannonWait;
	
	private bool 			cannonIsShooting;
	
	public AudioClip[]		m_AudioShoot;
	public bool 			m_UseCannonAudio = true;
	
	void Start ()
	{
		CannonShoot();
		// A missing key reads as 0, so the cannon stays silent until audio has been turned on in
		// the menu.
		if(PlayerPrefs.GetInt("audioconfiguration") == 0)
		{
			m_UseCannonAudio = false;
		}
	}
	
	
	void Update ()
	{	
		if(cannonIsShooting == false)
		{
			StartCoroutine(CannonShoot());
		}
	}
	
	IEnumerator CannonShoot()
	{
		// Set before the first yield so Update does not start further coroutines while this cycle
		// waits.
		cannonIsShooting = true;
		
		if(animation.isPlaying == false)
		{
			animation.Play();
		}
		
		yield return new WaitForSeconds(animation.clip.length);
			
		if(m_UseCannonAudio)
		{
			// The integer Random.Range excludes its maximum, so any index of m_AudioShoot can be
			// picked.
			int cannonRandAudio = Random.Range(0, m_AudioShoot.Length);
			audio.PlayOneShot(m_AudioShoot[cannonRandAudio]);
		}
		
		Rigidbody cannonProjectileClone;
		cannonProjectileClone = Instantiate(m_CannonProjectile, m_CannonShootPoint.transform.position, m_CannonShootPoint.transform.rotation) as Rigidbody;
		// Turns the cannon's local backward axis into world space, so shots leave along the
		// cannon's back at m_CannonProjectilSpeed.
		cannonProjectileClone.velocity = transform.TransformDirection(Vector3.back * m_CannonProjectilSpeed);
	
		yield return new WaitForSeconds(m_CannonWait);
		
		cannonIsShooting = false;
		
	}
	
	
}
