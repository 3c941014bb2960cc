// Stand-in for iTween Visual Editor's iTweenEvent: a named tween on an object that can be played and stopped.
// Nothing is rendered, so nothing moves: the event keeps whether it is playing.
using System;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public string tweenName;
	[NonSerialized]
	public bool playing;

	public static iTweenEvent GetEvent (GameObject obj, string name)
	{
		foreach (iTweenEvent tween in obj.GetComponents<iTweenEvent>())
			if (tween.tweenName == name) return tween;
		throw new ArgumentException("No tween with the name '" + name + "' could be found on the GameObject named '" + obj.name + "'");
	}

	public void Play ()
	{
		playing = true;
	}

	public void Stop ()
	{
		playing = false;
	}
}
