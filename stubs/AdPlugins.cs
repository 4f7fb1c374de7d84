// Stand-ins for the ad and alert plug-ins that AdsTest calls: ad services and a native dialog are not
// rebuilt, so each call prints the plug-in, the call and its arguments.
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class CBExternal
	{
		public static void init() => Engine.Print("Chartboost init");
		public static void showInterstitial(CBLocation location) => Engine.Print("Chartboost showInterstitial " + location);
		public static void cacheInterstitial(CBLocation location) => Engine.Print("Chartboost cacheInterstitial " + location);
	}
}

namespace AppTrackerUnitySDK
{
	public static class AppTrackerAndroid
	{
		public static void startSession(string appId) => Engine.Print("Leadbolt startSession " + appId);
		public static void loadModuleToCache(string placement) => Engine.Print("Leadbolt loadModuleToCache " + placement);
		public static void loadModule(string placement) => Engine.Print("Leadbolt loadModule " + placement);
	}
}

public class AdmobAd
{
	public enum BannerAdType { Universal_Banner_320x50 }
	public enum AdLayout { Top_Centered }

	public static AdmobAd Instance() => new AdmobAd();
	public void LoadBannerAd(BannerAdType type, AdLayout layout) => Engine.Print("AdMob LoadBannerAd " + type + " " + layout);
	public void ShowBannerAd() => Engine.Print("AdMob ShowBannerAd");
	public void HideBannerAd() => Engine.Print("AdMob HideBannerAd");
	public void LoadInterstitialAd(bool value) => Engine.Print("AdMob LoadInterstitialAd " + value);
}

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Engine.Print("EtceteraAndroid showAlert " + title + ": " + message + " [" + positiveButton + "] [" + negativeButton + "]");
	}
}
