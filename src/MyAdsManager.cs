/*
 * Keeps ad state in statics shared by every instance: one banner, one interstitial and a count of
 * interstitials shown. The first Awake creates and loads both ads, and later instances skip that.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {
	static BannerView bannerView;
	
	private static AdRequest request;
	public static InterstitialAd interstitial;
	
	static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
	static string INTERSTITIALID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public static string myURL = "market://search?q=pub:Example+Games";


	static int numAdsShow = 0;
	public static bool firstPlay = false;
	static bool created = false;

	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}
	public static void ShowMoreGame()
	{
		Application.OpenURL(myURL);

	}

	void Awake()
	{
		if(bannerView != null)
			return;
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
		// Create an empty ad request.
		request = new AdRequest.Builder().Build ();

		// Load the banner with the request.
		bannerView.LoadAd(request);

		// Interstitial

		interstitial = new InterstitialAd(INTERSTITIALID);
		// Each closed interstitial is destroyed and replaced by a freshly loaded one, so the next
		// ShowInterStitial has an ad ready.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest interstitialRequest = new AdRequest.Builder().Build();
	
		interstitial.LoadAd(interstitialRequest);
	}

	// Use this for initialization
	void Start () {
		// Every instance hides the banner on Start, so a scene shows it only through an explicit
		// ShowBanner call.
		HideBanner ();
	}

	private void NextScreen()
	{
		Application.LoadLevel ("Home");
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	public static void ShowBanner()
	{
		if(Application.isEditor)
			return;
		bannerView.Show ();
	}
	
	public static void HideBanner()
	{
		if(Application.isEditor)
			return;
		bannerView.Hide ();
	}

	static public void ShowInterStitial()
	{
		if(Application.isEditor)
			return;
		// numAdsShow rises only when an ad actually shows, so at most four interstitials appear
		// per run (counts 0 to 3 pass). A call made before loading finishes shows nothing and uses
		// up no count.
		if(numAdsShow < 4){
			if(interstitial.IsLoaded()) {
				interstitial.Show();
				numAdsShow++;
			}
		}
	}


	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{

		interstitial.Destroy();
		interstitial = new InterstitialAd(INTERSTITIALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest request = new AdRequest.Builder().Build();
		
		interstitial.LoadAd(request);
		Debug.Log ("close called");
	}

	void OnDestroy()
	{
		if(Application.isEditor)
			return;
	}
}
