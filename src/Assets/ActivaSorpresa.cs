/*
 * When any collider enters this trigger, every non-null pin listed gets AsustarBolo called on its
 * Actions.
 */
using UnityEngine;

public class ActivaSorpresa : MonoBehaviour 
{
	public GameObject[] m_pins;
	
	void OnTriggerEnter(Collider coli)
	{
		foreach(GameObject GO in m_pins)
		{
			if(GO != null)
			{
				Actions ac = GO.gameObject.GetComponent("Actions")as Actions;
				ac.AsustarBolo();
			}
		}
	}
}
