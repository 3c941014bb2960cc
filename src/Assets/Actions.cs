using System;
using UnityEngine;
using System.Collections;
/*Script that manipulates the actions of the pins. (To be similar, pin will be used to allude a bowling pin) */
public class Actions : MonoBehaviour
{
	public enumerados.testado	m_state_pin;			//contains the state of pin
	public GameObject			m_PinsIntelligence;		//reference to the game where all the ias of the pins are
	public float 				m_velocitymove;			//speed of the move
	public float				m_tamArea;				//width of the array of the actions
	public GameObject			m_barrera;				//resource prefab of the white boxes that represents the area of the pin
	private GameObject 			m_LimitFrontal;			//white box in the front of the pin, it is used to detect obstacles and not move until it detects the collision
	private GameObject 			m_limitPost;			//behind white box
	private GameObject 			m_limitRigh;			//box located to the right of the pin that avoids the pin exceeded what was posible to move
	private GameObject 			m_limitLeft;			//box located to the left
	private GameObject 			m_groupAreas;
	private GameObject			m_limitArea;			//bigb box used to detect if there are obstacles in the area
	public GameObject 			m_pin;					//pin that moves
	[NonSerialized]
	public bool					m_Continue;				//checks if the array of actions has to refil after a time, except for the sillies pins
	[NonSerialized]
	public bool					m_tochingfrontal;		//complex colision checker, an obstacle is detected in the front?
	[NonSerialized]
	public bool					m_tochingdown;			//complex colision checker, an obstacle is detected in the back?
	[NonSerialized]
	public bool					m_tochingRight;			//complex colision checker, an obstacle is detected in the right?
	[NonSerialized]
	public bool					m_tochingLeft;			//complex colision checker, an obstacle is detected in the left?
	private int 				indice;					//counter of the array of actions, everytime the pins moves its icremented
	private int 				tamarrayactions;		//size of the actions array
	public AnimationClip		animacionIzquierda;		//animation clips
	public AnimationClip		animacionDerecha;	
	public AnimationClip		animacionDelante;	
	public AnimationClip		animacionAtras;
	public AnimationClip		animacionRespiracion;
	public string				animacionActual = String.Empty;									
	private float				tiempoAcciones;			//time elapsed to use,not in silly pins
	private float				tiempoRegenerarArray;	//checker for give more actions, not sillies pins
	private bool 				invocarCorrutina=true;	//calls the coroutime given
	private bool				adelantarlectura = true;
	private bool				PinNoAnimation;					
	private ColisionDetect			 	izquid;				//script that checks if a Pin ia inside of the box of action ,left box
	private ColisionDetect 				derechd;			//same for the right
	public enumerados.tdificultad		m_dificultad;		//difficult of the pin
	public  int 						AnimacionesTotales;		//counter of the total animations played every game
	public  int 						contador_animaciones;	//counter of the animations played in a pin actual game
	public GameObject					m_Face;
	public enumerados.tdificultad		pruebascambioDificultad;
	public enumerados.testado[]	 	m_array_actions;		//array of actions (actions like move left, right...)
	public  bool					m_colisionCoche;		//it's used to detect if there is a collision with a car, the pin flies and stop moving 
	private float 						tiempo;					//random time to start	
	/// <summary>
	/// Builds four limit walls m_tamArea away from the pin's start point. They hang under a holder
	/// that sits beside the pin rather than on it, so the walls stay where the pin began while it
	/// moves.
	/// </summary>
	void Awake () 
	{
		// Per-pin random delay of 0 to 2.5 seconds. It is waited before every action and added to
		// the refill pause, so pins do not move in step.
		tiempo = UnityEngine.Random.Range(0,2.5F);
		m_limitArea = Instantiate(m_barrera,transform.position,m_barrera.transform.rotation) as GameObject;

		// Parented to the pin's parent, not the pin, so the holder and the walls under it never
		// follow the pin.
		m_limitArea.transform.parent= gameObject.transform.parent.transform;
		m_limitArea.name="area"+gameObject.name;
		// The holder only groups the walls; its own collider takes no part in detection.
		m_limitArea.collider.enabled=false;

		m_LimitFrontal = Instantiate(m_barrera,transform.position,m_barrera.transform.rotation) as GameObject;
		BoxCollider limitBox = m_LimitFrontal.GetComponent("BoxCollider") as BoxCollider;
		m_LimitFrontal.transform.parent= gameObject.transform;
		// The offset is set in the pin's local space and divided by its scale, so the wall lands
		// m_tamArea world units away. For example, m_tamArea 3 with scale.x 0.5 gives a local 6.
		// Front is local -X, the way moveFrontal travels.
		m_LimitFrontal.transform.localPosition =Vector3.right*m_tamArea*-1F/transform.localScale.x;
		// ColisionsArea reads the first letter (F, P, L, R) for the side and the last character
		// for the owning pin, so these prefixes and the pin names must keep that shape.
		m_LimitFrontal.name="Frontal"+gameObject.name;

		// Reparenting after placing keeps the wall's world position but stops it following the
		// pin.
		m_LimitFrontal.transform.parent= m_limitArea.transform;
		// A wall 7 units across the direction of travel and 100 tall.
		Vector3 limitSize= Vector3.forward*7.0f;
     	limitSize.y= 100; 
		limitBox.size= limitSize;


		m_limitPost = Instantiate(m_barrera,transform.position,m_barrera.transform.rotation) as GameObject;
		limitBox = m_limitPost.GetComponent("BoxCollider") as BoxCollider;
		m_limitPost.transform.parent= gameObject.transform;
		// The back wall sits on local +X, the way moveDown travels.
		m_limitPost.transform.localPosition =Vector3.right*m_tamArea*1F/transform.localScale.x;
		m_limitPost.name="Posterior"+gameObject.name;
		
		m_limitPost.transform.parent= m_limitArea.transform;
		limitSize= Vector3.forward*7.0f;
     	limitSize.y= 100; 
		limitBox.size= limitSize;

		m_limitRigh = Instantiate(m_barrera,transform.position,m_barrera.transform.rotation) as GameObject;
		limitBox = m_limitRigh.GetComponent("BoxCollider") as BoxCollider;
		m_limitRigh.transform.parent= gameObject.transform;
		// The right wall is on local +Z and the left on -Z, matching moveRight and moveLeft.
		m_limitRigh.transform.localPosition =Vector3.forward*m_tamArea/transform.localScale.z;
		m_limitRigh.name="Right"+gameObject.name;
		
		m_limitRigh.transform.parent= m_limitArea.transform;
		limitSize= Vector3.right*7.0f;
     	limitSize.y= 100; 
		limitBox.size= limitSize;

		m_limitLeft = Instantiate(m_barrera,transform.position,m_barrera.transform.rotation) as GameObject;
		limitBox = m_limitLeft.GetComponent("BoxCollider") as BoxCollider;
		m_limitLeft.transform.parent= gameObject.transform;
		m_limitLeft.transform.localPosition =Vector3.forward*m_tamArea*-1F/transform.localScale.z;
		m_limitLeft.name="Left"+gameObject.name;

		
		m_limitLeft.transform.parent= m_limitArea.transform;
		limitSize= Vector3.right*7.0f;
     	limitSize.y= 100; 
		limitBox.size= limitSize;

		// Start with no side blocked; ColisionsArea sets these once the walls exist.
		m_tochingfrontal =   m_tochingdown   =	m_tochingRight =	m_tochingLeft  = false;

		m_pin.animation.playAutomatically=true;
		m_pin.animation.wrapMode= 	WrapMode.Once;

		tiempoAcciones=0;		
		// Reads the level IA writes into m_pins_IA, so that array must already be filled when this
		// runs.
		setDifficult(obtenerPin());
	}
	
