using UnityEngine;
using System.Xml;
using System.Collections;

/// <summary>
/// Downloads the ad settings once when this component starts, then picks the interstitial network
/// for each game moment from the stored choices.
/// </summary>
public class XmlAds : MonoBehaviour {

public static XmlAds myInstance;

    /// <summary>
    /// Finds the scene instance on first use and caches it. Returns null while no XmlAds exists in
    /// the scene.
    /// </summary>
    public static XmlAds Instance{
		get{
			if(myInstance == null){
				myInstance = FindObjectOfType (typeof (XmlAds)) as XmlAds;
			}
			return myInstance;
		}
	}
	
/// <summary>
/// Runs as a coroutine so the download does not block frames. Nothing is stored until the download
/// completes.
/// </summary>
IEnumerator Start(){
		
		string url = "https://files.example/AdsData.xml?dl=0";
		WWW www = new WWW(url);
		yield return www;
		
 // If the download fails, PlayerPrefs keep whatever an earlier run stored.
 if (www.error == null)
        {
            Debug.Log("Loaded ads XML");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(www.text); // load the file with the API KEY in it
			
            XmlNodeList ads = xmlDoc.SelectNodes("rss/AdsData/AdIDS");
            // Ids are stored before the per-moment choices. An exception while storing them leaves
            // the choices unchanged.
            ProcessAdIDS(ads);
			XmlNodeList adDetail = xmlDoc.SelectNodes("rss/AdsData/AdDetail");
            ProcessAdDetail(adDetail);
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
        }
		
}// function

/// <summary>
/// Every AdIDS node needs all seven children. A missing one makes SelectSingleNode return null and
/// InnerText throw. With several nodes the last one wins, since each writes the same keys.
/// </summary>
void ProcessAdIDS(XmlNodeList nodes)
    {
        foreach (XmlNode node in nodes)
        {
            string AdmobBanner   	   = node.SelectSingleNode("AdmobBanner").InnerText;
            string AdmobInterstitial   = node.SelectSingleNode("AdmobInterstitial").InnerText;
            string Analytics   		   = node.SelectSingleNode("Analytics").InnerText;
            string Heyzap   		   = node.SelectSingleNode("Heyzap").InnerText;
            string Unity   			   = node.SelectSingleNode("Unity").InnerText;
			string CBAPPKey   		   = node.SelectSingleNode("CBAPPKey").InnerText;
			string CBAPIKey   		   = node.SelectSingleNode("CBAPIKey").InnerText;
			
			PlayerPrefs.SetString("AdmobBanner",AdmobBanner); 
			PlayerPrefs.SetString("AdmobInterstitial",AdmobInterstitial); 
			PlayerPrefs.SetString("Analytics",Analytics);
			PlayerPrefs.SetString("Heyzap",Heyzap); 
			PlayerPrefs.SetString("Unity",Unity);
			PlayerPrefs.SetString("CBAPPKey",CBAPPKey); 
			PlayerPrefs.SetString("CBAPIKey",CBAPIKey);
			
			Debug.Log("Admob = " + AdmobBanner);
			Debug.Log("AdmobInterstitial =" + AdmobInterstitial);
			Debug.Log("Analytics =" + Analytics);
			Debug.Log("Heyzap = " + Heyzap);
			Debug.Log("Unity =" + Unity);
			Debug.Log("CBAPPKey loaded");
			Debug.Log("CBAPIKey loaded");
			
        }// end foreach
		
}// end function

/// <summary>
/// The same rules apply here: all seven children are required and the last node wins. Each value is
/// later parsed as an integer network code.
/// </summary>
void ProcessAdDetail(XmlNodeList nodes)
    {
        foreach (XmlNode node in nodes)
        {
            
            string Banner   		   = node.SelectSingleNode("Banner").InnerText;
            string OnPlay   		   = node.SelectSingleNode("OnPlay").InnerText;
            string OnExit   		   = node.SelectSingleNode("OnExit").InnerText;
            string Replay   		   = node.SelectSingleNode("Replay").InnerText;
            string Next   			   = node.SelectSingleNode("Next").InnerText;
			string Home   		   	   = node.SelectSingleNode("Home").InnerText;
			string OnPause   		   = node.SelectSingleNode("OnPause").InnerText;
			
			PlayerPrefs.SetString("Banner",Banner); 
			PlayerPrefs.SetString("OnPlay",OnPlay); 
			PlayerPrefs.SetString("OnExit",OnExit);
			PlayerPrefs.SetString("Replay",Replay);
			PlayerPrefs.SetString("Next",Next);
			PlayerPrefs.SetString("Home",Home);
			PlayerPrefs.SetString("OnPause",OnPause);
			
			Debug.Log("Banner = " + Banner);
			Debug.Log("OnPlay =" + OnPlay);
			Debug.Log("OnExit =" + OnExit);
			Debug.Log("Replay = " + Replay);
			Debug.Log("Next =" + Next);
			Debug.Log("Home =" + Home);
		

        }// end foreach
		
}// end function


//AdDetail

public void OnPlay(){

		// Before the first successful download the key is unset and reads as 0, so no ad is
		// shown. Parsing throws on non-numeric text.
		int OnPlayValue  = int.Parse(PlayerPrefs.GetString("OnPlay", "0"));
			
		// 1 is AdMob, 2 is Heyzap and 3 is Unity Ads. Any number outside 1 to 3 shows nothing.
		switch (OnPlayValue)
			{

			case 1: 			 										//for Google Admob Interstittial Ads AdsDetail
				GoogleMobileAdsImplement.Instance.ShowInterstitial();
        		break;
		
			case 2: 												//for Heyzap Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowHeyzApp();
        		break;

			case 3: 												//for Unity Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowUnityAds();
        		break;

			case 4: 												//for Chartboost Admob Interstittial Ads
        		break;
			}
		
}

public void OnExit(){

		// Uses the same network codes as OnPlay, read from the OnExit key.
		int OnExitValue  = int.Parse(PlayerPrefs.GetString("OnExit", "0"));
			
		switch (OnExitValue)
			{

			case 1: 			 										//for Google Admob Interstittial Ads AdsDetail
				GoogleMobileAdsImplement.Instance.ShowInterstitial();
        		break;
		
			case 2: 												//for Heyzap Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowHeyzApp();
        		break;

			case 3: 												//for Unity Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowUnityAds();
        		break;

			case 4: 												//for Chartboost Admob Interstittial Ads
        		break;
			}
		
}

public void OnReplay(){

		// Reads the "Replay" key, not "OnReplay".
		int OnReplayValue  = int.Parse(PlayerPrefs.GetString("Replay", "0"));
			
		switch (OnReplayValue)
			{

			case 1: 			 										//for Google Admob Interstittial Ads AdsDetail
				GoogleMobileAdsImplement.Instance.ShowInterstitial();
        		break;
		
			case 2: 												//for Heyzap Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowHeyzApp();
        		break;

			case 3: 												//for Unity Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowUnityAds();
        		break;

			case 4: 												//for Chartboost Admob Interstittial Ads
        		break;
			}
		
}

public void OnNext(){
	
	// Reads the "Next" key, not "OnNext".
	int OnNextValue  = int.Parse(PlayerPrefs.GetString("Next", "0"));
	
		switch (OnNextValue)
			{

			case 1: 			 										//for Google Admob Interstittial Ads AdsDetail
				GoogleMobileAdsImplement.Instance.ShowInterstitial();
        		break;
		
			case 2: 												//for Heyzap Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowHeyzApp();
        		break;

			case 3: 												//for Unity Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowUnityAds();
        		break;

			case 4: 												//for Chartboost Admob Interstittial Ads
        		break;
			}
	
}

public void OnHome(){
	
	// Reads the "Home" key, not "OnHome".
	int OnHomeValue  = int.Parse(PlayerPrefs.GetString("Home", "0"));
	
		switch (OnHomeValue)
			{

			case 1: 			 										//for Google Admob Interstittial Ads AdsDetail
				GoogleMobileAdsImplement.Instance.ShowInterstitial();
        		break;
		
			case 2: 												//for Heyzap Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowHeyzApp();
        		break;

			case 3: 												//for Unity Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowUnityAds();
        		break;

			case 4: 												//for Chartboost Admob Interstittial Ads
        		break;
			}
	
}

public void OnPause(){

		// Uses the same network codes as OnPlay, read from the OnPause key.
		int OnPauseValue  = int.Parse(PlayerPrefs.GetString("OnPause", "0"));
			
		switch (OnPauseValue)
			{

			case 1: 			 										//for Google Admob Interstittial Ads AdsDetail
				GoogleMobileAdsImplement.Instance.ShowInterstitial();
        		break;
		
			case 2: 												//for Heyzap Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowHeyzApp();
        		break;

			case 3: 												//for Unity Admob Interstittial Ads
				GoogleMobileAdsImplement.Instance.ShowUnityAds();
        		break;

			case 4: 												//for Chartboost Admob Interstittial Ads
        		break;
			}
	
}

}
