namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
   
    /// <summary>
    /// Client for making calls down to interstitials in the Google Mobile Ads SDK.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient 
    {
        /// <summary>
        /// Creates a new interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an interstitial ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Checks if the ad is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial view.
        /// </summary>
        void DestroyInterstitial();
    }  
}
