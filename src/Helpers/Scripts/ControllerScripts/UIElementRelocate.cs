using UnityEngine;

//places the element horizontally: posX is a fraction of the screen's half width (-1 left edge, 0 centre, 1 right edge)
public class UIElementRelocate : MonoBehaviour
{
	public float posX;
	
	void Update ()
	{
		transform.localPosition = new Vector3(posX * Screen.width / 2.0f, transform.localPosition.y, transform.localPosition.z);
	}
}