	void Start () 
	{
		// The trigger scripts are added in Start, after every pin's Awake has created and named
		// its walls.
		m_LimitFrontal.AddComponent("ColisionsArea");
		m_limitPost.AddComponent("ColisionsArea");
		m_limitLeft.AddComponent("ColisionsArea");
		m_limitRigh.AddComponent("ColisionsArea");
		// The array is refilled in place, so its inspector length fixes the steps per round. The
		// refill reads index 0, so it needs at least one entry.
		tamarrayactions = m_array_actions.Length;
		indice=0;
		tiempoRegenerarArray=0;

		FaceExpression f = m_Face.gameObject.GetComponent("FaceExpression") as FaceExpression;
		f.DarExpresion (enumerados.tdificultad.silly, m_dificultad, false);
		GiveMeMoreSteptsAI();
		m_colisionCoche = false;
	} 
	
	/// <summary>
	/// invocarCorrutina lets only one realizarMovimiento run at a time; the coroutine sets it back
	/// when it ends. The move calls below run every physics step but only translate while the
	/// matching clip plays.
	/// </summary>
	void FixedUpdate () 
	{
		if(invocarCorrutina) //this way the pin calls the  correutine, remember that this is what happens in a virtual simulation 
		{
			invocarCorrutina=false;
			// Past the last step m_state_pin keeps its previous value, and the coroutine refills
			// the array.
			if(indice < tamarrayactions)
			{
				m_state_pin=m_array_actions[indice];
			}
			StartCoroutine("realizarMovimiento",m_state_pin);
			
		}
		moveDown();
		moveFrontal();
		moveRight();
		moveLeft();
				
	}
	/// <summary>
	/// Runs one step: plays the clip for the action, waits its length and advances indice. A car
	/// hit skips the step and switches to a looping breathing clip.
	/// </summary>
	IEnumerator realizarMovimiento(enumerados.testado accion)
	{
		// Refill only once every step is used, the last clip has finished and the pin has not been
		// hit.
		if(indice == tamarrayactions && !m_pin.animation.isPlaying && !m_colisionCoche)
		{
		
			m_pin.animation.Stop();
			yield return new WaitForSeconds(0.7F+tiempo);
			GiveMeMoreSteptsAI();
			// GiveMeMoreSteptsAI reset indice to 0, so this takes the first new action.
			accion = m_state_pin = m_array_actions[indice];
		}
		yield return new WaitForSeconds(tiempo);

		if((indice <tamarrayactions)&& m_colisionCoche==false)
			{
			if(accion==enumerados.testado.moveleft)
			{
				if(m_tochingLeft==false)
				{
					
					m_pin.animation.CrossFade( "JumpLeft");
					yield return new WaitForSeconds(animacionIzquierda.length);
					indice++;
				}else
				{
					// A blocked side still uses up the step, so the pin only waits its delay and
					// moves on.
					indice++;
				}
				
			}
			if (accion==enumerados.testado.moveright)
			{
				
				if(m_tochingRight==false)
				{
					m_pin.animation.CrossFade( "JumpRight");
					
					yield return new WaitForSeconds(animacionDerecha.length);
					indice++;
				}else
				{
					indice++;
				}
			}
			if (accion== enumerados.testado.movestraight)
			{
				if(m_tochingfrontal==false)
				{
					m_pin.animation.CrossFade( "JumpFront");
					yield return new WaitForSeconds(animacionDelante.length);
					indice++;
				}else
				{
					indice++;
				}
			}
			if (accion== enumerados.testado.movedown)
			{
				if(m_tochingdown==false)
				{
					m_pin.animation.CrossFade("JumpBack" );
					yield return new WaitForSeconds(animacionAtras.length);
					indice++;
				}else
				{
					indice++;
				}
			}
			if(accion == enumerados.testado.stop)
			{
				m_pin.animation.CrossFade( "Breathing");
				// A stop holds breathing for a fixed 2.4 seconds rather than a clip length.
				yield return new WaitForSeconds(2.4F);
				indice++;
			}
		}
		// This is set before the car check, so a hit pin keeps starting new runs that only wait
		// and replay breathing.
		invocarCorrutina=true;

		if(m_colisionCoche)
		{
			m_pin.animation.Stop();
			m_pin.animation.clip=animacionRespiracion;
			m_pin.animation.wrapMode = WrapMode.Loop;
			m_pin.animation.Play();
			
		}
	}
	
