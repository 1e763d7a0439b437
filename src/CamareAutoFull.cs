using UnityEngine;

public class CamareAutoFull : MonoBehaviour {
	public float myAspect = 10.0f /6.0f;
	// Use this for initialization
	void Start () {
		// Forces the aspect ratio whatever the screen shape: 10/6 ≈ 1.667.
		Camera.main.aspect = myAspect;
		
	}
	
	// Update is called once per frame
	void Update () {}
}
