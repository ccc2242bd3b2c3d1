using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for a native express ad. CreateNativeExpressAdView makes the view, load,
    /// show and hide act on it, and DestroyNativeExpressAdView releases it. Results arrive through
    /// the events, never as return values.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // This callback is fired when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // This callback is fired when an ad fails to be received.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This callback is fired when a click causes an overlay to open.
        event EventHandler<EventArgs> OnAdOpening;

        // This callback is fired when the user is about to return to the application after
        // tapping on an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // This callback is fired when an ad leaves the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a native express ad view with the specified position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Requests a new ad for the native express ad view.
        void LoadAd(AdRequest request);

        // Shows the native express ad view.
        void ShowNativeExpressAdView();

        // Hides the native express ad view.
        void HideNativeExpressAdView();

        // Cleans up assets associated with the native express ad view.
        void DestroyNativeExpressAdView();
    }
}