	/// <summary>
	/// Distance per jump is about m_velocitymove times the time the clip plays. For example, speed
	/// 2 over a 0.5 s clip moves 1 unit along local -X. Motion stops mid-jump once the side flag
	/// turns true.
	/// </summary>
	private void moveFrontal()
	{
		if(m_pin.animation.IsPlaying("JumpFront") && m_tochingfrontal ==false)
		{
			gameObject.transform.Translate(Vector3.right*m_velocitymove*Time.fixedDeltaTime*-1.0F);	
		}
	}
	private void moveDown()
	{
		if(m_pin.animation.IsPlaying("JumpBack") && m_tochingdown ==false)
		{
			gameObject.transform.Translate(Vector3.right*m_velocitymove*Time.fixedDeltaTime);	
		}
	}
	private void moveRight()
	{
		if(m_pin.animation.IsPlaying("JumpRight") && m_tochingRight ==false)
		{
			gameObject.transform.Translate(Vector3.forward*m_velocitymove*Time.fixedDeltaTime);	
		}
	}
	private void moveLeft()
	{
		if(m_pin.animation.IsPlaying("JumpLeft") && m_tochingLeft ==false)		{
			gameObject.transform.Translate(Vector3.forward*m_velocitymove*Time.fixedDeltaTime*-1.0F);	
		}
	}

