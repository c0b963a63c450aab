namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Client for native express ad loading.
    /// </summary>
    public interface INativeExpressAdClient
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
        /// Occurs when the ad is displayed on the screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Occurs when the ad has closed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Occurs when the user is about to leave the application (e.g., to go to the browser).
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a native express ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Value representing position on screen.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a native express ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="x">Horizontal position to place the banner.</param>
        /// <param name="y">Vertical position to place the banner.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Load an ad on a NativeExpressAdView.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Show the NativeExpressAdView on screen.
        /// NOTE: NativeExpressAdView is already visible upon creation,
        /// so calling ShowNativeExpressAdView directly after creation will
        /// have no effect.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the NativeExpressAdView from the screen.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Removes a NativeExpressAdView from the screen.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
