using UnityEngine;

public class BlinkOnTrigger : MonoBehaviour
{
	public Animation blinkAnimation;
	
	void OnTriggerEnter()
	{
		animation.Play();
	}
}