	//Here is where the AI is and ,depending of the difficult of the pin, tries to destroy the player's Pin 
	void GiveMeMoreSteptsAI()
	{
		// Refills the whole array from the current level and restarts at step 0. m_Continue is
		// true only for hard and unleashed.
		indice=0;
		if(m_dificultad == enumerados.tdificultad.silly)
		{
			SillyPin();
			m_Continue = false;
		}
		if(m_dificultad == enumerados.tdificultad.veryeasy)
		{
			m_Continue = false;
			bool choca_objeto = true;
			// Very easy repeats one direction. It redraws until the chosen side is free and gives
			// up when all four are blocked, leaving the array as last written.
			while(choca_objeto && !(m_tochingLeft && m_tochingRight && m_tochingfrontal && m_tochingdown))
			{
				// Integer Random.Range excludes the upper bound, so this yields 1 to 4.
				int random2 = UnityEngine.Random.Range(1,5);
				//izqda
				if(random2 == 1)
				{
					SimpleMovesLeft();
					if(m_tochingLeft==false)
					{
						choca_objeto=false;
					}
				}
				//derecha
				if(random2 == 2)
				{
					SimpleMovesRight();
					if(m_tochingRight==false)
					{
						choca_objeto=false;
					}
				}
				//adelante
				if(random2 == 3)
				{
					SimpleMovesStraight();
					if(m_tochingfrontal==false)
					{
						choca_objeto=false;
					}
				}
				//atras
				if(random2 == 4)
				{
					SimpleMovesBack();
					if(m_tochingdown==false)
					{
						choca_objeto=false;
					}
				}
			}
		}
		if(m_dificultad == enumerados.tdificultad.easy)
		{
			m_Continue = false;
			MovesFreeEasy();
		}
		if(m_dificultad == enumerados.tdificultad.normal)
		{
			m_Continue = false;
			MovesNormal();
		}
		if(m_dificultad == enumerados.tdificultad.hard)
		{
			m_Continue = true;
			MovesHard();
		}
		if(m_dificultad == enumerados.tdificultad.unleashed)
		{
			m_Continue = true;
			MovesUnleashed();
		}
	}
	//methods for the complex actions array
	void SillyPin()
	{
		// Silly pins only ever breathe.
		for(int i = 0; i < tamarrayactions; i++)
		{
			m_array_actions[i] =enumerados.testado.stop;
		}
	}
	
	void SimpleMovesLeft()
	{
		// Even slots move and odd slots stop; for example, length 4 gives left, stop, left, stop.
		for(int i = 0; i < tamarrayactions; i++)
		{
			if(i % 2 == 0)
			{
				m_array_actions[i] =enumerados.testado.moveleft;
			}else
			{
				m_array_actions[i] =enumerados.testado.stop;
			}
		}
	}
	
