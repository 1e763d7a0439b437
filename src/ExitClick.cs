using UnityEngine;

public class ExitClick : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Ignored in the Unity editor; only a built player quits.
		Application.Quit();
	}
}
