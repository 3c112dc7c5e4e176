// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api), an ad service: nothing is
// fetched or shown. A request fills at once and showing is printed. The host closes the shown
// interstitial with InterstitialAd.CloseShown(), as a user would, which raises OnAdClosed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd (AdRequest request) { }
		public void Show () { Host.Print ("[ad] banner shown"); }
		public void Hide () { Host.Print ("[ad] banner hidden"); }
	}

	public class InterstitialAd
	{
		static InterstitialAd shown;
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }
		public void Destroy () { loaded = false; }

		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			shown = this;
			Host.Print ("[ad] interstitial shown");
		}

		public static void CloseShown ()
		{
			InterstitialAd ad = shown;
			shown = null;
			if (ad != null && ad.OnAdClosed != null)
				ad.OnAdClosed (ad, EventArgs.Empty);
		}
	}
}
