/*
 * Shows a random one of the first five pics and opens the matching url on click. Each Escape
 * switches to a different one. Index is drawn from 0 to 4, so pics and url need at least five
 * entries.
 */
using UnityEngine;

public class ImageSlides : MonoBehaviour {
	public Sprite[] pics;
	public string[] url;
	private int index;
	// Use this for initialization
	void Start () {
		index = Random.Range(0,5);
		GetComponent<SpriteRenderer>().sprite = pics[index];
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Retries until the pick differs from the current index.
			while(true)
			{
				int i = Random.Range(0,5);
				if(i!=index)
				{
					index = i;
					break;
				}
				
			}

			GetComponent<SpriteRenderer>().sprite = pics[index];
		}
	}
	
	void OnMouseDown()
	{
		Application.OpenURL(url[index]);
	}
}
