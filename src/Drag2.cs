/*
 * Dragging this object's collider moves a separate thing rather than this object. On release,
 * thing moves toward this object's position at speedMoveBack per second and stops once within 2
 * units. When destroyWhenEndMove is set, it then jumps to the position thing had at Start.
 */
using UnityEngine;

public class Drag2 : MonoBehaviour {
	
	//---
	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 thingStartPosition;
	public GameObject thing;
	public float speedMoveBack = 30;
	public bool destroyWhenEndMove;
	private bool onMove;
	
	private bool onDestroy;
	
	// Use this for initialization
	void Start () {
		 // Home is captured once; nothing here updates it later.
		 thingStartPosition = thing.transform.position;
	}
	
	
	public bool checkThingInAction()
	{	
		if(Vector3.Distance(thing.transform.position,thingStartPosition)>2)
			{
				return true;
			}
		return false;
	}
	
	bool checkDestroy()
	{
		// Compares thing with this object, not with thingStartPosition, so the pull ends about 2
		// units short unless destroyWhenEndMove snaps it.
		if(Vector3.Distance(thing.transform.position,transform.position)<2)
		{
			return true;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
		if(onMove)
		{
			if(!onDestroy)
			thing.transform.position = Vector3.MoveTowards(thing.transform.position,transform.position, speedMoveBack * Time.deltaTime);
			
			
			if(checkDestroy())
			{
				Debug.Log("potision = nhau");
				onMove = false;
				if(destroyWhenEndMove)
				thing.transform.position = thingStartPosition;
			}
		}
	}
	
	public void SelfD()
	{
		onMove = false;
		// Blocks both the drag and the pull until the next press clears it.
		onDestroy = true;
		
		thing.transform.position = thingStartPosition;
		
	}
	
	void OnMouseDown()
	{
	
		onDestroy = false;
		onMove = false;
		// The offset is taken from this object, not thing, so while dragging, thing sits at this
		// object's position plus however far the pointer has moved since the press.
		offset = transform.position - 
		Camera.main.ScreenToWorldPoint (new Vector3(
		                                Input.mousePosition.x, Input.mousePosition.y, 
		                                screenPoint.z));
	}
	
	void OnMouseDrag()
	{
			if(!onDestroy)
			{
				onMove = false;
				Vector3 mousePoint = new Vector3 (
					Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 objPos = 
					Camera.main.ScreenToWorldPoint (
						mousePoint) + offset;
				thing.transform.position = objPos; 
			}
			else
			{
				onMove = false;
			}
		
		
	}
	
	void OnMouseUp()
	{

		// Each release starts the pull, even after SelfD. While onDestroy stays true, Update does
		// not move thing.
		onMove = true;
	}
}
