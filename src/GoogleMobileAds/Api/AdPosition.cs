using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    ///<summary>
    /// Enumerates banners advertisement positions.
    ///</summary>
    public enum AdPosition
    {
        ///<summary>
        /// Banner on top.
        ///</summary>
        Top,

        ///<summary>
        /// Banner on bottom.
        ///</summary>
        Bottom
    }
}
