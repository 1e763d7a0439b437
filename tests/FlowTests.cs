/*
 * Drives the level flow through the Loading scene and the ad manager, on top of the kept scenes.
 * Levels are loaded with GameManager.LoadLevel and frames run with Host.Frame. The results are
 * read back from Application.loadedLevelName, the game clock and MyAdsManager's count of shown
 * interstitials. Static state such as GameManager.level is set in the test body wherever a test
 * depends on it.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Levels, the loading screen and the ads.</summary>
public class FlowTests : GameTest {
	/// <summary>
	/// Runs after GameTest's constructor has reset the host. It puts the kept scenes back and
	/// registers a level named Loading, which the tests below expect LoadLevel to pass through.
	/// </summary>
	public FlowTests() {
		Scenes.Kept();
		Host.Level("Loading", Scenes.Loading);
	}

	/// <summary>
	/// No frames are run between the calls, so only what each show call does by itself is counted.
	/// </summary>
	static void ShowInterstitials(int count) {
		for (int i = 0; i < count; i++)
			MyAdsManager.ShowInterStitial();
	}

	[Fact]
	public void ReplayButtonLoadsPlayThroughTheLoadingScreen() {
		Host.Click(Clickable<ReplayGameButton>("Replay").gameObject);
		Assert.Equal(0, GameManager.level);
		Assert.Equal("Play", GameManager.nextLevelname);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void EachLevelHasItsTuning() {
		// Level 0 is the demo level, and myUpdateLevel1 is expected to return the level plus one,
		// so 0 gives 1 and 6 gives 7.
		GameManager.level = 0;
		Assert.Equal(1, GameManager.myUpdateLevel1());
		Assert.True(GameManager.DEMOMODE);
		Assert.Equal((5, 1000, 1, 600), (GameManager.spawnTime, GameManager.guestWait, GameManager.targetScore, GameManager.countTime));
		GameManager.level = 3;
		// A score of 9 is set here so the next assert can see it cleared to 0 at level 3.
		GameManager.currentScore = 9;
		GameManager.myUpdateLevel1();
		Assert.False(GameManager.DEMOMODE);
		Assert.Equal((5, 15, 200, 180, 0), (GameManager.spawnTime, GameManager.guestWait, GameManager.targetScore, GameManager.countTime, GameManager.currentScore));
		GameManager.level = 6;
		Assert.Equal(7, GameManager.myUpdateLevel1());
		Assert.Equal((5, 15, 200, 60), (GameManager.spawnTime, GameManager.guestWait, GameManager.targetScore, GameManager.countTime));
	}

	[Fact]
	public void LoadLevelSkipsTheLoadingScreenOnceFourInterstitialsWereShown() {
		// The first load goes to Loading. After four interstitials, the same call is expected to
		// load Play directly.
		GameManager.LoadLevel("Play");
		Host.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		ShowInterstitials(4);
		GameManager.LoadLevel("Play");
		Host.Frame();
		Assert.Equal("Play", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, true, 3.5f, 1)]
	[InlineData(1, false, 3, 0)]
	[InlineData(2, true, 1, 1)]
	[InlineData(2, false, 3, 0)]
	[InlineData(3, true, 0, 1)]
	[InlineData(3, false, 0, 0)]
	public void LoadingScreenRunsThePolicyCaseThenLoadsTheNextLevel(int caseToUse, bool adLoaded, float seconds, int shown) {
		LoadRemotePolicy policy = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>();
		policy.caseToUse = caseToUse;
		policy.loadTime = 3;
		policy.showTime = 1;
		if (!adLoaded)
			MyAdsManager.interstitial = new InterstitialAd("none");
		GameManager.LoadLevel("Play");
		Host.Frame(2);
		// The clock is read after the two frames above, so seconds is measured from this point.
		float start = Time.time;
		// At most 100 frames are run, and the loop stops as soon as Play is loaded, so the elapsed
		// game time is the wait the policy chose.
		for (int i = 0; i < 100 && Application.loadedLevelName != "Play"; i++)
			Host.Frame();
		Assert.Equal("Play", Application.loadedLevelName);
		Assert.Equal(seconds, Time.time - start);
		Assert.Equal(shown, MyAdsManager.GetNumAdsShow());
	}

	[Fact]
	public void LoadingScriptHidesTheBannerShowsAnAdAndShowsTheBannerWhenItGoes() {
		GameManager.nextLevelname = "Play";
		MyAdsManager.ShowBanner();
		LoadingScript loading = Make<LoadingScript>("LoadingScript");
		Host.Frame();
		// The banner was shown just before, so a hidden banner here means LoadingScript hid it on
		// start.
		Assert.False(Banner().IsShown);
		loading.showInterStitial();
		Host.Frame();
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		Assert.Equal("Play", Application.loadedLevelName);
		Assert.True(Banner().IsShown);
	}

	[Theory]
	[InlineData(true, false, false, true, 0)]
	[InlineData(false, true, true, false, 1)]
	public void BannerControlShowsOrHidesTheBannerAndShowsAnAd(bool show, bool hide, bool interstitial, bool bannerShown, int shown) {
		Host.Frame();
		if (bannerShown)
			MyAdsManager.HideBanner();
		else
			MyAdsManager.ShowBanner();
		BannerControl control = Make<BannerControl>("BannerControl");
		control.showBanner = show;
		control.hideBanner = hide;
		control.showInterstitial = interstitial;
		Host.Frame();
		Assert.Equal(bannerShown, Banner().IsShown);
		Assert.Equal(shown, MyAdsManager.GetNumAdsShow());
	}

	[Fact]
	public void AdsAreMadeOnceAndAtMostFourInterstitialsAreShown() {
		InterstitialAd first = MyAdsManager.interstitial;
		// A second MyAdsManager must keep the interstitial the first one made.
		Make<MyAdsManager>("AnotherAdsManager");
		Assert.Same(first, MyAdsManager.interstitial);
		// Of five show calls only four count, and afterwards the interstitial must be a new one
		// that is loaded.
		ShowInterstitials(5);
		Assert.Equal(4, MyAdsManager.GetNumAdsShow());
		Assert.NotSame(first, MyAdsManager.interstitial);
		Assert.True(MyAdsManager.interstitial.IsLoaded());
	}
}
