using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Wraps one banner and one interstitial; both requests carry the npa extra chosen from the saved
/// consent flag.
/// </summary>
public class AdMob {

	public BannerView bannerView;
	private InterstitialAd interstitial;
	private bool interstitialShowed = false;
	private bool interstitialStopped = false;

	private int interstitialFailedCounter = 0;

	private string interstitialID;

	public AdMob()
	{

	}

	public void RequestBanner(string adID, AdSize adSize, AdPosition adPosition)
	{
		// Create a banner at the given position.
		this.bannerView = new BannerView(adID, adSize, adPosition);

		// Called when an ad request has successfully loaded.
		this.bannerView.OnAdLoaded += this.HandleAdLoaded;
		// Called when an ad request failed to load.
		this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		// Called when an ad is clicked.
		this.bannerView.OnAdOpening += this.HandleAdOpened;
		// Called when the user returned from the app after an ad click.
		this.bannerView.OnAdClosed += this.HandleAdClosing;
		// Called when the user returned from the app after an ad click.
		this.bannerView.OnAdClosed += this.HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

		// Create an ad request.
		AdRequest request = createAdRequest();

		// Load the banner with the request.
		this.bannerView.LoadAd(request);
	}

    public void RequestInterstitial(string adID)
    {

        interstitialID = adID;
        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adID);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        // Called when an ad is clicked.
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        // Called when the user returned from the app after an ad click.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosing;
        // Called when the user returned from the app after an ad click.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Create an ad request.
        AdRequest request = createAdRequest();

        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);

        // Cleared after LoadAd so a fresh request always starts as not yet shown.
        interstitialShowed = false;

    }

    /// <summary>
    /// Destroys the old interstitial before building a new one with the saved ID;
    /// RequestInterstitial must have run first or interstitial is null.
    /// </summary>
    public void ReinitializeIterstitial()
    {
        interstitial.Destroy();
        RequestInterstitial(interstitialID);
        interstitialShowed = false;
    }

    AdRequest createAdRequest()
    {
        AdRequest request;

        // A stored AdmobGdpr of 1 sends npa=1; any other value, including an absent key (which
        // reads 0), sends npa=0.
        if(PlayerPrefs.GetInt("AdmobGdpr") == 1)
        {
            request = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }
        else
        {
            request = new AdRequest.Builder().AddExtra("npa", "0").Build();
        }
        

        return request;
    }

    /// <summary>
    /// Always returns true and never calls Show on the interstitial.
    /// </summary>
    public bool ShowInterstitial()
    {
    
        return true;
        
    }


    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
        Debug.Log(args.ToString());
        // Post-increment compares the old value, so reloads run on failures 1 through 20; from the
        // 21st on only interstitialStopped is set. The counter is never reset, so a success does
        // not restore retries.
        if (interstitialFailedCounter++ < 20)
        {
            ReinitializeIterstitial();
        }
        else
            interstitialStopped = true;
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
        // Each close destroys and reloads the interstitial so the next one is ready.
        ReinitializeIterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }
}
