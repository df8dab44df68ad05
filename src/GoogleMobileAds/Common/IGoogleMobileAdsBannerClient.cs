using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-specific operations on one banner made by CreateBannerView; load, show, hide and
    /// destroy act on that banner.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        ///<summary>
        /// Creates a banner.
        ///</summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        ///<summary>
        /// Loads an ad.
        ///</summary>
        void LoadAd(AdRequest request);

        ///<summary>
        /// Shows the banner.
        ///</summary>
        void ShowBannerView();

        ///<summary>
        /// Hides the bnaner.
        ///</summary>
        void HideBannerView();

        ///<summary>
        /// Destroys the banner.
        ///</summary>
        void DestroyBannerView();
    }
}
