/*
 * Applies the effect of whichever node the player has just reached, and runs the timed effects
 * that follow. When another script sets manageNodes, the next Update reads the name of
 * movePlayer.target. Colour nodes are pushed into the three-slot Storage history. Effect nodes
 * consume that history through checkColors, whose count sets the strength or duration, and then
 * ClearColors empties it. Timed effects live in the parallel lists activeNodes and activeTimers,
 * which Update counts down and undoes on expiry; spezialEffects drives the per-frame visuals and
 * the beam's jumps between anchors. Most state is static and shared with movePlayer, CamFollow and
 * CreateAnchorPoint, so Reset restores it between runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class NodeManager : MonoBehaviour
{
	

	/// <summary>
	/// Interval between shield blink toggles once fewer than 3 seconds of shield remain; it shrinks
	/// by 0.05 per toggle down to 0.2, and timerShield counts down to the next toggle.
	/// </summary>
	private static float timerShieldLimit;
	private static float timerShield;
	
	/// <summary>
	/// Set to 1 at start and on expiry; spezialEffects decreases it each frame while the
	/// speedtemper effect is active.
	/// </summary>
	public static float timerSpeedtemper; 
	/// <summary>
	/// Rotation level, clamped by the plus and minus branches to -2..3; each level maps to a
	/// CamFollow.CamRotSpeed, so the starting level 1 gives 0.1.
	/// </summary>
	public static int iRot;
	/// <summary>
	/// History of the last three colour node names, newest at index 0, with string.Empty marking a
	/// free slot; it must hold exactly three entries because the code indexes slots 0 to 2
	/// directly.
	/// </summary>
	public static List<string> Storage= new List<string>();
	/// <summary>
	/// Parallel to activeTimers: an entry at one index belongs to the same effect, and each name
	/// appears at most once because every Add is guarded by Contains.
	/// </summary>
	public static List<string> activeNodes = new List<string>();
	
	private static List<float> activeTimers = new List<float>();
	
	/// <summary>
	/// The speedtemper timer only runs down while this is true; expiry sets it back to false.
	/// </summary>
	public static bool maySpeedtemper = false;
	/// <summary>
	/// Blink clock for the speedtemper effect: it counts down from 0.2 and is reset with a beep
	/// each time it reaches zero.
	/// </summary>
	public static float speedtemperBlink = 0.2f;
	
	public static bool mayFindNewBeamPos = false;
	/// <summary>
	/// False while the player is still flying toward the beam node, and true during the jumping
	/// phase that follows.
	/// </summary>
	public static bool movedToTarget = false;
	
	/// <summary>
	/// The zero vector serves as "no beam point yet" in spezialEffects and findBeamPoint.
	/// </summary>
	public static Vector3 nextBeamPos;
	/// <summary>
	/// The beam node that started the beam; the approach phase measures the distance to it.
	/// </summary>
	private static GameObject target;
	
	public GameObject quad;
	public GameObject shield;
	public GameObject player;
	
	private AudioClip beamSound;
	private AudioClip speedtemper;
	/// <summary>
	/// Direction of the shield's alpha pulse; it flips at alpha 0.98 and at 0.5.
	/// </summary>
	private bool ShieldfadeOut;
	
	public static bool manageNodes = false;
	/// <summary>
	/// Running total of the colour counts consumed by ClearColors.
	/// </summary>
	public static int ColorCounter = 0;
	
	public GameObject trailGO;
	
	/// <summary>
	/// Seconds of trail fade left after a beam ends; -1 means no fade is running, and beam expiry
	/// sets it to 1.7.
	/// </summary>
	private float BeamfadeOut=-1;
	
	public GameObject beamPic;
	private AudioClip SoundRotation;
	private AudioClip SoundShield;
	
	// Use this for initialization
	void Start ()
	{	
		// Mirrors Reset for the static state, and additionally loads the clips and hides the
		// shield, trail and beam picture.
		iRot=1;
		SoundRotation=Resources.Load("Materials/sound/cam_rotate",typeof(AudioClip)) as AudioClip;
		speedtemper=Resources.Load("Materials/sound/mellopwbeep",typeof(AudioClip)) as AudioClip;
		beamSound = Resources.Load("Materials/sound/beaming", typeof(AudioClip)) as AudioClip;
		
		speedtemperBlink = 0.2f;
		
		timerSpeedtemper = 1f;
		timerShieldLimit = 0.4f;
		timerShield = timerShieldLimit;
		
		Storage.Clear();
		Storage.Add(string.Empty);
		Storage.Add(string.Empty);
		Storage.Add(string.Empty);
		
		shield.GetComponent<SpriteRenderer>().enabled=false;
		trailGO.GetComponent<TrailRenderer>().enabled=false;
		beamPic.GetComponent<SpriteRenderer>().enabled=false;
		shield.GetComponent<AudioSource>().enabled=false;
	}
	
	/// <summary>
	/// Restores the static gameplay state between runs; being static, it does not touch any
	/// instance's renderers.
	/// </summary>
	public static void Reset(){
		
		iRot=1;
		manageNodes = false;
		maySpeedtemper = false;
		
		timerSpeedtemper = 1f;
		
		timerShieldLimit = 0.4f;
		timerShield = timerShieldLimit;
		
		// Three empty slots keep the direct Storage[0..2] indexing valid.
		Storage.Clear();
		Storage.Add(string.Empty);
		Storage.Add(string.Empty);
		Storage.Add(string.Empty);
		
		activeNodes.Clear();
		activeTimers.Clear();
	}
	
	/// <summary>
	/// Because localString is reassigned, a random node resolves to a concrete type first and then
	/// runs through the same name checks below.
	/// </summary>
	private void ManageNodes()
	{
		string localString = movePlayer.target.name;
		
		if (localString == "node_random")
		{
			// The upper bound is exclusive, so the result is 0..7. Case 7 flips the rotation
			// direction directly and keeps the node_random name.
			int randomInt = Random.Range (0,8);
			switch (randomInt)
		  	{
			  case 0:
		  		localString = "node_barrier_breacher";
			    break;
			  case 1:
			    localString = "node_shield";
			    break;
			  case 2:
			    localString = "node_speedtemper";
			    break;
			  case 3:
			    localString = "node_beam";
			    break;
			  case 4:
			    localString = "node_mirror";
			    break;
			  case 5:
			    localString = "node_plusrotation";
			    break;
			  case 6:
			    localString = "node_minusrotation";
			    break;
			  case 7:
			    // Negation mirrors the level: 2 becomes -2 and -2 becomes 2. Level 3 would become
			    // -3, which lies outside the table, so it is pulled back to -2; level 0 stays 0.
			    iRot*=-1;
			    if (iRot==-3){iRot=-2;}
			    AudioSource.PlayClipAtPoint(SoundRotation,new Vector3(0,0,-500),0.3f);
			    switch(iRot)
		  		{
			  	case -2:
			    	CamFollow.CamRotSpeed=-0.6f;
			    	break;
			  	case -1:
			    	CamFollow.CamRotSpeed=-0.3f;
			    	break;
			  	case 0:
			    	CamFollow.CamRotSpeed=-0.1f;
			    	break;			
			  	case 1:
			    	CamFollow.CamRotSpeed=0.1f;
			    	break;
			  	case 2:
			    	CamFollow.CamRotSpeed=0.3f;
			    	break;
			  	case 3:
			    	CamFollow.CamRotSpeed=0.6f;
			    	break;
		  		}
		  		// Consumes the stored colours even though their count does not change this
		  		// rotation.
		  		ClearColors();
			    break;
		  	}
		  	// Renames the node and swaps its sprite, so it shows what it became; the texture path
		  	// is built from the new name.
		  	movePlayer.target.name = localString;
		  	Texture2D texture = Resources.Load ("Materials/" + localString) as Texture2D;
      	  	SpriteRenderer spriteRenderer = movePlayer.target.GetComponent<SpriteRenderer>();
			spriteRenderer.sprite = Sprite.Create(texture, new Rect(0,0,texture.width,texture.height),new Vector2(0.5f,0.5f));
		}
		
		// Adds the colour count to the level. For example, level 1 with two matching colours gives
		// 3 and a speed of 0.6; with no colours it adds 0 and only reapplies the speed.
		if (localString == "node_plusrotation")
		{
			iRot+=checkColors();
		    if (iRot>=3){iRot=3;}
		    switch(iRot)
		  	{
			  	case -2:
			    	CamFollow.CamRotSpeed=-0.6f;
			    	break;
			  	case -1:
			    	CamFollow.CamRotSpeed=-0.3f;
			    	break;
			  	case 0:
			    	CamFollow.CamRotSpeed=-0.1f;
			    	break;			
			  	case 1:
			    	CamFollow.CamRotSpeed=0.1f;
			    	break;
			  	case 2:
			    	CamFollow.CamRotSpeed=0.3f;
			    	break;
			  	case 3:
			    	CamFollow.CamRotSpeed=0.6f;
			    	break;
		  	}
		  	ClearColors();
						
		}
			
		// For example, level 1 minus three matching colours gives -2 and a speed of -0.6.
		if (localString == "node_minusrotation")
		{
			iRot-=checkColors();
		    if (iRot<=-2){iRot=-2;}
		    switch(iRot)
		  	{
			  	case -2:
			    	CamFollow.CamRotSpeed=-0.6f;
			    	break;
			  	case -1:
			    	CamFollow.CamRotSpeed=-0.3f;
			    	break;
			  	case 0:
			    	CamFollow.CamRotSpeed=-0.1f;
			    	break;			
			  	case 1:
			    	CamFollow.CamRotSpeed=0.1f;
			    	break;
			  	case 2:
			    	CamFollow.CamRotSpeed=0.3f;
			    	break;
			  	case 3:
			    	CamFollow.CamRotSpeed=0.6f;
			    	break;
		  	}
		  	ClearColors();
		}
		
		// Shifts the history one slot, so the oldest colour falls out of slot 2 and the new one
		// enters slot 0.
		if (localString == "node_blue" || localString == "node_red" || localString == "node_green")
		{
			if (Storage[1] != null)
			{
				Storage[2] = Storage[1];
			}
			if (Storage[0] != null)
			{
				Storage[1] = Storage[0];
			}
			Storage[0] = localString;
		}
		else if (localString == "node_barrier_breacher")
		{
			// Adds 0.4 only while the value is still at most 1.6, so growth stops once it passes
			// 1.6.
			if (Collision.maxInvinTime <=1.6){Collision.maxInvinTime+=0.4f;}
		}
		else
		{
			if (localString == "node_shield")
			{
				if (activeNodes.Contains("node_shield"))
				{
					if (checkColors()!=0)
					{
						// A refresh only lengthens the shield. Two matching colours give 4 + 2*1 =
						// 6 seconds, and a shield with 7 seconds left keeps its 7.
						int indexOfActiveNode = activeNodes.IndexOf("node_shield");
					
						if (activeTimers[indexOfActiveNode] < 4 + 2*(checkColors()-1))
						{
							activeTimers[indexOfActiveNode] = 4 + 2*(checkColors()-1);
						}
						shield.GetComponent<AudioSource>().enabled=true;
					}
				}
				else
				{
					if (checkColors()!=0)
					{
						activeNodes.Add("node_shield");
						// Worked values for a new shield: a count of 1 gives 5 seconds and a count
						// of 2 gives 7.
						activeTimers.Add(4 + 2*checkColors()-1);
						shield.GetComponent<AudioSource>().enabled=true;
					}
				}			
				// Runs even when no colour was stored, so a colourless pickup has no effect and
				// leaves the history empty.
				ClearColors();
				
				// Restarts the blink cadence at its slowest interval.
				timerShield = 0.4f;
				timerShieldLimit=  0.4f;
			
			}
			
			if (localString == "node_speedtemper")
			{
				if (activeNodes.Contains("node_speedtemper"))
				{
					if (checkColors()!=0)
					{
						
						int indexOfActiveNode = activeNodes.IndexOf("node_speedtemper");
					
						// Overwrites rather than extends: a count of 1 gives 4.5 seconds and 3
						// gives 7.5, even if more time was left.
						activeTimers[indexOfActiveNode] = 4.5f + 1.5f*(checkColors()-1);
					
					}
				}
				else
				{
					if (checkColors()!=0)
					{
						activeNodes.Add("node_speedtemper");
						activeTimers.Add(4.5f + 1.5f*(checkColors()-1));
					}
				}
				
				ClearColors();
			
			}
			
			if (localString == "node_mirror")
			{
				if (activeNodes.Contains("node_mirror"))
				{
					if (checkColors()!=0)
					{
						int indexOfActiveNode = activeNodes.IndexOf("node_mirror");
					
						// A count of 1 gives 2 seconds and 3 gives 6; this overwrites the
						// remaining time.
						activeTimers[indexOfActiveNode] = 2 + 2*(checkColors()-1);
					}
				}
				else
				{
					if (checkColors()!=0)
					{
						activeNodes.Add("node_mirror");
						activeTimers.Add(2 + 2*(checkColors()-1));
					}
				}
				
				ClearColors();
			
			}
			// Without stored colours nothing happens here, and the colour history is kept.
			if (localString == "node_beam" && checkColors()!=0)
			{
				
				target = movePlayer.target;
				
				if (activeNodes.Contains("node_beam"))
				{
					int indexOfActiveNode = activeNodes.IndexOf("node_beam");
				
					// Five seconds per matching colour, keeping the longer time if the beam is
					// already running.
					if (activeTimers[indexOfActiveNode] < 5*checkColors())
					{
						activeTimers[indexOfActiveNode] = 5*checkColors();
					}
				}
				else
				{
					if (checkColors()!=0)
					{
						activeNodes.Add("node_beam");
						activeTimers.Add(5*checkColors());
					}
				}
				// Starts the approach phase: the player heads for the beam node at 0.1, and
				// spezialEffects speeds it up until the node is reached.
				movedToTarget = false;
				suicide.maxlive = 0;
				movePlayer.dir = target.transform.position - player.transform.position;
				
				movePlayer.speed = 0.1f;
				CreateAnchorPoint.timer = 10;
				ClearColors();
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{	
		
		
		trailGO.transform.position = Vector3.Lerp(trailGO.transform.position, player.transform.position, 0.5f);
		
		// A one-shot request: it is handled at most once and cleared every frame.
		if (manageNodes)
		{
			ManageNodes();
		}
		manageNodes = false;
		
		trailGO.transform.position = player.transform.position + movePlayer.dir*1f;
		
		// Shield time runs down every frame, mirror time only while the player is not spinning,
		// and speedtemper time only while maySpeedtemper is set and the player is not spinning.
		// Beam time is not counted here; spezialEffects takes one second per jump.
		for (int index = 0; index < activeNodes.Count; index++)
		{
			
			if (activeTimers[index]>=0&&activeNodes[index]!="node_speedtemper"&&activeNodes[index]!="node_beam"&&activeNodes[index]!="node_mirror")
			{
				activeTimers[index] -= Time.deltaTime;
			}
			if (activeTimers[index]>=0&&activeNodes[index]=="node_mirror"&&!movePlayer.bSpin)
			{
				activeTimers[index] -= Time.deltaTime;
			}
			if (activeTimers[index]>=0&&activeNodes[index]=="node_speedtemper"&&maySpeedtemper&&!movePlayer.bSpin)
			{
				activeTimers[index] -= Time.deltaTime;
			}
			
			
			// On expiry the effect is undone, both lists lose the same index, and the index steps
			// back so the entry shifted into this slot is not skipped.
			if (activeTimers[index] <= 0)
			{
				if (activeNodes[index] == "node_speedtemper"){
					
					maySpeedtemper = false;
					timerSpeedtemper = 1f;
				}
				
				if (activeNodes[index] == "node_beam")
				{
					// Ends the beam by restoring upward flight at 0.5, clearing the target so a
					// new one is searched, re-enabling the tail and line renderer, clearing nearby
					// anchors and starting a 1.7-second trail fade.
					movePlayer.dir = new Vector3(0f, 1f, 0f);
					movePlayer.speed = 0.5f;
					player.transform.rotation = Quaternion.identity;
					BeamfadeOut=1.7f;
					movePlayer.target = null;
					movePlayer.mayRenderUseless = false;
					movePlayer.maySearch = true;
					movePlayer.radius = 0;
					movePlayer.bSpin = false;
					nextBeamPos = new Vector3(0,0,0);
					CreateAnchorPoint.timer = 4;
					deleteNodesAfterBeam();
					quad.GetComponentInChildren<TailTrailSine>().enabled=true;
					quad.GetComponentInChildren<TailSegment>().enabled=true;
					quad.GetComponentInChildren<TailTrailOffset>().enabled=true;
					player.GetComponent<LineRenderer>().enabled = true;
					quad.GetComponentInChildren<SpriteRenderer>().enabled=true;
					suicide.maxlive = 0.35f;
					movePlayer.target = null;
					movePlayer.maySearch = true;
					movePlayer.bSpin = false;
				}
				if (activeNodes[index] == "node_shield")
				{
					timerShield = 0.4f;
					timerShieldLimit=  0.4f;
					shield.GetComponent<SpriteRenderer>().enabled=false;
					shield.GetComponent<AudioSource>().enabled=false;
				}
				
				if (activeNodes[index] == "node_speedtemper")
				{
					timerSpeedtemper = 1f;
					player.GetComponent<SpriteRenderer>().material.color =Color.white;
				
				}
				
				activeNodes.RemoveAt(index);
				activeTimers.RemoveAt(index);
				index -= 1;
			}
		}
		
		// Fade amounts are per frame, not scaled by time. The else branch resets and hides the
		// trail every idle frame, including during a beam; spezialEffects runs afterwards and
		// re-enables the trail while the beam is active.
		if (BeamfadeOut>=0)
		{
			BeamfadeOut-=Time.deltaTime;
			player.GetComponent<TrailRenderer>().startWidth-=0.009f;
			player.GetComponent<TrailRenderer>().endWidth-=0.001f;
			player.GetComponent<TrailRenderer>().time-=0.008f;
			trailGO.GetComponent<TrailRenderer>().enabled=false;
			beamPic.transform.localScale = new Vector3(beamPic.transform.localScale.x-0.008f,1,1);
		}
		else
		{
			player.GetComponent<TrailRenderer>().startWidth=1f;
			player.GetComponent<TrailRenderer>().endWidth=0.2f;
			player.GetComponent<TrailRenderer>().time=1f;
			beamPic.GetComponent<SpriteRenderer>().enabled=false;
			beamPic.transform.localScale = new Vector3(1,1,1);
			player.GetComponent<TrailRenderer>().enabled=false;
			BeamfadeOut=-1;
		}
		
		
		
		// Runs after expiry, so an effect removed this frame gets no visuals.
		spezialEffects();
	}
	
	/// <summary>
	/// Returns the count of the most common colour among the three Storage slots, or 0 when all
	/// slots are empty. Example: red, red, blue gives 2; red, blue, green gives 1; red, red, red
	/// gives 3, in any order of the slots.
	/// </summary>
	private static int checkColors()
	{
		int localReturn = 0;
		
		
		foreach(string storageNode1 in Storage)
		{
			if (storageNode1 != string.Empty)
			{
				int localCounterColor = 0;
				
				foreach(string storageNode2 in Storage)
				{
					if (storageNode1 == storageNode2)
					{
						localCounterColor += 1;
					}		
				}
				
				if (localCounterColor >= localReturn)
				{
					localReturn = localCounterColor;
				}
				
			}
		}	
		return localReturn;
	}
	
	private void spezialEffects()
	{		
		
		if (activeNodes.Contains("node_beam"))
		{
			// The jumping phase hides the tail, flies at 0.8 and steers toward nextBeamPos.
			if (movedToTarget)
			{
				int indexOfActiveNode = activeNodes.IndexOf("node_beam");
				
				player.GetComponent<TrailRenderer>().enabled=true;
				player.GetComponent<LineRenderer>().enabled = false;
				trailGO.GetComponent<TrailRenderer>().enabled=true;
				quad.GetComponentInChildren<TailTrailSine>().enabled=false;
				quad.GetComponentInChildren<TailSegment>().enabled=false;
				quad.GetComponentInChildren<TailTrailOffset>().enabled=false;
				beamPic.GetComponent<SpriteRenderer>().enabled=true;
				movePlayer.speed = 0.8f;
				// Until a point is set, the player keeps its direction.
				if (nextBeamPos != new Vector3(0,0,0)) movePlayer.dir = nextBeamPos - player.transform.position;
				// A beam point counts as reached once it is within this frame's step.
				if (movePlayer.dir.magnitude <= movePlayer.speed) mayFindNewBeamPos = true;
				
				if (nextBeamPos == new Vector3(0,0,0) || mayFindNewBeamPos)
				{
					if (nextBeamPos != new Vector3(0,0,0))
					{
						// Sound and vibration play only on reaching a real point, not on the first
						// pick or on a retry.
						AudioSource.PlayClipAtPoint(beamSound,nextBeamPos,0.2f);
						if (OptionsMenu.Vib)
						{
							Handheld.Vibrate();
						}	
					}
					
					nextBeamPos = findBeamPoint();
					
					mayFindNewBeamPos = false;
					// Each new beam point costs one second of beam time, so a 5-second beam allows
					// about five jumps; a retry that finds none costs nothing.
					if (nextBeamPos != new Vector3(0,0,0)) activeTimers[indexOfActiveNode] -= 1;
				}
			}
			else
			{
				// The approach phase speeds up by 0.005 per frame, e.g. from 0.1 to 0.2 in 20
				// frames; the node counts as reached once it lies within one step.
				movePlayer.speed +=0.005f;
				movedToTarget = Vector3.Magnitude(target.transform.position - player.transform.position) <= movePlayer.speed;
			}
		}
		
		// Alpha pulses between about 0.5 and 0.98 at 0.02 per frame.
		if (activeNodes.Contains("node_shield") && !movePlayer.dead)
		{
			int indexOfActiveNode = activeNodes.IndexOf("node_shield");
			
			if (shield.GetComponent<SpriteRenderer>().color.a >= 0.98f)
			{
				ShieldfadeOut = true;
			}
			if (shield.GetComponent<SpriteRenderer>().color.a <= 0.5f)
			{
				ShieldfadeOut = false;
			}
			
			if (ShieldfadeOut)
			{
				shield.GetComponent<SpriteRenderer>().color = new Color(1,1,1,shield.GetComponent<SpriteRenderer>().color.a - 0.02f);
			}
			else
			{
				shield.GetComponent<SpriteRenderer>().color = new Color(1,1,1,shield.GetComponent<SpriteRenderer>().color.a + 0.02f);
			}
			
			// Under 3 seconds the shield blinks. The toggle interval runs about 0.4, 0.35, 0.3,
			// 0.25 and then stays near 0.2.
			if (activeTimers[indexOfActiveNode] <3){
				timerShield -= Time.deltaTime;
				if (timerShield <= 0 && !movePlayer.dead)
				{
					
					shield.GetComponent<SpriteRenderer>().enabled = !shield.GetComponent<SpriteRenderer>().enabled;
					
					if (timerShieldLimit <= 0.2)
					{
						timerShieldLimit = 0.2f;
					}
					else
					{
						timerShieldLimit -= 0.05f;
					}
					timerShield = timerShieldLimit;
					
				}
			}
			else
			{
				shield.GetComponent<SpriteRenderer>().enabled = true;
			}
		}
		
		if (activeNodes.Contains("node_speedtemper"))
		{
			speedtemperBlink -= Time.deltaTime;
			timerSpeedtemper -= Time.deltaTime;
			// The fractional part is above 0.1 during the first half of each 0.2 cycle, so the
			// player shows magenta for about 0.1 seconds and then white (0.15 gives magenta, 0.05
			// gives white).
			if (speedtemperBlink - (int)speedtemperBlink > 0.1f)
			{
				player.GetComponent<SpriteRenderer>().material.color =Color.magenta;
			}
			else
			{
				player.GetComponent<SpriteRenderer>().material.color =Color.white;
			}
			
			if (speedtemperBlink <= 0)
			{
				speedtemperBlink = 0.2f;
				AudioSource.PlayClipAtPoint(speedtemper,new Vector3(0,0,-500));
			}
		}
		
	}
	
	
	/// <summary>
	/// Returns the position of the last anchor in the list lying 5 to 25 units above the player, at
	/// any x, or the zero vector if there is none.
	/// </summary>
	private Vector3 findBeamPoint()
	{
		Vector3 localReturn = new Vector3(0f,0f,0f);
		
		foreach(GameObject node in CreateAnchorPoint.lAncors)
		{
			if (node.transform.position.y >= player.transform.position.y + 5)
			{
				if (node.transform.position.y <= player.transform.position.y + 25)
				{
					localReturn = node.transform.position;
					
				}
			}
		}
		return localReturn;
	}
	
	/// <summary>
	/// Adds the count before wiping the slots, e.g. red, red, blue adds 2 to ColorCounter.
	/// </summary>
	private void ClearColors()
	{	
		ColorCounter += checkColors();
		
		Storage[0] = string.Empty;
		Storage[1] = string.Empty;
		Storage[2] = string.Empty;
		
	}
	
	/// <summary>
	/// Removes anchors within a fifth of GameSize.x to either side of the player, from its height
	/// up to six GameSize.y above it; the index steps back after each removal.
	/// </summary>
	public void deleteNodesAfterBeam()
	{
		for (int index = 0; index < CreateAnchorPoint.lAncors.Count; index++)
		{
			if (CreateAnchorPoint.lAncors[index].transform.position.x <= player.transform.position.x + CamFollow.GameSize.x/5)
			{
				if (CreateAnchorPoint.lAncors[index].transform.position.x >= player.transform.position.x - CamFollow.GameSize.x/5)
				{
					if (CreateAnchorPoint.lAncors[index].transform.position.y >= player.transform.position.y)
					{
						if (CreateAnchorPoint.lAncors[index].transform.position.y <= player.transform.position.y + CamFollow.GameSize.y*6)
						{
							// Destroy takes effect at the end of the frame, while RemoveAt drops
							// the list reference at once.
							Object.Destroy(CreateAnchorPoint.lAncors[index]);
							CreateAnchorPoint.lAncors.RemoveAt(index);
							index -= 1;
						}
					}
				}
			}
		
		}
	}

}
