/*
 * Shows a pause/quit dialog whose layout depends on whether a TestConnect component reports a
 * connection. When connected, it shows the rate button, the frames, the first yes/no pair and two
 * ad images. Otherwise it shows the second background and the second yes/no pair. Awake caches the
 * connection component and sets the layout once, and OnEnable sets it again on each opening and
 * also starts or stops the image ads. QuitGame and ContinueGame undo the audio pause and zero
 * timeScale that FullScreen applies when it opens the dialog.
 */
using UnityEngine;

public class DialogQuit : MonoBehaviour {
	
	public GameObject rateButt;
	public GameObject bg1,bg2,frames,no1,no2,yes1,yes2,img1,img2,Uiroot;
	TestConnect Connect;

	public static string myURL = "com.veltenor.NanaPizzaBakery"; 

	void Start () {
	}

	void Awake() {
		// Awake runs before the first OnEnable, so Connect is set before OnEnable reads it; this
		// needs an active object named "LoadAdsApp" with a TestConnect component.
		Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
		if (Connect.Connected)
		{
			bg2.SetActive(false);
			bg1.SetActive(true);
			rateButt.SetActive(true);
			frames.SetActive(true);
			no1.SetActive(true);
			yes1.SetActive(true);
			no2.SetActive(false);
			yes2.SetActive(false);
			img1.SetActive(true);
			img2.SetActive(true);
		}
		else
		{
			rateButt.SetActive(false);
			bg1.SetActive(false);
			bg2.SetActive(true);
			frames.SetActive(false);
			no1.SetActive(false);
			yes1.SetActive(false);
			no2.SetActive(true);
			yes2.SetActive(true);
			img1.SetActive(false);
			img2.SetActive(false);
		}
	}

	void OnEnable(){
		if (Connect.Connected)
		{
			bg2.SetActive(false);
			bg1.SetActive(true);
			rateButt.SetActive(true);
			frames.SetActive(true);
			no1.SetActive(true);
			yes1.SetActive(true);
			no2.SetActive(false);
			yes2.SetActive(false);
			img1.SetActive(true);
			img2.SetActive(true);
			AppInAppAdsZoneB s = (AppInAppAdsZoneB)img1.GetComponent(typeof(AppInAppAdsZoneB));
			s.ShowAds();
			AppInAppAdsZoneB s2 = (AppInAppAdsZoneB)img2.GetComponent(typeof(AppInAppAdsZoneB));
			s2.ShowAds();
		}
		else
		{
			rateButt.SetActive(false);
			bg1.SetActive(false);
			bg2.SetActive(true);
			frames.SetActive(false);
			no1.SetActive(false);
			yes1.SetActive(false);
			no2.SetActive(true);
			yes2.SetActive(true);
			// Ads are only reached on images that are still active, so this must come before the
			// images are switched off below.
			if(img1.activeSelf){
				AppInAppAdsZoneB s1 = (AppInAppAdsZoneB)img1.GetComponent(typeof(AppInAppAdsZoneB));
				s1.disableShit();
			}
			if(img2.activeSelf){
				AppInAppAdsZoneB s2 = (AppInAppAdsZoneB)img2.GetComponent(typeof(AppInAppAdsZoneB));
				s2.disableShit();
			}
			img1.SetActive(false);
			img2.SetActive(false);
		}
	}

	public void disableA(){
		rateButt.SetActive(false);
		bg1.SetActive(false);
		bg2.SetActive(true);
		frames.SetActive(false);
		no1.SetActive(false);
		yes1.SetActive(false);
		no2.SetActive(true);
		yes2.SetActive(true);
	}


	void Update () {
	
	}
	public void QuitGame(){
		// Time.timeScale is 0 while the dialog is open, so it is reset before quitting.
		AudioListener.pause = false;
		Time.timeScale = 1;
		Application.Quit();
	}
	public void ContinueGame(){
		AudioListener.pause = false;
		Time.timeScale = 1;
		// The banner and Uiroot are restored only when the FullScreen on "CamLanscape" allows
		// them, which matches what showQuitDialog hid.
		if(GameObject.Find("CamLanscape").GetComponent<FullScreen>().EnableBanner){
			MyAdsManager.ShowBanner();
		}
		if(Uiroot != null && GameObject.Find("CamLanscape").GetComponent<FullScreen>().UirootEnable){
			Uiroot.SetActive(true);
		}
		// Deactivating this object closes the dialog, and the next opening runs OnEnable again.
		gameObject.SetActive(false);
	}

	public void MoreGame(){
		Application.OpenURL("market://details?id=" + myURL);
	}

	public void OtherGame(){ 
	}
}
