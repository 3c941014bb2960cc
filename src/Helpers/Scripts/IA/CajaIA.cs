/*
 * When something enters this trigger, each pin in m_pins gets a coin flip and moves one difficulty
 * step down or up through its Actions component. The steps are clamped at silly and unleashed.
 */
using UnityEngine;

public class CajaIA : MonoBehaviour
{
	public GameObject[] m_pins;
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	void OnTriggerEnter(Collider coli)
	{
		foreach (GameObject item in m_pins) 
		{
			// Empty slots in m_pins are skipped.
			if(item == null) continue;
			Actions tmpPinComponent = item.gameObject.GetComponent("Actions") as Actions;
			// The integer Random.Range excludes its maximum, so valor is 0 or 1 with equal chance.
			int valor = Random.Range(0,2);
			
			if(valor == 0)
			{
				// Steps down one level, so normal becomes easy. silly has no lower level and stays
				// unchanged.
				switch(tmpPinComponent.m_dificultad)
				{
				case enumerados.tdificultad.silly:
				break;
				case enumerados.tdificultad.veryeasy:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.silly);
				break;
				case enumerados.tdificultad.easy:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.veryeasy);
				break;
				case enumerados.tdificultad.normal:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.easy);
				break;
				case enumerados.tdificultad.hard:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.normal);
				break;
				case enumerados.tdificultad.unleashed:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.hard);
				break;
				}
			}
			else
			{
				// Steps up one level, so normal becomes hard. unleashed is the top level and stays
				// unchanged.
				switch(tmpPinComponent.m_dificultad)
				{
				case enumerados.tdificultad.silly:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.veryeasy);
				break;
				case enumerados.tdificultad.veryeasy:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.easy);
				break;
				case enumerados.tdificultad.easy:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.normal);
				break;
				case enumerados.tdificultad.normal:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.hard);
				break;
				case enumerados.tdificultad.hard:
					tmpPinComponent.ChangeDifficult(enumerados.tdificultad.unleashed);
				break;
				case enumerados.tdificultad.unleashed:
				break;
				}
			}
		}
	}
}
