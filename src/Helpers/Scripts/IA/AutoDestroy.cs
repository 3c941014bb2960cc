/*
 * Counts m_TimeToDestroy down by frame time and then destroys this object. Before destroying it,
 * when noExplode is false, it sets explode to true on every ExplosiveDeath on the object and its
 * children. Their own OnDestroy then decides whether to blow up.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{

	public float m_TimeToDestroy	=	3.0f;
	private ExplosiveDeath[] explo;
	public bool noExplode			=	true;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(m_TimeToDestroy > 0)
		{
			m_TimeToDestroy -= Time.deltaTime;
		}
		else
		{
			
			if(!noExplode)
			{
				if(GetComponentInChildren<ExplosiveDeath>())
				{
					explo = this.GetComponentsInChildren<ExplosiveDeath>();
					foreach (ExplosiveDeath items in explo)
					{
						items.explode = !noExplode;
					}
				}
				if(GetComponent<ExplosiveDeath>())
				{
					explo = GetComponents<ExplosiveDeath>();
					foreach (ExplosiveDeath items in explo)
					{
						items.explode = !noExplode;
					}
				}
			}
			Destroy(this.gameObject);
		}
	}
}
