// Stand-in of the ad networks (AdMob, Heyzap, Unity Ads): there are none here, so each call prints which
// ad it would show.
using UnityEngine;

public class GoogleMobileAdsImplement
{
	public static GoogleMobileAdsImplement myInstance;

	public static GoogleMobileAdsImplement Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = new GoogleMobileAdsImplement ();
			}
			return myInstance;
		}
	}

	public void HideBanner () { Debug.Log ("Ads: banner hidden"); }
	public void ShowInterstitial () { Debug.Log ("Ads: AdMob interstitial"); }
	public void ShowHeyzApp () { Debug.Log ("Ads: Heyzap interstitial"); }
	public void ShowUnityAds () { Debug.Log ("Ads: Unity Ads video"); }
	public void HZVidoAdsShow () { Debug.Log ("Ads: Heyzap video"); }
}
