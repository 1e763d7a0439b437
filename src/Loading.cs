/*
 * Runs a loading screen that may show an interstitial ad and then loads the scene named by
 * GameManager.nextLevelname. Start reads loadTime, showTime and caseToUse from the
 * LoadRemotePolicy on "LoadAdsApp" and picks one of three flows. Case 1 may show an ad first and
 * then counts seconds, case 2 counts seconds and tries the ad once showTime is reached, and case 3
 * tries the ad and moves on at once. The counting flows share timeSpend, raised once a second by
 * InvokeRepeating, and CancelInvoke stops it before Next.
 */
using UnityEngine;
using UnityEngine.UI;


public class Loading : MonoBehaviour {

	private GameObject canvasPause;
	private int loadTime = 5;
	private int showTime = 2;
	private int caseToUse = 2;

	/// <summary>
	/// Starts at -1 in case 2 because docase2 calls doLoadingCount once at once, which brings it to
	/// 0. Case 1 starts at 0 because its first tick comes after one second.
	/// </summary>
	private int timeSpend = -1;
	// Use this for initialization
	void Start () {

		MyAdsManager.HideBanner();
		loadTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime =  GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;

		GameObject.Find ("Loading1").GetComponent<Animator> ().enabled = false;

		// A caseToUse other than 1, 2 or 3 starts no flow, so the scene is never left.
		switch (caseToUse) {
		case 1:
			//case admob first
			timeSpend = 0;
			docase1 ();
			break;
		case 2:
			timeSpend = -1;
			docase2 ();
			break;
		case 3:
			timeSpend = -1;
			docase3 ();
			break;
		}

	}

	void loadingCase()
	{
		timeSpend++;
		Debug.Log ("timer " + timeSpend);
		if (timeSpend >= loadTime) {
			this.CancelInvoke ();
			Next ();
		} 
	}

	public void startCaseone()
	{
		canvasPause.SetActive (true);
		// Scales the animation to the load length, for example loadTime 5 gives speed 0.4.
		float animationShow = 2f / loadTime;

		Debug.Log ("animationShow " + animationShow);
		GameObject.Find ("Loading1").GetComponent<Animator> ().speed = animationShow;
		GameObject.Find ("Loading1").GetComponent<Animator> ().enabled = true;

		this.InvokeRepeating ("loadingCase", 1, 1);
	}

	void docase1()
	{
		canvasPause = GameObject.Find("LoadingBar");
		canvasPause.SetActive (false);

		if (MyAdsManager.GetNumAdsShow () < 4) {
			Debug.Log ("MyAdsManager.interstitial.IsLoaded()  " + MyAdsManager.interstitial.IsLoaded ());
			if (MyAdsManager.interstitial.IsLoaded ()) {
				// The bar and counting start half a second after the ad call.
				Invoke ("startCaseone", 0.5f);
				MyAdsManager.ShowInterStitial ();
			} else {
				startCaseone ();
			}
		} else {
			startCaseone ();
		}
	}

	void docase2()
	{
		
		float animationShow = 2f / loadTime;
		GameObject.Find ("Loading1").GetComponent<Animator> ().speed = animationShow;
		GameObject.Find ("Loading1").GetComponent<Animator> ().enabled = true;

		//do loading
		doLoadingCount();
		if (loadTime == 0) {
			if (MyAdsManager.GetNumAdsShow () < 4) {
				if (MyAdsManager.interstitial.IsLoaded () ) {
					this.CancelInvoke ();
					MyAdsManager.ShowInterStitial ();
				} else {
					Next ();
				}
			} else {
				Next();
			}
		} else {
			this.InvokeRepeating ("doLoadingCount", 1, 1);
		}
	}

	void docase3()
	{
		GameObject.Find("LoadingBar").SetActive (false);
		if (MyAdsManager.GetNumAdsShow () < 4) {
			if (MyAdsManager.interstitial.IsLoaded () ) {
				MyAdsManager.ShowInterStitial ();
			} else {
			}
		} else {
		}

		Next ();
	}

	void ShowInterStitial()
	{
		// This only acts when the shared cap of 4 is not reached and an ad is loaded. Counting
		// then stops and the next scene starts loading before the ad is shown.
		if (MyAdsManager.GetNumAdsShow () < 4) {
			if (MyAdsManager.interstitial.IsLoaded ()) {
				this.CancelInvoke ();
				Next ();
				MyAdsManager.ShowInterStitial ();
			}
		}
	}

	void Update () {
	}
		
	void doLoadingCount()
	{
		timeSpend++;
		if (timeSpend >= loadTime) {
			Debug.Log ("Done Loading");
			this.CancelInvoke ();
			Next ();
		} 

		// With showTime 2, an ad is tried from the tick where timeSpend reaches 2. Each later tick
		// retries until one is shown or loadTime ends counting.
		if (timeSpend >= showTime) {
			ShowInterStitial ();
		}
	}

	public void Next() {
		Application.LoadLevel(GameManager.nextLevelname);
	}

	void OnDestroy()
	{
		
	}
}
