// Stand-ins for the ad plug-ins (AdMob and the AdsTest helper for Unity Ads, AdColony and
// Chartboost): no ads are shown; each call writes one console line naming what it was asked.
using System.Collections;
using UnityEngine;

public class AdmobAd {
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { AdLayout_Top }

	static readonly AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance () => instance;
	public void LoadBannerAd (BannerAdType type, AdLayout layout) => Debug.Log ("AdMob: load banner " + type + " " + layout);
	public void ShowBannerAd () => Debug.Log ("AdMob: show banner");
	public void ShowInterstitialAd () => Debug.Log ("AdMob: show interstitial");
}

public static class AdsTest {
	public static void InitializeUnityAds (bool testMode) => Debug.Log ("Unity Ads: initialize, test mode " + testMode);
	public static void InitializeAdsColony () => Debug.Log ("AdColony: initialize");
	public static void ResetToggles () => Debug.Log ("Ads: reset toggles");
	public static void InitializeChartboost () => Debug.Log ("Chartboost: initialize");

	public static IEnumerator displayunityads () {
		Debug.Log ("Unity Ads: show video");
		yield break;
	}

	public static IEnumerator DisplayColonyAds () {
		Debug.Log ("AdColony: show video");
		yield break;
	}
}
