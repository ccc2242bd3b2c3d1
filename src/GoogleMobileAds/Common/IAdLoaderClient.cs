using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client behind an ad loader. LoadAd returns nothing; results arrive only through
    /// these two events.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // This callback is fired when an AdLoader fails to load an AdFormat
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This callback is fired when a custom native template ad has loaded
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Used to load an AdFormat
        void LoadAd(AdRequest request);
    }
}
