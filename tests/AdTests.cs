/*
 * Runs the ad, purchase and analytics scripts in a fresh scene and judges them by what they print
 * into Printed or by object state. Each case sets flags or PlayerPrefs, advances time with
 * Engine.Frame and then asserts. Requested ads are expected to be ready only after a frame, so
 * requests and shows sit on either side of one. AdNetwork's static fields are nulled before every
 * case, so loads do not carry over from one case to the next.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AdTests : SceneTest {
	[Fact]
	public void AdsManager_MakesEachCheckedCallInStart() {
		All_Ads_Manager manager = Make("AdsManager").AddComponent<All_Ads_Manager>();
		// Turns on each Start option. With removeAds unset, each option is expected to print its
		// call in the first frame, and the remove-ads button stays shown.
		manager.show_Banner = manager.hide_Banner = manager.preload_Admob_Interstitial = manager.show_Pause_Gameover_Add = true;
		manager.is_Chartboost_Cache = manager.is_Chartboost_Show = manager.preload_Iron_Interstitial = true;
		manager.Remove_Ads_Button = Make("RemoveAdsButton");
		Engine.Frame(0.1f);
		Assert.Contains("[AdmobBanner]-> show ()", Printed);
		Assert.Contains("[AdmobBanner]-> hide ()", Printed);
		// The AdMob interstitial is only requested in this frame, so it is not ready yet; its
		// loaded line comes after the second frame.
		Assert.Contains("Interstitial is not ready yet.", Printed);
		Assert.Contains("[AdColony] ad ready in zone", Printed);
		Assert.Contains("[Chartboost] interstitial shown at Default", Printed);
		Assert.Contains("[ironSource] interstitial loaded", Printed);
		Assert.True(manager.Remove_Ads_Button.activeSelf);
		Engine.Frame(0.1f);
		Assert.Contains("[AdMob] interstitial " + AdNetwork.AD_MOB_INTERSTITIAL_ID + " loaded", Printed);
	}

	[Fact]
	public void AdsManager_RewardedVideoReachesItsAnnouncementUntilDisabled() {
		// Setting removeAds before Start hides the button, but the rewarded video must still play,
		// because remove-ads spares rewarded ads.
		PlayerPrefs.SetInt("removeAds", 1);
		All_Ads_Manager manager = Make("AdsManager").AddComponent<All_Ads_Manager>();
		manager.is_Rewarded_Add = true;
		manager.Remove_Ads_Button = Make("RemoveAdsButton");
		Engine.Frame(0.1f);
		Assert.False(manager.Remove_Ads_Button.activeSelf);
		Engine.Frame(0.1f);
		manager.Play_Rewarded_Videos();
		Assert.Contains("[AdMob] rewarded video shown", Printed);
		Assert.Contains("receieving infoTrue", Printed);
		// Once the manager is disabled, the failed result of the second play must not reach its
		// log.
		manager.enabled = false;
		manager.Play_Rewarded_Videos();
		Assert.DoesNotContain("receieving infoFalse", Printed);
	}

	[Fact]
	public void RewardedVideos_TakeIronSourceThenAdMobThenAnnounceNoneReady() {
		List<string> heard = new List<string>();
		AdNetwork.Rewarded_ad_Announcements += (success, network) => heard.Add(network + " " + success);
		AdNetwork.loadAdNetwork();
		// A second set-up must not double the events: the expected list holds only one IronSource
		// entry.
		AdNetwork.Iron_Source_Rewarded_Events_SetpUp();
		AdNetwork.Iron_Source_Rewarded_Events_SetpUp();
		AdNetwork.Admob_Rewarded_Request_RewardVideo();
		// Lets the AdMob video load. The three shows then take ironSource, then AdMob, and the
		// third finds none ready and announces None False.
		Engine.Frame(0.1f);
		for (int i = 0; i < 3; i++)
			AdNetwork.Show_Rewarded_Ads_All_Option_2();
		Assert.Equal(new[] { "IronSource True", "AdMob True", "None False" }, heard);
	}

	[Fact]
	public void AdmobWrappers_ShowTheLoadedBannerAndInterstitialThenFallBackToIronSource() {
		// No frame has passed, so the banner is not loaded and nothing is shown.
		AdNetwork.showAdMob();
		Assert.DoesNotContain("banner " + AdNetwork.AD_MOB_ID + " shown", Printed);
		Engine.Frame(0.1f);
		AdNetwork.showAdMob();
		Assert.Contains("[AdMob] banner " + AdNetwork.AD_MOB_ID + " shown", Printed);
		AdNetwork.hideAdmob();
		Assert.Contains("[AdMob] banner " + AdNetwork.AD_MOB_ID + " hidden", Printed);
		AdNetwork.PreLoad_AdMobInterstitial();
		Engine.Frame(0.1f);
		AdNetwork.Game_Over_Pause_Ads();
		Assert.Contains("[AdMob] interstitial " + AdNetwork.AD_MOB_INTERSTITIAL_ID + " shown", Printed);
		// The first game-over call used the AdMob interstitial. This one finds none ready and
		// loads ironSource's, which the third call shows.
		AdNetwork.Game_Over_Pause_Ads();
		Assert.Contains("[ironSource] interstitial loaded", Printed);
		AdNetwork.Game_Over_Pause_Ads();
		Assert.Contains("[ironSource] interstitial shown", Printed);
	}

	[Fact]
	public void AdcolonyButtons_RequestAndPlayAds() {
		List<string> heard = new List<string>();
		AdNetwork.Rewarded_ad_Announcements += (success, network) => heard.Add(network + " " + success);
		Adcolony_Manager buttons = Make("Adcolony").AddComponent<Adcolony_Manager>();
		buttons.PlayAd_Adc_Interstitial();
		Assert.DoesNotContain("[AdColony] ad shown", Printed);
		buttons.RequestAd_Interstitial();
		buttons.PlayAd_Adc_Interstitial();
		Assert.Contains("[AdColony] ad shown in zone adcolony-interstitial-zone", Printed);
		// Showing an interstitial must announce nothing; in this case an announcement comes only
		// from the rewarded show below.
		Assert.Empty(heard);
		buttons.RequestAd_Rewarded();
		AdNetwork.Show_Rewarded_Ads_All_Option_2();
		Assert.Equal(new[] { "AdColony True" }, heard);
	}

	[Fact]
	public void RemoveAdsPurchase_HidesTheBannerAndStopsEveryAdButRewarded() {
		PurchaseResults store = Make("Store").AddComponent<PurchaseResults>();
		AdNetwork.showAdMob();
		AdNetwork.PreLoad_AdMobInterstitial();
		AdNetwork.IronSource_Interstitial_Load();
		AdNetwork.Chartboost_Interstitial_Cache();
		AdNetwork.Adcolony_Interstitial_Request();
		AdNetwork.Admob_Rewarded_Request_RewardVideo();
		// One frame loads every requested ad, so each show below would succeed unless the purchase
		// stops it.
		Engine.Frame(0.1f);
		store.Fulfill(new Product("com.traffic.car.racer.removeads"));
		Assert.Equal(1, PlayerPrefs.GetInt("removeAds"));
		Assert.Contains("[AdMob] banner " + AdNetwork.AD_MOB_ID + " hidden", Printed);
		AdNetwork.showAdMob();
		AdNetwork.Game_Over_Pause_Ads();
		AdNetwork.Show_Interstitials_Iron_nd_AdMob();
		AdNetwork.IronSource_Interstitial_Show();
		AdNetwork.Chartboost_Interstitial_Show();
		AdNetwork.Adcolony_Interstitial_Show();
		AdNetwork.Show_Rewarded_Ads_All_Option_2();
		// The banner call at the start ran before loading and printed no shown line, so the
		// rewarded video must be the single remaining entry. Trim drops any carriage return left
		// by splitting on newlines alone.
		string[] shown = Printed.Split('\n').Where(line => line.Contains(" shown")).ToArray();
		Assert.Equal(new[] { "[AdMob] rewarded video shown" }, shown.Select(line => line.Trim()));
	}

	[Fact]
	public void OtherProducts_AreLoggedAndNullIsIgnored() {
		PurchaseResults store = Make("Store").AddComponent<PurchaseResults>();
		store.Fulfill(new Product("com.quadjeep.settwo"));
		Assert.Contains("You Got Money1!", Printed);
		store.Fulfill(new Product("com.unknown.pack"));
		Assert.Contains("Unrecognized productId \"com.unknown.pack\"", Printed);
		// A null product must be ignored without throwing and without setting removeAds.
		store.Fulfill(null);
		Assert.Equal(0, PlayerPrefs.GetInt("removeAds"));
	}

	[Fact]
	public void CustomEvents_SendThePlatformAndThePrefsValuesOfTheCheckedOnes() {
		PlayerPrefs.SetInt("Level", 7);
		PlayerPrefs.SetFloat("Coins", 250f);
		PlayerPrefs.SetFloat("Earned", 40f);
		PlayerPrefs.SetFloat("Score", 1200f);
		PlayerPrefs.SetString("Vehicle", "Bulldozer");
		// Pref names and flags are set before the first frame. That frame sends an event for each
		// checked flag, carrying the platform and the pref's current value.
		Game_Custome_Events events = Make("Analytics").AddComponent<Game_Custome_Events>();
		events.Pref_Name_Level_Number_ = "Level";
		events.Pref_Name_Total_Currency_ = "Coins";
		events.Pref_Name_Currency_Gain_By_Play_ = "Earned";
		events.Pref_Name_Score_Point_ = "Score";
		events.Pref_Character_Name_ = "Vehicle";
		events.is_Level_Number = events.is_Total_Currency = events.is_Currency_Gain_By_Play = true;
		events.is_Score_Point = events.is_Selected_Character_Name = true;
		Engine.Frame(0.1f);
		string platform = "App PlatForm = " + Application.platform + ", ";
		Assert.Contains("[Analytics] Level Number Of Gameplay: " + platform + "Level Number = 7", Printed);
		Assert.Contains("[Analytics] Total Currency In Hand: " + platform + "Total Currency = 250", Printed);
		// Float prefs print without decimals, so 250f reads as 250, and this event reuses the
		// Total Currency label.
		Assert.Contains("[Analytics] Currency Gained By Playing Game: " + platform + "Total Currency = 40", Printed);
		Assert.Contains("[Analytics] Score-Points In Game: " + platform + "Score-Points = 1200", Printed);
		Assert.Contains("[Analytics] Character/Car Name: " + platform + "Character-Car Name = Bulldozer", Printed);
		Assert.DoesNotContain("Weapon Name/ID In Game", Printed);
	}
}
