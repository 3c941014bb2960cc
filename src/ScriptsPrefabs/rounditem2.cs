/*
 * Spins the object about its local Z axis at m_giro_min degrees per second, and at m_giro_max
 * while a collider tagged "Vehicle" is inside its trigger.
 */
using UnityEngine;

public class rounditem2 : MonoBehaviour {
public float m_giro_min;
public float m_giro_max;
private bool dentro;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (dentro == false) {
			// Multiplying by deltaTime makes the speed per second, and Rotate turns in local space
			// by default.
			transform.Rotate (Vector3.forward*m_giro_min*Time.deltaTime);
		} else {
			transform.Rotate (Vector3.forward*m_giro_max*Time.deltaTime);
	
		}
	}
	void OnTriggerEnter (Collider collider){
		if (collider.gameObject.tag == "Vehicle"){
			dentro = true;
		}
	}
		void OnTriggerExit (Collider collider){
		if (collider.gameObject.tag == "Vehicle"){
			dentro = false;
		}
	}
}
