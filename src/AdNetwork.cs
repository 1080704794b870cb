using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// Every ad call of the game goes through here: AdMob (banner, interstitial, rewarded video),
/// ironSource (interstitial, rewarded video), Chartboost and AdColony. Once "removeAds" is 1 the banner
/// and the interstitials show nothing; rewarded videos, which the player asks for, still play.
/// </summary>
public static class AdNetwork {

	// Google's published test ad units.
	public const string AD_MOB_ID = "ca-app-pub-3940256099942544/6300978111";
	public const string AD_MOB_INTERSTITIAL_ID = "ca-app-pub-3940256099942544/1033173712";
	const string AD_MOB_REWARDED_ID = "ca-app-pub-3940256099942544/5224354917";

	// Placeholders: the game's own keys from the ironSource and AdColony dashboards go here.
	const string IRON_SOURCE_APP_KEY = "ironsource-app-key";
	const string ADCOLONY_APP_ID = "adcolony-app-id";
	const string ADCOLONY_INTERSTITIAL_ZONE = "adcolony-interstitial-zone";
	const string ADCOLONY_REWARDED_ZONE = "adcolony-rewarded-zone";

	// Tells every listener whether a rewarded video paid out, and which network played it.
	public static event Rewarded_video_delegate Rewarded_ad_Announcements;

	static bool adNetworksLoaded;
	static AdColony.InterstitialAd adcolonyInterstitial, adcolonyRewarded;

	static bool AdsRemoved() {
		return PlayerPrefs.GetInt ("removeAds") == 1;
	}

	public static void loadAdNetwork() {
		if (adNetworksLoaded)
			return;
		adNetworksLoaded = true;
		IronSource.Agent.init (IRON_SOURCE_APP_KEY);
		AdColony.Ads.Configure (ADCOLONY_APP_ID, null, ADCOLONY_INTERSTITIAL_ZONE, ADCOLONY_REWARDED_ZONE);
	}

	public static void showAdMob() {
		if (!AdsRemoved ())
			AdmobBanner.instance.show ();
	}

	public static void hideAdmob() {
		AdmobBanner.instance.hide ();
	}

	public static void PreLoad_AdMobInterstitial() {
		AdmobInterstitial.instance.PreLoad_Interstitial ();
	}

	// AdmobInterstitial.show() falls back to ironSource when AdMob has none loaded.
	public static void Game_Over_Pause_Ads() {
		if (!AdsRemoved ())
			AdmobInterstitial.instance.show ();
	}

	public static void Show_Interstitials_Iron_nd_AdMob() {
		if (AdsRemoved ())
			return;
		if (IronSource.Agent.isInterstitialReady ())
			IronSource.Agent.showInterstitial ();
		else
			AdmobInterstitial.instance.show ();
	}

	public static void IronSource_Interstitial_Load() {
		IronSource.Agent.loadInterstitial ();
	}

	// Shows a ready interstitial, else loads one for next time.
	public static void IronSource_Interstitial_Show() {
		if (AdsRemoved ())
			return;
		if (IronSource.Agent.isInterstitialReady ())
			IronSource.Agent.showInterstitial ();
		else
			IronSource.Agent.loadInterstitial ();
	}

	public static void Chartboost_Interstitial_Cache() {
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public static void Chartboost_Interstitial_Show() {
		if (!AdsRemoved ())
			Chartboost.showInterstitial (CBLocation.Default);
	}

	public static void Adcolony_Interstitial_Request() {
		Listen_To_Adcolony ();
		AdColony.Ads.RequestInterstitialAd (ADCOLONY_INTERSTITIAL_ZONE, null);
	}

	public static void Adcolony_Rewarded_Request() {
		Listen_To_Adcolony ();
		AdColony.Ads.RequestInterstitialAd (ADCOLONY_REWARDED_ZONE, null);
	}

	// Shows the interstitial that the last request brought, if any.
	public static void Adcolony_Interstitial_Show() {
		if (!AdsRemoved () && adcolonyInterstitial != null)
			AdColony.Ads.ShowAd (adcolonyInterstitial);
	}

	// Each handler is taken off before it is added, so it is subscribed once however often this runs.
	static void Listen_To_Adcolony() {
		AdColony.Ads.OnRequestInterstitial -= Adcolony_Ad_Ready;
		AdColony.Ads.OnRequestInterstitial += Adcolony_Ad_Ready;
		AdColony.Ads.OnRewardGranted -= Adcolony_Reward_Granted;
		AdColony.Ads.OnRewardGranted += Adcolony_Reward_Granted;
	}

	static void Adcolony_Ad_Ready(AdColony.InterstitialAd ad) {
		if (ad.ZoneId == ADCOLONY_REWARDED_ZONE)
			adcolonyRewarded = ad;
		else
			adcolonyInterstitial = ad;
	}

	static void Adcolony_Reward_Granted(string zoneId, bool success, string name, int amount) {
		if (zoneId == ADCOLONY_REWARDED_ZONE)
			Announce (success, "AdColony");
	}

	public static void Iron_Source_Rewarded_Events_SetpUp() {
		IronSourceEvents.onRewardedVideoAdRewardedEvent -= Iron_Source_Rewarded;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += Iron_Source_Rewarded;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent -= Iron_Source_Rewarded_Failed;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent += Iron_Source_Rewarded_Failed;
	}

	static void Iron_Source_Rewarded(IronSourcePlacement placement) {
		Announce (true, "IronSource");
	}

	static void Iron_Source_Rewarded_Failed(IronSourceError error) {
		Announce (false, "IronSource");
	}

	public static void Admob_Rewarded_Request_RewardVideo() {
		RewardBasedVideoAd rewarded = RewardBasedVideoAd.Instance;
		rewarded.OnAdRewarded -= Admob_Rewarded;
		rewarded.OnAdRewarded += Admob_Rewarded;
		rewarded.OnAdFailedToLoad -= Admob_Rewarded_Failed;
		rewarded.OnAdFailedToLoad += Admob_Rewarded_Failed;
		rewarded.LoadAd (new AdRequest.Builder ().Build (), AD_MOB_REWARDED_ID);
	}

	static void Admob_Rewarded(object sender, Reward reward) {
		Announce (true, "AdMob");
	}

	static void Admob_Rewarded_Failed(object sender, AdFailedToLoadEventArgs args) {
		Announce (false, "AdMob");
	}

	// The first rewarded video that is ready: ironSource, then AdMob, then AdColony.
	public static void Show_Rewarded_Ads_All_Option_2() {
		if (IronSource.Agent.isRewardedVideoAvailable ())
			IronSource.Agent.showRewardedVideo ();
		else if (RewardBasedVideoAd.Instance.IsLoaded ())
			RewardBasedVideoAd.Instance.Show ();
		else if (adcolonyRewarded != null && !adcolonyRewarded.Expired)
			AdColony.Ads.ShowAd (adcolonyRewarded);
		else
			Announce (false, "None");
	}

	static void Announce(bool success, string network) {
		if (Rewarded_ad_Announcements != null)
			Rewarded_ad_Announcements (success, network);
	}

	public static string moreAppsLink() {
		return "https://store.example/developer/more-apps";
	}

	public static string rateUsLink() {
		return "https://store.example/apps/construction-game";
	}
}
