using UnityEngine;

public class BannerControl : MonoBehaviour {
	public bool showBanner;
	public bool hideBanner;
	public bool showInterstitial;
	// Use this for initialization
	void Start () {
		// These are independent checks, so several flags can fire together. DialogExitAddon reads
		// showBanner.
		if(showBanner)
			MyAdsManager.ShowBanner();
			if(hideBanner)
			MyAdsManager.HideBanner();
			if(showInterstitial)
			MyAdsManager.ShowInterStitial();
	}
	
	// Update is called once per frame
	void Update () {}
}
