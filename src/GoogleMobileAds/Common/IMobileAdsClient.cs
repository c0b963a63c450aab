namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for Mobile Ads.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize the Google Mobile Ads, including AdMob and Doubleclick for Publishers,
        /// SDK when using the Google Mobile Ads plugin for Unity.
        ///
        /// Initialization synchronizes the app's properties (app ID, click overlay enabled or not,
        /// purchase enabled or not) to the server that the Google Mobile Ads SDK uses. This step is
        /// required to enable advanced features like Cross-Promotion (but is not required for
        /// displaying banner ads, interstitial ads, or rewarded video ads).
        /// Initialization must be done with an app ID (provided by AdMob in the AdMob UI)
        /// prior to calling MobileAds.Start();
        ///
        /// If you fail to initialize the library yourself by calling MobileAds.Start(),
        /// it will be initialized automatically the first time you call load ad on any
        /// ad type (interstitial, banner, or native). The downside to automatic initialization
        /// is that the library does not then have your app ID.
        /// </summary>
        void Initialize(string appId);
    }
}
