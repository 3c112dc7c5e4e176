using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing, so its outcome is reported only through these two events.
    /// </summary>
    internal interface IAdLoaderClient
    {
        //  Tells the client that an ad failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        //  Tells the client that a native express ad has been received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        //  Loads ad.
        void LoadAd(AdRequest request);
    }
}
