/*
 * Turns trigger contacts on the Frontal, Posterior, Left and Right boxes that Actions.Awake builds
 * around each pin into the m_toching flags on the Actions of the pin that touched the box. A box's
 * owner is found by matching the last character of the box name with the last character of the pin
 * name. If the owner touches its own box, that side is blocked. If another pin touches the box,
 * the opposite side of that other pin is blocked. Enter and stay set the flags, and exit clears
 * the same ones.
 */
using UnityEngine;

using System;


public class ColisionsArea : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter( Collider Trigger )
	{
		// Only objects tagged Pin whose name starts with p or P count. The "area" box has no
		// ColisionsArea, and Actions disables its collider.
		if( Trigger.collider.tag == "Pin" && Trigger.gameObject.name.StartsWith("P", StringComparison.OrdinalIgnoreCase))
		{
			
			var areaName = gameObject.name;
			var pinName = Trigger.gameObject.name;
			Actions aux = Trigger.collider.gameObject.GetComponent("Actions") as Actions;
			// Example: box "FrontalPin3" and pin "Pin3" both end in '3', so Pin3 is touching its
			// own front. If "Pin7" enters the same box, '3' and '7' differ, so Pin7's back flag is
			// set. The one-character match separates Pin1 to Pin10 because their last characters
			// are 1 to 9 and 0.
			if(areaName.StartsWith("F"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingfrontal =true;
				}
				if( a != b )
				{
					aux.m_tochingdown = true; 
				}
				
			}
			
			// "Posterior" is the back box. Its name also starts with P, and it mirrors the Frontal
			// case.
			if(areaName.StartsWith("P"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingdown = true;
				}
				if( a != b )
				{
					aux.m_tochingfrontal = true;
				}
				
			}
			// Left and Right boxes work like Frontal and Posterior, with left and right swapped
			// when the pin is not the owner.
			if(areaName.StartsWith("L"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingLeft=true;
				}
				if( a != b )
				{
					aux.m_tochingRight=true;
				}
				
			}
			if(areaName.StartsWith("R"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingRight=true;
				}
				if( a != b )
				{
					aux.m_tochingLeft=true;
				}
				
			}
			
			
		}
	}
	/// <summary>
	/// Same mapping as OnTriggerEnter, run on every physics step of contact. A flag that another
	/// box cleared on exit is set again while this contact lasts.
	/// </summary>
	void OnTriggerStay( Collider Trigger)
	{
		if( Trigger.collider.tag == "Pin" && Trigger.gameObject.name.StartsWith("P", StringComparison.OrdinalIgnoreCase))
		{		
			
			Actions aux = Trigger.collider.gameObject.GetComponent("Actions") as Actions;
			var areaName = gameObject.name;
			var pinName = Trigger.gameObject.name;
			if(areaName.StartsWith("F"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingfrontal =true;
				}
				if( a != b )
				{
					aux.m_tochingdown = true; 
				}
				
			}
			
			if(areaName.StartsWith("P"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingdown = true;
				}
				if( a != b )
				{
					aux.m_tochingfrontal = true;
				}
				
			}
			if(areaName.StartsWith("L"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingLeft=true;
				}
				if( a != b )
				{
					aux.m_tochingRight=true;
				}
				
			}
			if(areaName.StartsWith("R"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingRight=true;
				}
				if( a != b )
				{
					aux.m_tochingLeft=true;
				}
				
			}	
		}
	}
	/// <summary>
	/// Clears exactly the flags that enter and stay set for the same box and pin pair. Another box
	/// that still touches the pin sets its flag again on its next stay.
	/// </summary>
	void OnTriggerExit( Collider Trigger )
	{
		if( Trigger.collider.tag == "Pin" && Trigger.gameObject.name.StartsWith("P", StringComparison.OrdinalIgnoreCase))
		{
				
			
			Actions aux = Trigger.collider.gameObject.GetComponent("Actions") as Actions;
			var areaName = gameObject.name;
			var pinName = Trigger.gameObject.name;
			if(areaName.StartsWith("F"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingfrontal =false;
				}
				if( a != b )
				{
					aux.m_tochingdown = false; 
				}
				
			}
			
			if(areaName.StartsWith("P"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingdown = false;
				}
				if( a != b )
				{
					aux.m_tochingfrontal = false;
				}
				
			}
			if(areaName.StartsWith("L"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingLeft=false;
				}
				if( a != b )
				{
					aux.m_tochingRight=false;
				}
				
			}
			if(areaName.StartsWith("R"))
			{
				var a= areaName[areaName.Length -1];
				var b= pinName[pinName.Length -1];
				if( a == b )
				{
					aux.m_tochingRight=false;
				}
				if( a != b )
				{
					aux.m_tochingLeft=false;
				}
				
			}
			
		}
	}
}
