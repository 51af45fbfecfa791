namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender used for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is zero, so an unset Gender field defaults to Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
