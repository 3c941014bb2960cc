/*
 * At start, places one randomly chosen prefab at each marker in m_RoadObjectPositions, using the
 * prefab's own rotation. The choice is among the first m_ObjectsTypes entries of m_RoadObjects,
 * because the int form of Random.Range excludes its maximum.
 */
using UnityEngine;

public class RoadRandomObjects : MonoBehaviour {
	public GameObject[] m_RoadObjectPositions;
	public int m_ObjectsTypes;
	public GameObject[] m_RoadObjects;
	public GameObject[] m_Parents;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < m_RoadObjectPositions.Length; i++) {
			int index = Random.Range(0, m_ObjectsTypes);
			Instantiate(m_RoadObjects[index],m_RoadObjectPositions[i].transform.position,m_RoadObjects[index].gameObject.transform.rotation);
		}
	}
}
