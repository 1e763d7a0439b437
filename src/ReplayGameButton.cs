using UnityEngine;

public class ReplayGameButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// Set to 0 so the next myUpdateLevel1 call makes this level 1.
		GameManager.level = 0;
		GameManager.LoadLevel("Play");
	}
}
