// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service: no network. A banner
// remembers whether it is shown; LoadAd makes an interstitial loaded; Show shows it once and raises
// OnAdClosed, as the user closing it would; Destroy unloads it.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		public bool IsShown { get; private set; }
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) { }
		public void Show() { IsShown = true; }
		public void Hide() { IsShown = false; }
	}

	public class InterstitialAd {
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() {
			if (!loaded)
				return;
			loaded = false;
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
		public void Destroy() { loaded = false; }
	}
}
