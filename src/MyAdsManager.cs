/*
 * Holds one static banner and one static interstitial, created by the first Awake and shared by
 * every caller. Static methods show or hide the banner and show the interstitial. ShowInterStitial
 * stops showing once 4 ads have been shown. In the editor, the banner and interstitial calls
 * return without acting. When an interstitial closes, it is replaced with a newly loaded one.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {

	static BannerView bannerView;
	static AdRequest request;

	static string BANNERID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	static string INTERSTITITALID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

	public static string myURL = "market://search?q=pub:Example+Studio";

	public static InterstitialAd interstitial;
	/// <summary>
	/// Shared count of shown interstitials, which Loading also reads to decide whether to try an
	/// ad.
	/// </summary>
	static int numAdsShow = 0;


	void Awake()
	{
		// Later instances return here, so the ads are built only once.
		if (bannerView != null)
			return;

		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
		request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

		interstitial = new InterstitialAd (INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest iRequest = new AdRequest.Builder().Build();
		interstitial.LoadAd(iRequest);

	}

	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}

	public static void ShowMoreGame()
	{
		Application.OpenURL (myURL);
	}

	// Use this for initialization
	void Start () {

		HideBanner();
	}

	void NextScreen()
	{
		Application.LoadLevel ("Home");
	}

	// Update is called once per frame
	void Update () {

	}

	public static bool firstPlay = false;

	static bool created = false;




	public static void ShowBanner()
	{
		if (Application.isEditor)
			return;

		bannerView.Show();
	}

	public static void HideBanner()
	{
		if (Application.isEditor)
			return;

		bannerView.Hide();
	}
		
	public static void ShowInterStitial()
	{
		if (Application.isEditor)
			return;

		if (numAdsShow < 4) {
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				// The count rises only when Show is actually called.
				numAdsShow++;
			}
		}
	}
		
	public void HandleInterstitialClosed(object sender, EventArgs args) {
		// A shown interstitial can't be shown again, so it is destroyed and a new one is created,
		// hooked and loaded for the next request.
		interstitial.Destroy ();
		interstitial = new InterstitialAd (INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest iRequest = new AdRequest.Builder().Build();
		interstitial.LoadAd(iRequest);

		Debug.Log ("close called");
	}

	void OnDestroy()
	{
		if (Application.isEditor)
			return;

	}
}
