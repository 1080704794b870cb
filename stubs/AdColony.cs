// Stand-in for the AdColony SDK (namespace AdColony, beside its enums in src/): no network. A request
// for a zone brings an ad for it at once through OnRequestInterstitial; showing an ad prints it, grants
// its zone's reward through OnRewardGranted (which zones reward is the ad server's setting, so the game
// counts only its rewarded zone) and uses it up.
using System;
using UnityEngine;

namespace AdColony {
	public class AppOptions {
	}

	public class AdOptions {
	}

	public class InterstitialAd {
		public string ZoneId { get; }
		public bool Expired { get; internal set; }

		internal InterstitialAd(string zoneId) {
			ZoneId = zoneId;
		}
	}

	public static class Ads {
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<string, bool, string, int> OnRewardGranted;

		public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds) {
			Debug.Log("[AdColony] configured " + appId + " with zones " + string.Join(", ", zoneIds));
		}

		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions) {
			Debug.Log("[AdColony] ad ready in zone " + zoneId);
			OnRequestInterstitial?.Invoke(new InterstitialAd(zoneId));
		}

		public static void ShowAd(InterstitialAd ad) {
			if (ad.Expired) {
				Debug.Log("[AdColony] ad in zone " + ad.ZoneId + " already shown");
				return;
			}
			ad.Expired = true;
			Debug.Log("[AdColony] ad shown in zone " + ad.ZoneId);
			OnRewardGranted?.Invoke(ad.ZoneId, true, "reward", 1);
		}
	}
}
