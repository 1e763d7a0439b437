/*
 * Lets the player drag this object with the mouse; on release it either drops into a target or
 * slides back to its home position. Targets are the objects carrying TargetTag. A drop succeeds
 * only while this object's animator is in stage 2 and the first overlapping target has an empty
 * Bep slot and is in stage 1 or lower. After a successful drop the object is hidden and handed to
 * that Bep. Otherwise Update moves it home until it comes within 0.1 units.
 */
using UnityEngine;
using System.Collections;

public class Drag : MonoBehaviour {
	/// <summary>
	/// Targets are looked up once in Awake with this tag, so objects tagged later are missed.
	/// </summary>
	public string TargetTag="bep";
	/// <summary>
	/// Set by a successful drop; while true, dragging and the return move stop. SelfD clears it.
	/// </summary>
	public bool onGoal;
	public GameObject[] targets;
	//---
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the pointer at press time, so the object keeps its
	/// grip point instead of jumping to the pointer.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Home position, captured in Start and again by Reset.
	/// </summary>
	private Vector3 thingStartPosition;
	public float speedMoveBack = 30;
	
	/// <summary>
	/// True while Update is pulling the object home.
	/// </summary>
	private bool onMove;
	
	private bool onTouch;
	
	/// <summary>
	/// Drop position and bounds recorded on release and exposed through the getters.
	/// </summary>
	private Vector3 dropPotision;
	private Bounds dropBounds;
	
	void Awake()
	{
		targets= GameObject.FindGameObjectsWithTag(TargetTag);
	}
	
	// Use this for initialization
	void Start () {
		
		 thingStartPosition = transform.position;
		 
		 dropBounds = gameObject.transform.collider2D.bounds;
		 
		 dropPotision = transform.position;
	
		
	}
	
	/// <summary>
	/// Re-captures home, bounds and drop position from the current transform, as Start does.
	/// </summary>
	public void Reset()
	{
		 thingStartPosition = transform.position;
		 dropBounds = gameObject.transform.collider2D.bounds;
		 dropPotision = transform.position;
	}
	
	/// <summary>
	/// True once the object is more than 2 world units from home.
	/// </summary>
	public bool checkThingInAction()
	{	
		if(Vector3.Distance(transform.position,thingStartPosition)>2)
			{
				return true;
			}
		return false;
	}


	
	
	/// <summary>
	/// True within 0.1 units of home. Update uses it to end the return; MoveTowards lands exactly
	/// on home, so it always triggers.
	/// </summary>
	bool checkDestroy()
	{
		if(Vector3.Distance(transform.position,thingStartPosition)<0.1f)
		{
			return true;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
		if(onMove)
		{
			if(!onGoal)
			transform.position = Vector3.MoveTowards(transform.position,thingStartPosition, speedMoveBack * Time.deltaTime);
			
			
			if(checkDestroy())
			{
				
				// Turns back on the collider that OnMouseDown or doMouseUp switched off for tags
				// other than "bep".
				collider2D.enabled = true;
				transform.position = thingStartPosition;
				onMove = false;
			}
		}
	}
	
	/// <summary>
	/// Cancels the return and the goal state, and snaps the object home at once.
	/// </summary>
	public void SelfD()
	{
		onMove = false;
		onGoal = false;
		
		transform.position = thingStartPosition;
		
	}
	
	void OnMouseDown()
	{
		if(!this.enabled)
		    return;		
		
		// For any tag other than "bep" the collider is off while dragging.
		if(!TargetTag.Equals("bep"))
		    collider2D.enabled = false;
		    
		onTouch = true;
		onMove = false;
		// screenPoint is never assigned in this class, so it passes z 0 to ScreenToWorldPoint.
		offset = transform.position - 
		Camera.main.ScreenToWorldPoint (new Vector3(
		                                Input.mousePosition.x, Input.mousePosition.y, 
		                                screenPoint.z));
	}
	
	void OnMouseDrag()
	{
		if(!this.enabled)
		    return;
		
		// No dragging while time scale is 0, as during DialogExitAddon.
		if(Time.timeScale==0)
		    return;
		
		onTouch = true;
		
			if(!onGoal)
			{
			
				onMove = false;
				Vector3 mousePoint = new Vector3 (
					Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 objPos = 
					Camera.main.ScreenToWorldPoint (
						mousePoint) + offset;
				transform.position = objPos; 
			}
			else
			{
				onMove = false;
			}
		
		
	}
	
	void OnMouseUp()
	{
		if(!this.enabled)
		    return;
		    
		dropPotision =  transform.position;
		dropBounds= gameObject.transform.collider2D.bounds;
		
		onTouch = false;
		// Only an item in stage 2 is tested against targets; any other stage goes straight to the
		// return logic.
		if(GetComponent<Animator>().GetInteger("stage").Equals(2))
		{
			//check intersect
			foreach(GameObject g in targets)
		{		
			Debug.Log(g.name);
			
			if(g.collider2D != null)
			{
			Debug.Log(g.collider2D.bounds);
			// Only the first overlapping target counts. If it already holds an item or is past
			// stage 1, the search ends without placing.
			if( this.collider2D.bounds.Intersects(g.collider2D.bounds))
			{
				Debug.Log("BEP va cham:"+g.name);
				if(g.GetComponent<Bep>().banhTrongBep != null)
					{
						//has banh in object
						break;
					}
					if(g.GetComponent<Animator>().GetInteger("stage") >1)
					{
						//bep dang bi du
						break;
					}
				// Marks this item placed, sets it to stage 3, stores it in the target's Bep,
				// detaches and hides it, then sets the target to stage 2. After that the target
				// refuses further drops.
				onGoal = true;
				
				GetComponent<Animator>().SetInteger("stage",3);
				
				
				g.GetComponent<Bep>().banhTrongBep = this.gameObject;
					this.gameObject.transform.parent =null;
					this.gameObject.SetActive(false);
				
				g.GetComponent<Animator>().SetInteger("stage",2);
				break;
			}
			else
			{
				Debug.Log("BEP ko va cham:"+g.name);
			}
			}
			
		}
		}
		
		// An inactive object cannot start a coroutine, hence the activeSelf check. Non-"bep" tags
		// get the delayed return; "bep" starts returning at once.
		if(!TargetTag.Equals("bep"))
		{
			if(this.gameObject.activeSelf)
			    StartCoroutine(doMouseUp());
		}
		else
		    onMove = true;
	}
	
	public bool isOnTouch()
	{
		return onTouch;
	}
	
	
	public Bounds getDropBounds()
	{
		return dropBounds;
	}
	
	public Vector3 getDropPotision()
	{
		return dropPotision;
	}
	
	
	
	/// <summary>
	/// Keeps the collider on for 0.5 s of scaled time while holding still, then turns it off and
	/// starts the return. Update turns it on again on arrival.
	/// </summary>
	IEnumerator doMouseUp()
	{
		onMove=false;
		collider2D.enabled = true;
		
		yield return new WaitForSeconds(0.5f);
		
		collider2D.enabled = false;
		onMove = true;
	}
}
