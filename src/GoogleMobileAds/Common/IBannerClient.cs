using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform banner client. CreateBannerView makes the view, load, show and hide act on it, and
    /// DestroyBannerView releases it. Load results come back only through OnAdLoaded or
    /// OnAdFailedToLoad.
    /// </summary>
    internal interface IBannerClient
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

        // Creates a banner view with the specified position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Requests a new ad for the banner view.
        void LoadAd(AdRequest request);

        // Shows the banner view.
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        // Cleans up assets associated with the banner view.
        void DestroyBannerView();
    }
}
