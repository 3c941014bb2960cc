/*
 * When this object is destroyed with explode set, it plays m_DynamiteSound at its position and
 * runs Explode. Explode spawns m_Explosion under the same parent and pushes each rigidbody within
 * m_ExplosionRadius outward. OnApplicationQuit clears explode, so objects torn down on quit spawn
 * nothing.
 */
using UnityEngine;

public class ExplosiveDeath : MonoBehaviour
{
	public float 	m_ExplosionRadius 	= 5f;
	public float 	m_ExplosionPower 	= 10f;
	public GameObject m_Explosion;
	public float m_fuerza;
	private float masa;
	private Vector3	explosionPos;
	
	public AudioClip m_DynamiteSound;
	
	public bool explode = true;
	
	void OnApplicationQuit()
	{
		explode = false;
	}
	
	void OnDestroy()
	{
		if(explode)
		{
			AudioSource.PlayClipAtPoint(m_DynamiteSound, transform.position);
			Explode();
		}
	}
	
	public Transform Explode()
	{
			GameObject explosion = Instantiate(m_Explosion, transform.position, transform.rotation) as GameObject;
			explosion.transform.parent = transform.parent;
			explosionPos = explosion.transform.position;
			Collider[] cols = Physics.OverlapSphere(explosionPos, m_ExplosionRadius);
			foreach(Collider col in cols) 
			{
				if(col.gameObject.rigidbody)
					col.gameObject.rigidbody.AddExplosionForce(m_ExplosionPower, explosionPos, m_ExplosionRadius, 3.0f, ForceMode.Force);
			}
		// Returns the spawned effect's transform so callers can move or track it.
		return explosion.transform;
	}
}
