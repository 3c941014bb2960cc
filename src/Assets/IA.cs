/*
 * Awake draws one random difficulty and gives it to entries 0 to 9 of m_pins_IA, so all ten pins
 * share the same level. Actions.obtenerPin picks an entry by pin name. m_pins_IA needs at least
 * ten entries.
 */
using System;
using UnityEngine;

public class IA : MonoBehaviour 
{
	//This class detects the difficult the pins ,therefore the action of the pins
	public GameObject[] m_pins;
	
	public enumerados.tdificultad[] m_pins_IA;
	
	void Awake()
	{
		// The integer Range excludes its maximum, so values 1 to 5 map to silly through hard.
		// Unleashed is never drawn here.
		int num_is = UnityEngine.Random.Range(1,6);
		
		for (int i = 0; i < 10; i++)
		{
			switch(num_is)
			{
			case 1:
				{
					m_pins_IA[i]=enumerados.tdificultad.silly;
					break;
				}
			case 2:
				{
					m_pins_IA[i]=enumerados.tdificultad.veryeasy;
					break;
				}
			case 3:
				{
					m_pins_IA[i]=enumerados.tdificultad.easy;
					break;
				}
			case 4:
				{
					m_pins_IA[i]=enumerados.tdificultad.normal;
					break;
				}
			case 5:
				{
					m_pins_IA[i]=enumerados.tdificultad.hard;
					break;
				}
			}
			// On the object named DUMMYBowlingPins, every entry is forced to normal.
			if(gameObject.name == "DUMMYBowlingPins")
			{
				m_pins_IA[i]=enumerados.tdificultad.normal;
			}
			
		}
	}
	void Update () 
	{
		
	}
}
