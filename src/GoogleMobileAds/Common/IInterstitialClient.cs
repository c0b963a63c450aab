namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Client for interstitial ad loading.
    /// </summary>
    public interface IInterstitialClient
    {
        /// <summary>
        /// Occurs when an ad request has successfully loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Occurs when an ad request failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when an Ad is opening an overlay that covers the screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Occurs when the ad returns to the application after the user
        /// has finished interacting with the ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Occurs when the user has left the application as a result of clicking on the ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Load an interstitial Ad.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Check that an interstitial Ad is prepared for presentation.
        /// </summary>
        /// <returns>True if the Ad is prepared, else false.</returns>
        bool IsLoaded();

        /// <summary>
        /// Show the interstitial on the screen, this may require some number of seconds to complete
        /// depending on how early in your application's play this is called.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroy the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
