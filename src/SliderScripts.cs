/*
 * Shows a random sprite from img and opens the link with the same index on click; Escape picks
 * another. link must be at least as long as img.
 */
using UnityEngine;

public class SliderScripts : MonoBehaviour {
	public Sprite[] img;
	public string[] link;
	private int index;
	// Use this for initialization
	void Start () {
		makeNewLink();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			makeNewLink();
			
		}
	}
	
	private void makeNewLink()
	{
			while(true)
			{
				var i = Random.Range(0,img.Length);
			    // Rerolls until the pick differs, except with one image, where the same index is
			    // accepted. index starts at 0, so the first pick also skips image 0 when there are
			    // several.
			    if(i!=index || img.Length <= 1)
			    {
				    index = i;
				    break;
			    }
			}
		    GetComponent<SpriteRenderer>().sprite = img[index];
	}
	
	
	void OnMouseDown()
	{
		Application.OpenURL(link[index]);
	}
}
