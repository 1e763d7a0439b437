using UnityEngine;

public class OpenUrl : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Opens GameManager.myURL in the system browser or store app.
		Application.OpenURL(GameManager.myURL);
	}
}
