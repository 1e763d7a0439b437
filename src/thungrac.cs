/*
 * Destroys objects tagged "banh" that touch this 2D trigger and plays _au where this object
 * stands, either on entry or while they stay inside.
 */
using UnityEngine;

public class thungrac : MonoBehaviour
{
		public AudioClip _au;

		public thungrac ()
		{
		}

	// Use this for initialization
	void Start ()
	{	
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}



			 
	void OnTriggerStay2D (Collider2D other)
	{
		Debug.Log (other.name);
			if (other.gameObject.tag.Equals ("banh")) {
				// While an object stays, it is destroyed only once its Drag drop bounds overlap
				// this collider's bounds.
				if (other.GetComponent<Drag> ().getDropBounds ().Intersects (this.collider2D.bounds)) 
				{
			Destroy (other.gameObject);
			AudioSource.PlayClipAtPoint (_au, transform.position);
		}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		Debug.Log (other.name);
		// On entry, an object whose Drag TargetTag is empty is destroyed at once, with no bounds
		// test.
		if (other.gameObject.tag.Equals ("banh") && other.GetComponent<Drag> ().TargetTag.Equals (string.Empty)) {
			Destroy (other.gameObject);
			AudioSource.PlayClipAtPoint (_au, transform.position);
		}
		
	}
}
