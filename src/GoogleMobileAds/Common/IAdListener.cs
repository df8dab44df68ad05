namespace GoogleMobileAds.Common
{
    ///<summary>
    /// Platform specific ad listener. These should be invoked on the main Unity thread ONLY!
    ///</summary>
    internal interface IAdListener
    {
        ///<summary>
        /// Event fired when an ad was loaded.
        ///</summary>
        void FireAdLoaded();

        ///<summary>
        /// Event fired when an ad failed to load.
        ///</summary>
        void FireAdFailedToLoad(string message);

        ///<summary>
        /// Event fired when the ad is displayed an has become interactive.
        /// The user can return to the app by tapping the Back button. For
        /// interstitials, adClosed will be fired next. For banner ads, when
        /// the user returns to your app, onAdClosed will be fired next.
        ///</summary>
        void FireAdOpened();

        ///<summary>
        /// Event fired when the interstitial is about to return to the application.
        ///</summary>
        void FireAdClosing();

        ///<summary>
        /// Event fired when the user has left the application by clicking on an ad.
        ///</summary>
        void FireAdClosed();

        ///<summary>
        /// Event fired when the user is about to return to the application after
        /// tapping on an ad. 
        ///</summary>
        void FireAdLeftApplication();
    }
}
