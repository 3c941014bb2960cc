/*
 * Loops a UISprite through spritesNames, showing each name for spritesTime seconds. Update starts
 * one coroutine whenever proceedChange is set, and the coroutine clears the flag before it waits,
 * so only one coroutine runs at a time. Start shows index 0, but the first Update moves straight
 * on to index 1.
 */
using UnityEngine;
using System.Collections;

public class SpriteAnimation : MonoBehaviour
{
	public string[]	spritesNames;
	public float spritesTime;
	private int value;
	private bool proceedChange;
	
	// Use this for initialization
	void Start ()
	{
		UISprite bar = GetComponent<UISprite>();
		bar.spriteName =  spritesNames[value];
		proceedChange = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(proceedChange == true)
		{
			StartCoroutine("changeSprite");
		}
	}
	IEnumerator changeSprite()
	{
		proceedChange = false;
		UISprite bar = GetComponent<UISprite>();
		// Wraps to 0 after the last name. With three names the order is 1, 2, 0, 1 and so on.
		if(value >= (spritesNames.Length-1))
			value = 0;
		else
			value = value + 1;
		bar.spriteName =  spritesNames[value];
		
		yield return new WaitForSeconds(spritesTime);
		proceedChange = true;
	}
}
