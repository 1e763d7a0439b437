using UnityEngine;

public class AnimationWare : MonoBehaviour {
	// Use this for initialization
	private Animator ani;
	void Start () {
		ani = GetComponent<Animator>();
		
		// Frozen at first. The int Random.Range starts the animation after 1 or 2 seconds, so
		// copies drift apart.
		ani.speed = 0;
		
		Invoke("Ready2Go",Random.Range(1,3));
	}
	
	
	 void Ready2Go()
	{
		ani.speed = Random.Range(0.5f,1f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
