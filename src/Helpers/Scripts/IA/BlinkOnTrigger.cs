/*
 * Plays blinkAnimation whenever any collider enters this trigger.
 */
using UnityEngine;

public class BlinkOnTrigger : MonoBehaviour
{
	public Animation blinkAnimation;
	
	void OnTriggerEnter()
	{
		blinkAnimation.Play();
	}
}
