namespace GoogleMobileAds.Api
{
    ///<summary>
    /// Enumerates the supported kinds of user gender.
    ///</summary>
    public enum Gender
    {
        ///<summary>
        /// Unknown Gender.
        ///</summary>
        Unknown,

        ///<summary>
        /// Male gender.
        ///</summary>
        Male,
        
        ///<summary>
        /// Female gender.
        ///</summary>
        Female
    };
}
