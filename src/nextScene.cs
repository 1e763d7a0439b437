/*
 * Loads scene nameLever after DelayTime seconds, either at Start when autoPlay is set or on click,
 * playing soundOnClick first. Just before loading it destroys thing2Destroy and every object
 * tagged "par". With useLoad it goes through GameManager.LoadLevel, which may show the Loading
 * scene first.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {
	public string nameLever;
	public AudioClip soundOnClick;
	public bool useLoad;
	public bool autoPlay = true;
	public float DelayTime;
	public GameObject[] thing2Destroy;
	void Start () {
		if(nameLever !=null && autoPlay) 
		{
			if(soundOnClick !=null)
			    AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			StartCoroutine(LoadLever());
		}
	}
	void Update () {}
	
	void OnMouseDown()
	{
		if(nameLever !=null)
		{
				if(soundOnClick !=null)
			    AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			StartCoroutine(LoadLever());
			
		}
		else
		{
			Debug.Log("NO NAME LEVER");
		}
	}
	
	IEnumerator LoadLever()
	{
		// WaitForSeconds uses scaled time, so with time scale 0 it does not finish.
		yield return new WaitForSeconds(DelayTime);
		
		foreach(GameObject g in thing2Destroy)
		{
			Destroy(g);
		}
			GameObject[] viewpars = GameObject.FindGameObjectsWithTag("par");
			foreach(GameObject g1 in viewpars)
			{
				Destroy(g1);
			}
		if(useLoad)
		{
			GameManager.LoadLevel(nameLever);
		}
		else
		{
		    Application.LoadLevel(nameLever);
		}
	}
	
}
