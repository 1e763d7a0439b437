/*
 * A toggle that stores sound state under PlayerPrefs key "Sound" and sets the global AudioListener
 * volume to 1 or 0 to match. 0 means on and 1 means off, so a missing key reads as on. next[0] is
 * the on sprite and next[1] the off sprite. Start also enables and plays the GameManager's audio
 * if it is not playing.
 */
using UnityEngine;

public class SoundButtonScript : MonoBehaviour {
	// Use this for initialization
	private  static int SOUND_ON = 0;
	private static int  SOUND_OFF  = 1;
	private GameManager _gm ;
	public Sprite[] next;
	private SpriteRenderer render;
	void Start () {
		_gm =FindObjectOfType<GameManager>();
		if(_gm != null && !_gm.audio.isPlaying)
		{
				_gm.audio.enabled = true;
				_gm.audio.Play();
		}
		
		render = GetComponent<SpriteRenderer>();
		
		int sound = PlayerPrefs.GetInt("Sound");
		if(sound==SOUND_ON)
		{
			TurnOnSound();
		}
		else
		{
			TurnOffSound();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// The sprite currently shown decides which way the toggle flips.
	/// </summary>
	void OnMouseDown()
	{
		//ref to ON defauld
		if(render.sprite.Equals(next[0]))
		{
			TurnOffSound();
		}
		else 
		{
			TurnOnSound();
		}
	}
	
	private void TurnOnSound()
	{
		PlayerPrefs.SetInt("Sound",SOUND_ON);
		render.sprite = next[0];
		AudioListener.volume =1f;
	}
	
	private void TurnOffSound()
	{
		PlayerPrefs.SetInt("Sound",SOUND_OFF);
		render.sprite = next[1];
		AudioListener.volume =0f;
	}
}
