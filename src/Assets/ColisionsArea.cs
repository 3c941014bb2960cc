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
		if( Trigger.collider.tag == "Pin" && Trigger.gameObject.name.StartsWith("P", StringComparison.OrdinalIgnoreCase))
		{
			
			var propieto = gameObject.name;
			var obj = Trigger.gameObject.name;
			Actions aux = Trigger.collider.gameObject.GetComponent("Actions") as Actions;
			if(propieto.StartsWith("F"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingfrontal =true;
				}
				if( a != b )
				{
					aux.m_tochingdown = true; 
				}
				
			}
			
			if(propieto.StartsWith("P"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingdown = true;
				}
				if( a != b )
				{
					aux.m_tochingfrontal = true;
				}
				
			}
			if(propieto.StartsWith("L"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingLeft=true;
				}
				if( a != b )
				{
					aux.m_tochingRight=true;
				}
				
			}
			if(propieto.StartsWith("R"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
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
	void OnTriggerStay( Collider Trigger)
	{
		if( Trigger.collider.tag == "Pin" && Trigger.gameObject.name.StartsWith("P", StringComparison.OrdinalIgnoreCase))
		{		
			
			Actions aux = Trigger.collider.gameObject.GetComponent("Actions") as Actions;
			var propieto = gameObject.name;
			var obj = Trigger.gameObject.name;
			if(propieto.StartsWith("F"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingfrontal =true;
				}
				if( a != b )
				{
					aux.m_tochingdown = true; 
				}
				
			}
			
			if(propieto.StartsWith("P"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingdown = true;
				}
				if( a != b )
				{
					aux.m_tochingfrontal = true;
				}
				
			}
			if(propieto.StartsWith("L"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingLeft=true;
				}
				if( a != b )
				{
					aux.m_tochingRight=true;
				}
				
			}
			if(propieto.StartsWith("R"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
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
	void OnTriggerExit( Collider Trigger )
	{
		if( Trigger.collider.tag == "Pin" && Trigger.gameObject.name.StartsWith("P", StringComparison.OrdinalIgnoreCase))
		{
				
			
			Actions aux = Trigger.collider.gameObject.GetComponent("Actions") as Actions;
			var propieto = gameObject.name;
			var obj = Trigger.gameObject.name;
			if(propieto.StartsWith("F"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingfrontal =false;
				}
				if( a != b )
				{
					aux.m_tochingdown = false; 
				}
				
			}
			
			if(propieto.StartsWith("P"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingdown = false;
				}
				if( a != b )
				{
					aux.m_tochingfrontal = false;
				}
				
			}
			if(propieto.StartsWith("L"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
				if( a == b )
				{
					aux.m_tochingLeft=false;
				}
				if( a != b )
				{
					aux.m_tochingRight=false;
				}
				
			}
			if(propieto.StartsWith("R"))
			{
				var a= propieto[propieto.Length -1];
				var b= obj[obj.Length -1];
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
