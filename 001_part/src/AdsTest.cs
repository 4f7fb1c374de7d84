/*
 * Static helpers wrap several ad SDKs, store links and a native exit alert behind one class, and
 * most calls run only on Android. IDs and app details sit in public static fields that the session
 * and store methods read. Leadbolt starts a session and caches its "inapp" module before showing
 * it, and Chartboost interstitials are cached and shown at the default location. LoadAdnetwork
 * alternates between Leadbolt and AdMob interstitials using a flag saved in PlayerPrefs.
 */
using UnityEngine;
public class AdsTest
{
	public static string UnityAdsId=string.Empty; // replace this with your game id from the unity ad admin panel

	public static string LeadboltAppID = "YOUR_LEADBOLT_APP_ID";

	public static string FlurryAnalyticsID=string.Empty;

	// AdColony
	public static string AdColonyAppID = string.Empty;
	public static string AdColonyAppVersion = "version:1.0,store:google";
	public static string AdColonyZoneID =string.Empty;

      public static string AdTapsyID = string.Empty;

      //application Name
      public static string _AppName = "Temple Danger Run"; 
      public static string _AppPackage = "com.dorvadex.temple.danger.run";
      public static string _Email = "";
       public static string _Build_Version = "1,1.0";
	
	/// <summary>
	/// Initial Ads
	/// </summary>
	public static void InitializAds()
	{

		if (Application.platform == RuntimePlatform.Android)
		{
                        ChartboostSDK.CBExternal.init();
		}
	}
	
	/// <summary>
	/// Start session for Leadbolt
	/// </summary>		
	public static void StartSessionLeadbolt()
	{
			// The session is started with LeadboltAppID before the module is cached, and
			// Chartboost is initialized here as well, unlike LoadLeadbolt.
			AppTrackerUnitySDK.AppTrackerAndroid.startSession(LeadboltAppID);
			AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");


		   ChartboostSDK.CBExternal.init();
	}





	public static void _ShowAdMobBanner()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// The banner is loaded at top centre in the 320x50 size and then shown right away.
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Universal_Banner_320x50,AdmobAd.AdLayout.Top_Centered);		

			AdmobAd.Instance().ShowBannerAd();
		}
		
	}
	
	public static void _HideAdMobBanner(bool isHidden)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// True hides the banner and false shows the existing banner again, without loading a
			// new one.
			if(true == isHidden)
			{
				AdmobAd.Instance().HideBannerAd();
			}
			else
			{
				AdmobAd.Instance().ShowBannerAd();
			}
		}
	}
	public static void _ShowAdmobIntertitial()
	{
		AdmobAd.Instance().LoadInterstitialAd(false);
	}

	public static void _ShowChartboostIntertitial()
                {
                    ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
                }

 public static void _ShowLeadboltIntertestial(){
	AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
 }

	public static void _LoadChartboostGameOver()
                {
                    ChartboostSDK.CBExternal.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		}



	//Load start for Advertisement
	public static void LoadLeadbolt()
	{
			AppTrackerUnitySDK.AppTrackerAndroid.startSession(LeadboltAppID);
			AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
	}


	//Load Advertisement
	public static void LoadAdnetwork()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
						// A missing key reads as 0. The first call sets the flag to 1 and shows
						// Leadbolt, the next call loads AdMob and sets it back to 0. Because
						// PlayerPrefs persists, the alternation carries across launches.
						if (PlayerPrefs.GetInt("Adflag")==0) {
							PlayerPrefs.SetInt("Adflag", 1);
					AdsTest._ShowLeadboltIntertestial();
						} else if (PlayerPrefs.GetInt("Adflag")==1){
				AdmobAd.Instance().LoadInterstitialAd(false);
				PlayerPrefs.SetInt("Adflag", 0);
						}
		}
	}

	
	//Exit dialog 
	public static void ExitDialog()
	{
		// This only shows the alert, and no handling of the button choice is done here.
		EtceteraAndroid.showAlert("Alert",
		                          "Are You Sure You Want to Exit?",
		                          "Yes",
		                          "Not Now"
		                          );
	}


	//More apps
	public static void MoreApps()
	{
		Application.OpenURL("market://search?q=pub:Dorvadex");

	}


	public static void RateUs()
	{
		if (Application.platform == RuntimePlatform.Android)
		{

		// The store URI is built from _AppPackage, so that field must hold the published package
		// name.
		Application.OpenURL("market://details?id="+_AppPackage);
		}
	}

	public static void LoadLeadBolt(){
		if (Application.platform == RuntimePlatform.Android)
		{
			// This does the same as LoadLeadbolt, but only on Android.
			AppTrackerUnitySDK.AppTrackerAndroid.startSession(LeadboltAppID);
			AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
		}
	}


}
