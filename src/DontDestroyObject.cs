using UnityEngine;

public class DontDestroyObject : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {}
	
	void Awake()
	{
		// Keeps the whole object alive across scene loads. Unity only honours this for root
		// objects.
		DontDestroyOnLoad(this);
	}
}
