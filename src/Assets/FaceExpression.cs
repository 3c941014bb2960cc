/*
 * Drives a pin's face accessories. DarExpresion does nothing unless surprise is true. In that case
 * it starts the sorpresa coroutine and keeps the old difficulty in antiguo. sorpresa plays the
 * default animation of each accessory that is active and the eyes' "Surprise" clip, then sets
 * sorprendido ten seconds later.
 */
using UnityEngine;
using System.Collections;

public class FaceExpression : MonoBehaviour 
{
	public GameObject m_ojos;
	public GameObject m_pinchos;
	public GameObject m_sombrero1;
	public GameObject m_sombrero2;
	public GameObject m_sombrero3;
	
	private float tiempo;
	
	private float tCambioDeExpresion;
	
	private bool sorprendido;
	
	private enumerados.tdificultad antiguo;
	// Use this for initialization
	void Start () 
	{
		tiempo  = Time.time;
		sorprendido = false;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void DarExpresion(enumerados.tdificultad dificultadantigua,enumerados.tdificultad dificultadnueva, bool surprise)
	{
		if(surprise == false)
		{
		}else
		{
			// The coroutine runs up to its first yield before antiguo is assigned, which it does
			// not read.
			StartCoroutine("sorpresa");
			this.antiguo = dificultadantigua;
		}
	}
	
	public IEnumerator sorpresa()
	{
		// Accessories that are inactive are skipped, so only visible spikes and hats animate.
		if(m_pinchos.active == true)
		{
			m_pinchos.animation.Play();
		}
		
		if(m_sombrero1.active == true)
		{
			m_sombrero1.animation.Play();
		}
		if(m_sombrero2.active == true)
		{
			m_sombrero2.animation.Play();
		}
		if(m_sombrero3.active == true)
		{
			m_sombrero3.animation.Play();
		}
		m_ojos.animation.Play("Surprise");
		yield return new WaitForSeconds(10.0F);
		sorprendido=true;
	}
	
	public IEnumerator recuperarExpresion()
	{
		if(antiguo == enumerados.tdificultad.silly)
		{
		}
		if(antiguo == enumerados.tdificultad.veryeasy)
		{
		}
		if(antiguo == enumerados.tdificultad.easy)
		{
		}
		if(antiguo == enumerados.tdificultad.normal)
		{
		}
		if(antiguo == enumerados.tdificultad.hard)
		{
		}
		if(antiguo == enumerados.tdificultad.unleashed)
		{
		}
		yield return new WaitForSeconds(1.0F);
	}
}
