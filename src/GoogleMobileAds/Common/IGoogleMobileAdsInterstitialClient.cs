using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-specific operations on one interstitial made by CreateInterstitialAd; IsLoaded
    /// reports whether LoadAd has finished, so it can be shown.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        ///<summary>
        /// Creates an interstitial.
        ///</summary>
        void CreateInterstitialAd(string adUnitId);

        ///<summary>
        /// Loads an interstitial.
        ///</summary>
        void LoadAd(AdRequest request);

        ///<summary>
        /// Returns whether the interstitial was loaded.
        ///</summary>
        bool IsLoaded();

        ///<summary>
        /// Shows the interstitial.
        ///</summary>
        void ShowInterstitial();

        ///<summary>
        /// Destroys the interstitial.
        ///</summary>
        void DestroyInterstitial();
    }
}
