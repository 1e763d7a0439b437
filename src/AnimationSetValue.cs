/*
 * Wraps the Animator on this object in public setters, plus helpers to destroy the object, play or
 * stop a sound and randomise speed. Start caches the Animator and applies speed, so every method
 * that uses ani needs Start to have run first.
 */
using UnityEngine;

public class AnimationSetValue : MonoBehaviour {
	public int nextStepID;
	public AudioClip sound;
	private Animator ani;
	public float speed=1;
	// Use this for initialization
	public void Start () {
		ani = GetComponent<Animator>();

		ani.speed = speed;
	}
 
	public void setIntValue(string key,int value)
	{
		ani.SetInteger(key,value);
	}
	public void setStageValue(int value)
	{
		ani.SetInteger("stage",value);
	}
	
	public void setManuelStageValue()
	{
		ani.SetInteger("stage",nextStepID);
	}
	
	 
	public void Disable()
	{
		 ani.enabled=false;
	}
	
	 
	
	/// <summary>
	/// When there is a parent, the whole parent object is destroyed, taking this one with it.
	/// </summary>
	public void DestroyItself()
	{
		if( transform.parent==null)
			Destroy(gameObject);
		else
			Destroy(gameObject.transform.parent.gameObject);
	}
	
	
	
	/// <summary>
	/// With no clip assigned it uses the attached AudioSource. An assigned clip plays as a one-shot
	/// at this position, which StopSound does not touch.
	/// </summary>
	public void PlaySound()
	{
		if(sound == null)
		{
			if(audio != null)
		    audio.Play();
		}
		else
		{
			AudioSource.PlayClipAtPoint(sound,transform.position);
		}
	}
	
	public void StopSound()
	{
		if(sound == null)
		{
			if(audio != null)
			audio.Stop();
		}
	}
	
	/// <summary>
	/// Range(0,5) yields 0 to 4, so about one call in five gets speed 0.6 to 1.0; the rest get 0.3
	/// to 0.6.
	/// </summary>
	public void randomSpeed()
	{
		if(Random.Range(0,5)==1)
			ani.speed = Random.Range(0.6f,1.0f);
		else
			ani.speed = Random.Range(0.3f,0.6f);
	}
}