	void SimpleMovesRight()
	{
		for(int i = 0; i < tamarrayactions; i++)
		{
			if(i % 2 == 0)
			{
				m_array_actions[i] =enumerados.testado.moveright;
			}else
			{
				m_array_actions[i] =enumerados.testado.stop;
			}
		}
	}
	void SimpleMovesStraight()
	{
		for(int i = 0; i < tamarrayactions; i++)
		{
			if(i % 2 == 0)
			{
				m_array_actions[i] =enumerados.testado.movestraight;
			}else
			{
				m_array_actions[i] =enumerados.testado.stop;
			}
		}
	}
	void SimpleMovesBack()
	{
		for(int i = 0; i < tamarrayactions; i++)
		{
			if(i % 2 == 0)
			{
				m_array_actions[i] =enumerados.testado.movedown;
			}else
			{
				m_array_actions[i] =enumerados.testado.stop;
			}
		}
	}

	void MovesFreeEasy()
	{
		// Like the simple patterns, but each even slot draws its own direction.
		for(int i = 0; i < tamarrayactions; i++)
		{
			if(i % 2 == 0)
			{
				int random = UnityEngine.Random.Range(1,5);
				if(random == 1)
				{
					m_array_actions[i] =enumerados.testado.moveleft;
				}if(random == 2)
				{
					m_array_actions[i] =enumerados.testado.moveright;
				}if(random == 3)
				{
					m_array_actions[i] =enumerados.testado.movestraight;
				}if(random == 4)
				{
					m_array_actions[i] =enumerados.testado.movedown;
				}
			}else
			{
				m_array_actions[i] =enumerados.testado.stop;
			}
			
		}
		int random2 = UnityEngine.Random.Range(1,3);
	}

	void MovesNormal()
	{
		for(int i = 0; i < tamarrayactions; i++)
		{
			// Range 1 to 5, so about one step in five is a stop.
			int random = UnityEngine.Random.Range(1,6);
			if(random == 1)
			{
				m_array_actions[i] =enumerados.testado.moveleft;
			}if(random == 2)
			{
				m_array_actions[i] =enumerados.testado.moveright;
			}if(random == 3)
			{
				m_array_actions[i] =enumerados.testado.movestraight;
			}if(random == 4)
			{
				m_array_actions[i] =enumerados.testado.movedown;
			}if(random == 5)
			{
				m_array_actions[i] =enumerados.testado.stop;
			}
			
		}
		int random2 = UnityEngine.Random.Range(1,3);
	}
	void MovesHard()
	{
		// Hard never stops; every step is a move.
		for(int i = 0; i < tamarrayactions; i++)
		{
			int random = UnityEngine.Random.Range(1,5);
			if(random == 1)
			{
				m_array_actions[i] =enumerados.testado.moveleft;
			}if(random == 2)
			{
				m_array_actions[i] =enumerados.testado.moveright;
			}if(random == 3)
			{
				m_array_actions[i] =enumerados.testado.movestraight;
			}if(random == 4)
			{
				m_array_actions[i] =enumerados.testado.movedown;
			}
		}
		int random2 = UnityEngine.Random.Range(1,3);
		
	}
	void MovesUnleashed()
	{
		// Same moves as hard; unleashed differs by the 5x clip speed, which only ChangeDifficult
		// sets.
		for(int i = 0; i < tamarrayactions; i++)
		{
			int random = UnityEngine.Random.Range(1,5);
			if(random == 1)
			{
				m_array_actions[i] =enumerados.testado.moveleft;
			}if(random == 2)
			{
				m_array_actions[i] =enumerados.testado.moveright;
			}if(random == 3)
			{
				m_array_actions[i] =enumerados.testado.movestraight;
			}if(random == 4)
			{
				m_array_actions[i] =enumerados.testado.movedown;
			}
		}
	}

