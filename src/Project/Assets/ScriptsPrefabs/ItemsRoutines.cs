/*
 * When a collider tagged "Vehicle" enters this item's trigger, the item plays an optional clip at
 * the vehicle, applies the effect chosen by m_ItemType to the vehicle's rigidbody, and then plays
 * its own Animation if it has one. Acceleration and deceleration push along world X. Dynamite
 * pushes away from the item and can spawn a particle prefab. Other item types only get the sound
 * and animation.
 */
using UnityEngine;

public class ItemsRoutines : MonoBehaviour {
	public enumerados.ItemType m_ItemType;
	public float m_fuerza;
	public float m_DynamitePower = 10f;
	private float masa;
	public int m_BowgoValue;
	private GameProgress gameProgress;
	public GameObject m_DynamiteParticle;
	public AudioClip itemAudio;
	public float itemAudioVol = 0.5f;
	// Use this for initialization
	void Start() {
		gameProgress = GameObject.Find ("GameProgress").GetComponent<GameProgress>();
	}
	void OnTriggerEnter (Collider collider){
		if (collider.gameObject.tag == "Vehicle")
		{
			if (itemAudio)
			AudioSource.PlayClipAtPoint (itemAudio, collider.transform.position, itemAudioVol);
				switch(m_ItemType){
				case enumerados.ItemType.acceleration:
					// Multiplying by the mass under ForceMode.Impulse makes the velocity change
					// equal to m_fuerza whatever the vehicle weighs. For example, mass 2 and
					// m_fuerza 5 give an impulse of 10, which is a change of 5 units per second.
					masa = collider.collider.gameObject.rigidbody.mass;
				collider.collider.gameObject.rigidbody.AddForce (Vector3.right*m_fuerza*masa,ForceMode.Impulse);
					break;
				case enumerados.ItemType.desacceleration:
					masa = collider.collider.gameObject.rigidbody.mass;
				collider.collider.gameObject.rigidbody.AddForce (-Vector3.right*m_fuerza*masa,ForceMode.Impulse);
					break;
				case enumerados.ItemType.dynamite:
					masa = collider.collider.gameObject.rigidbody.mass;
					// The push points away from this item's position and uses m_DynamitePower as a
					// plain force, so it is not scaled by mass the way the other two cases are.
					collider.collider.gameObject.rigidbody.AddExplosionForce (m_DynamitePower, gameObject.transform.position, 0,0, ForceMode.Force);
					if (m_DynamiteParticle)
					Instantiate (m_DynamiteParticle, gameObject.transform.localPosition, gameObject.transform.rotation);
					break;
				default:
				break;
				}
			
			// This runs for every item type, including the default case.
			if (gameObject.animation)
			gameObject.animation.Play();
		}
	}
}
