using UnityEngine;

public class PlaySoundOnClick : MonoBehaviour {
	public AudioClip au;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// PlayClipAtPoint uses a temporary object, so the sound survives this one being destroyed.
		AudioSource.PlayClipAtPoint(au,transform.position);
	}
}
