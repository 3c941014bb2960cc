/*
 * Keeps a flag that is true while a collider tagged Pin is in this object's trigger. Enter and
 * stay set the flag, and exit clears it.
 */
using UnityEngine;

public class ColisionDetect : MonoBehaviour 
{

	[System.NonSerialized]
	public bool m_dentro_pin;
	// Use this for initialization
	void Start () 
	{
		m_dentro_pin = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider cuerpo)
	{
		if(cuerpo.collider.gameObject.tag == "Pin")
		{
			m_dentro_pin = true;
			
		}
		
	}
	/// <summary>
	/// Stay sets the flag again on each physics step, so it is true again after one pin leaves
	/// while another is still inside.
	/// </summary>
	void OnTriggerStay(Collider cuerpo)
	{
		if(cuerpo.collider.gameObject.tag == "Pin")
		{
			m_dentro_pin = true;
			
		}
	}
	void OnTriggerExit(Collider cuerpo)
	{
		if(cuerpo.collider.gameObject.tag == "Pin")
		{
			m_dentro_pin = false;
			
		}
	}
}
