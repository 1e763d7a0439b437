using UnityEngine;

public class ExitOnClick : MonoBehaviour {
	public GameObject thing2Del;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Removes whatever object is set in the inspector, not necessarily this one.
		Destroy(thing2Del);
	}
}
