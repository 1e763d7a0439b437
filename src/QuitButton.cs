using UnityEngine;

public class QuitButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Quits only in a built player; the editor ignores it.
		Application.Quit();
	}
}
