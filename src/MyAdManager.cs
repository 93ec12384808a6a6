using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Kept across scenes. Each ShowSequence call takes the next network of that sequence in turn and
/// shows the failOver network when the chosen one shows nothing.
/// </summary>
public class MyAdManager : MonoBehaviour
{
	public static MyAdManager Instance;

	public AdSequence[] adSequences;
	public string admobBannerID;
	public string admobInterstitialID;

	private AdMob admob;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		admob = new AdMob();
		admob.RequestInterstitial(admobInterstitialID);
	}

	public void ShowSequence(int index)
	{
		AdSequence sequence = adSequences[index];
		// IsFirst clears itself, so a skipFirst sequence skips only its first call.
		if (sequence.skipFirst && sequence.IsFirst)
		{
			return;
		}
		AdNetwork network = sequence.adSequence[sequence.Count % sequence.adSequence.Length];
		sequence.Count++;
		if (!ShowAd(network))
		{
			ShowAd(sequence.failOver);
		}
	}

	bool ShowAd(AdNetwork network)
	{
		Debug.Log("MyAdManager show " + network);
		if (network == AdNetwork.ADMOB)
		{
			return admob.ShowInterstitial();
		}
		return false;
	}

	public void ShowBanner()
	{
		admob.RequestBanner(admobBannerID, AdSize.Banner, AdPosition.Bottom);
	}
}