	private void setDifficult(enumerados.tdificultad difficult)
	{
		m_dificultad = difficult;
	}
	/// <summary>
	/// Switches level at run time. It stops the current step and resets counters and the guard so
	/// FixedUpdate starts afresh, then refills the array.
	/// </summary>
	public void  ChangeDifficult(enumerados.tdificultad newdifficult)
	{
		FaceExpression f = m_Face.gameObject.GetComponent("FaceExpression") as FaceExpression;
		// Called before m_dificultad is overwritten, so the face gets both the old and the new
		// level.
		f.DarExpresion(m_dificultad, newdifficult,false);
		m_pin.animation.Stop();
		// Stopping by name works because the coroutine was started with the same string.
		StopCoroutine("realizarMovimiento");
		invocarCorrutina = true;
		tiempoAcciones =0;
		indice=0;
		tiempoRegenerarArray =0;
		if(newdifficult != enumerados.tdificultad.unleashed)
		{
			// Every clip named here must exist on the pin's Animation.
			m_pin.animation["DodgeLeft"].speed = 1.0F;
			m_pin.animation["DodgeRight"].speed = 1.0F;
			m_pin.animation["JumpLeft"].speed = 1.0F;
			m_pin.animation["JumpFront"].speed = 1.0F;
			m_pin.animation["JumpRight"].speed = 1.0F;
			m_pin.animation["JumpBack"].speed = 1.0F;
			m_pin.animation["Breathing"].speed = 1.0F;
		}else
		{
			// Five times faster playback, while the waits in realizarMovimiento still use the
			// clips' unscaled lengths.
			m_pin.animation["DodgeLeft"].speed = 5.0F;
			m_pin.animation["DodgeRight"].speed = 5.0F;
			m_pin.animation["JumpLeft"].speed = 5.0F;
			m_pin.animation["JumpFront"].speed = 5.0F;
			m_pin.animation["JumpRight"].speed = 5.0F;
			m_pin.animation["JumpBack"].speed = 5.0F;
			m_pin.animation["Breathing"].speed = 5.0F;
		}
		m_dificultad = newdifficult;
		GiveMeMoreSteptsAI();
		GC.Collect();
	}
	
	/// <summary>
	/// Passes the current level as both old and new with surprise set, which starts the face's
	/// surprise coroutine.
	/// </summary>
	public void AsustarBolo()
	{
		FaceExpression f = m_Face.gameObject.GetComponent("FaceExpression") as FaceExpression;
		f.DarExpresion(m_dificultad, m_dificultad,true);
	}
	//each pin has a difficult level that defines the type of the pin and ,therefore, the actions of the pin, here it is assigned
	private enumerados.tdificultad obtenerPin()
	{
		// Pin1 to Pin10 read slots 0 to 9, so m_pins_IA needs ten entries; any other name keeps
		// normal.
		enumerados.tdificultad res = enumerados.tdificultad.normal;
		IA aux = m_PinsIntelligence.gameObject.GetComponent("IA") as IA;
		
		if(gameObject.name == "Pin1")
		{
			res = aux.m_pins_IA[0];
		}
		if(gameObject.name == "Pin2")
		{
			res = aux.m_pins_IA[1];
		}
		if(gameObject.name == "Pin3")
		{
			res = aux.m_pins_IA[2];
		}
		if(gameObject.name == "Pin4")
		{
			res = aux.m_pins_IA[3];
		}
		if(gameObject.name == "Pin5")
		{
			res = aux.m_pins_IA[4];
		}
		if(gameObject.name == "Pin6")
		{
			res = aux.m_pins_IA[5];
		}
		if(gameObject.name == "Pin7")
		{
			res = aux.m_pins_IA[6];
		}
		if(gameObject.name == "Pin8")
		{
			res = aux.m_pins_IA[7];
		}
		if(gameObject.name == "Pin9")
		{
			res = aux.m_pins_IA[8];
		}
		if(gameObject.name == "Pin10")
		{
			res = aux.m_pins_IA[9];
		}
		
		return res;
	}
	
	/// <summary>
	/// When this pin runs into another pin, that one is marked hit, freed from its constraints and
	/// pushed away from this pin with force 5 in radius 5.
	/// </summary>
	void OnCollisionEnter(Collision CollisionInfo)
	{
		if(CollisionInfo.collider.tag == "Pin")
		{
			Actions comprob = CollisionInfo.gameObject.GetComponent<Actions>();
			
			// Pin-tagged objects without Actions are ignored.
			if(comprob != null)
			{
				comprob.m_colisionCoche =true;
				
				// CollisionInfo.rigidbody is the other pin's body, not this one.
				CollisionInfo.rigidbody.constraints=RigidbodyConstraints.None;
				CollisionInfo.rigidbody.AddExplosionForce(5 ,this.gameObject.transform.position ,5 );
			}
		}
	}
	
}
