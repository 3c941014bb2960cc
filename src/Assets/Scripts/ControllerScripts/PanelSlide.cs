/*
 * Slides this object in from just past the left edge of an orthographic camera's view, holds it
 * there, then slides it back. Start works out both end points once, Animate starts the run, and
 * Update steps a four-state machine until the object is back at its start and waiting for the next
 * Animate.
 */
using UnityEngine;

public class PanelSlide : MonoBehaviour {

	public Camera camara;
	public float advanceX;
	public float timeToMove = 3.0f;
	public float waitTime = 2.0f;
	
	public Transform target;
	public Transform initPos;
	
	private float time;
	
	private enum SLIDE_STATE 
	{
		INIT,
		FORWD,
		WAIT,
		BACKWD
	}
	
	private SLIDE_STATE state;
	
	// Use this for initialization
	void Start () 
	{
		Vector3 advanceChange = new Vector3(advanceX, 0.0f, 0.0f);
		// The X is the camera's X minus half the view width (orthographicSize times aspect), which
		// is the left edge of the view. For example, size 5 and aspect 1.6 give 8 units left of
		// the camera.
		transform.position = new Vector3(camara.transform.position.x - camara.orthographicSize*camara.aspect, transform.position.y, transform.position.z);
		transform.localPosition -= new Vector3(200.0f, 0.0f, 0.0f);
		initPos.position = transform.position;
		
		target.position = new Vector3(camara.transform.position.x - camara.orthographicSize*camara.aspect, transform.position.y, transform.position.z);
		target.localPosition += advanceChange;
	}
	
	public void Animate()
	{
		// Calls made during a slide or a wait are ignored, so a running animation never restarts
		// halfway.
		if(state == SLIDE_STATE.INIT)
		{	
			state = SLIDE_STATE.FORWD;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		Debug.Log(transform.position.x);
		
		if(state == SLIDE_STATE.INIT)
			return;
		
		if(state == SLIDE_STATE.FORWD)
		{
			transform.position = Vector3.Lerp(initPos.position,target.position,time/timeToMove);
			time += Time.deltaTime;
			
			// Vector3.Lerp clamps t to 1, so the object ends exactly on target even when a frame
			// overshoots timeToMove.
			if(transform.position.x >= target.position.x)
			{
				state = SLIDE_STATE.WAIT;
				time = 0.0f;
			}
		}
		else if(state == SLIDE_STATE.WAIT)
		{
			time += Time.deltaTime;
			
			if(time >= waitTime)
			{
				state = SLIDE_STATE.BACKWD;
				time = 0.0f;
			}
		}
		else
		{
			// This mirrors the forward slide. Time was reset to 0 in the wait state, so the return
			// also takes timeToMove seconds.
			transform.position = Vector3.Lerp(target.position,initPos.position,time/timeToMove);
			time += Time.deltaTime;
			
			if(transform.position.x <= initPos.position.x)
			{
				state = SLIDE_STATE.INIT;
				time = 0.0f;
			}
		}
		
		
	}
}
