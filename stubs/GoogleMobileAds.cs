// Stand-in for Google's AdMob plug-in (ad services are not rebuilt here): loads at once and prints what it would show.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		/// <summary>
		/// Loaded at once here, unlike AdMob, which loads asynchronously.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { Debug.Log("ad interstitial " + adUnitId + " shown"); }
	}

	public class BannerView {
		string adUnitId;
		AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { Debug.Log("ad banner " + adUnitId + " " + position); }
		public void Destroy() { Debug.Log("ad banner " + adUnitId + " destroyed"); }
	}
}
