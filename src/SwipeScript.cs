/*
 * Base class that turns quick touch swipes into calls to one of four virtual hooks. Subclasses
 * override the hooks and may set NewPotision, which Update eases the object toward every frame.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {

	
	private Vector2 fingerStartPos = Vector2.zero;

	private bool isSwipe = false;

	/// <summary>
	/// A swipe must travel more than 50 screen pixels.
	/// </summary>
	private float minSwipeDist = 50.0f;
	
	/// <summary>
	/// It must also finish in under 0.5 seconds.
	/// </summary>
	private float maxSwipeTime = 0.5f;
	
	private float fingerStartTime;
	
	protected Vector3 NewPotision;


	void Start () {

		NewPotision = transform.position;
	}
	
	
	/// <summary>
	/// Lerping by 10*deltaTime closes about a sixth of the remaining gap per frame at 60 fps.
	/// </summary>
	void Update () { 
		
		//change position
		transform.position = Vector3.Lerp(transform.position,NewPotision,10*Time.deltaTime);
		
		
		if (Input.touchCount > 0) {

			// All touches share one start position and time, so with several fingers the latest
			// Began overwrites them.
			foreach (Touch touch in Input.touches) {

				switch (touch.phase) {


				
				case TouchPhase.Began :
					
				isSwipe = true;

				fingerStartTime = Time.time;

				fingerStartPos = touch.position;

				break;

				
				case TouchPhase.Canceled :
					
				isSwipe = false;
				break;

				
				case TouchPhase.Ended :

				float gestureTime = Time.time - fingerStartTime;

				float gestureDist = (touch.position - fingerStartPos).magnitude;
				
				if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {

				Vector2 direction = touch.position - fingerStartPos;

				Vector2 swipeType = Vector2.zero;

				// The larger axis wins; for example, a move of (80, -30) pixels counts as a swipe
				// right. Only one of swipeType's components is non-zero, so exactly one hook
				// fires.
				if (Mathf.Abs (direction.x) > Mathf.Abs (direction.y)) {

				// the swipe is horizontal:

				swipeType = Vector2.right * Mathf.Sign (direction.x);

				}

				else{

				// the swipe is vertical:

				swipeType = Vector2.up * Mathf.Sign(direction.y);

				}
				
				
				

				if(swipeType.x != 0.0f)
				{

				if(swipeType.x > 0.0f )
				{
				OnSwipeRight();
				}
				else
				{
				OnSwipeLeft();
				}
				}

				if(swipeType.y != 0.0f)
				{

				if(swipeType.y > 0.0f)
				{
				OnSwipeUp();
				}
				else
				{
				OnSwipeDown();
				}
				}

				}

				break;
				}
			}
		}
	}

	public virtual void OnSwipeRight()
	{
	}
	
	public virtual void OnSwipeLeft()
	{
	}

	public virtual void OnSwipeUp()
	{
	}

	public virtual void OnSwipeDown()
	{
	}
}
