/*
 * Keeps the camera behind the tagged vehicle on the negative x side, always matching its z. While
 * the vehicle is above y 2, the camera moves back and up in proportion to that height. Otherwise
 * it eases down and back by 0.05 per frame until it reaches its rest height and followDist.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public GameObject m_Vehicle;
	public float followDist = 8.0f;
	Vector3 idealRotation;
	float altura;
	
	void Start () {
		m_Vehicle = GameObject.FindGameObjectWithTag("Vehicle");
		// altura is the rest height: the starting y plus 3.5.
		transform.position += Vector3.up * 3.5f;
		altura = transform.position.y;
	}
	
	void Update () {
		if ( m_Vehicle.transform.position.y > 2.0f){
			float newDist = followDist, newheight = 0.0f;
			float vehHeight = m_Vehicle.transform.position.y;
			// Example: vehicle at y 3 with followDist 8 gives a distance of 14 and a camera height
			// of altura + 3.
			newDist += vehHeight*2.0f;
			newheight = vehHeight;
			transform.position = new Vector3 ( m_Vehicle.transform.position.x -newDist , altura + newheight, m_Vehicle.transform.position.z); 
		}
		else if (transform.position.y > altura){
			if (transform.position.x > m_Vehicle.transform.position.x -followDist){
				transform.position = new Vector3 ( transform.position.x -0.05f , transform.position.y -0.05f, m_Vehicle.transform.position.z); 
			}
			else{ 
				transform.position = new Vector3 ( m_Vehicle.transform.position.x -followDist , transform.position.y -0.05f, m_Vehicle.transform.position.z); 
			}
		}
		else{
			if (transform.position.x > m_Vehicle.transform.position.x -followDist){
				transform.position = new Vector3 ( transform.position.x -0.05f , altura, m_Vehicle.transform.position.z); 
			}
			else{ 
				transform.position = new Vector3 ( m_Vehicle.transform.position.x -followDist , altura, m_Vehicle.transform.position.z); 
			}
		}
		
	}
}
