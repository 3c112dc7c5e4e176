using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// CreateBannerView comes before load, show, hide or destroy, since only it receives the ad
    /// unit, size and position. Load results arrive through OnAdLoaded or OnAdFailedToLoad, not a
    /// return value.
    /// </summary>
    internal interface IBannerClient
    {
        // Tells the client that an ad request successfully
        // received an ad. The adLoader can be used to create
        // additional ad formats.
        event EventHandler<EventArgs> OnAdLoaded;

        // Tells the client that an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Tells the client that a banner ad is about to present.
        event EventHandler<EventArgs> OnAdOpening;

        // Tells the client that a banner ad is closed and control has
        // been returned to the application.
        event EventHandler<EventArgs> OnAdClosed;

        // Tells the client that a banner ad is will leave application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads ad.
        void LoadAd(AdRequest request);

        // Shows the banner view.
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
