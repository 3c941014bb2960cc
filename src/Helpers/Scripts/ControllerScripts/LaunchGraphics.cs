/*
 * Drives a four-lamp launch-force gauge. Start reads the maximum force once from ForceApplication
 * on the object tagged "Vehicle" and splits it into quarter thresholds. Each frame, Update reads
 * the current force and sets one lamp to its lit texture and the other three to texture 0. It
 * deactivates the gauge once the launch is reported done.
 */
using UnityEngine;

public class LaunchGraphics : MonoBehaviour
{
	public  GameObject[]	m_LaunchActors;
	public	Texture2D[] 	m_TrafficLights;
	
	private GameObject 		launchObject;
	private float 			launchForce;
	private float 			maxForce;
	private float[] 		dividedForceArray;
	private bool 			launched;
	

	void Start ()
	{
		launchObject 		= GameObject.FindGameObjectWithTag("Vehicle");
		maxForce 			= launchObject.GetComponent<ForceApplication>().m_limite_fuerza;
		dividedForceArray 	= CalculateEqualParts(maxForce);
	}
	
	void Update ()
	{
		launched = launchObject.GetComponent<ForceApplication>().m_LaunchDone;
		launchForce = launchObject.GetComponent<ForceApplication>().m_FuerzaLanzamiento;
		
		//up to a quarter of the max force
		if(launchForce <= dividedForceArray[1])
		{
			m_LaunchActors[1].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[2].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[3].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[4].renderer.material.mainTexture = m_TrafficLights[4];
		}
		//bigger than a quarter and up to a half
		if(launchForce > dividedForceArray[1] && launchForce <= dividedForceArray[2])
		{
			m_LaunchActors[1].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[2].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[3].renderer.material.mainTexture = m_TrafficLights[3];
			m_LaunchActors[4].renderer.material.mainTexture = m_TrafficLights[0];
		}
		//bigger than a half and up to three quarters
		if(launchForce > dividedForceArray[2] && launchForce <= dividedForceArray[3])
		{
			m_LaunchActors[1].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[2].renderer.material.mainTexture = m_TrafficLights[2];
			m_LaunchActors[3].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[4].renderer.material.mainTexture = m_TrafficLights[0];
		}
		//bigger than three quarters
		if(launchForce > dividedForceArray[3])
		{
			m_LaunchActors[1].renderer.material.mainTexture = m_TrafficLights[1];
			m_LaunchActors[2].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[3].renderer.material.mainTexture = m_TrafficLights[0];
			m_LaunchActors[4].renderer.material.mainTexture = m_TrafficLights[0];
		}
		
		if(launched == true)
		{
			// Deactivating this object and its children also stops this Update from running.
			gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Returns the thresholds 0, q, 2q and 3q, where q is a quarter of the maximum. For a maximum
	/// of 100 that gives [0, 25, 50, 75]. A force of 30 then lies in (25, 50] and lights actor 3
	/// with texture 3. Update never reads index 0.
	/// </summary>
	private float[] CalculateEqualParts(float divideForce)
	{
		float quadrantForce;
		float[] divideForceArray = new float[4];
		
		quadrantForce = divideForce/4;
		
		for(int i = 0; i<4; i++)
		{
			divideForceArray[i] = quadrantForce*i;
		}
			
		return divideForceArray;
	}
}
