// Stand-in for the Google Mobile Ads plug-in (not its code): banner and interstitial requests answer at
// once, failing while Application.internetReachability is NotReachable. It never shows an ad.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest
	{
		public Dictionary<string, string> Extras = new Dictionary<string, string>();

		public class Builder
		{
			AdRequest request = new AdRequest();
			public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
			public AdRequest Build() { return request; }
		}
	}

	/// <summary>What a banner and an interstitial share: the events, and a load that answers at once.</summary>
	public class AdView
	{
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		readonly string unit;

		protected AdView(string adUnitId) { unit = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Debug.Log(GetType().Name + " " + unit + " LoadAd " + string.Join(",", request.Extras.Select(e => e.Key + "=" + e.Value)));
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No network" });
			}
			else if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public void Destroy() { }
	}

	public class BannerView : AdView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
	}

	public class InterstitialAd : AdView
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
	}
}
