using UnityEngine;

public class LoadingScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		MyAdsManager.HideBanner();		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void showInterStitial() {
		MyAdsManager.ShowInterStitial();
		
		// Invoke uses scaled time, so the next scene waits if timeScale is 0.
		Invoke("NextScene",0.02f);
	}

	public void NextScene()
	{
		Debug.Log("LOAD NEXT WSCENE"+GameManager.nextLevelname);
		Application.LoadLevel(GameManager.nextLevelname);
	}
	
	/// <summary>
	/// Brings the banner back once the loading scene is gone.
	/// </summary>
	void OnDestroy()
	{	MyAdsManager.ShowBanner();	
	}
}
