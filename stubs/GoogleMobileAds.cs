// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no network and no ad server. A load
// finishes on a later frame of the engine stand-in and raises OnAdLoaded then, as the real SDK does
// asynchronously; showing a loaded ad prints it, raises its opened and closed (or rewarded) events and
// uses it up; showing with none loaded prints that.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	/// <summary>
	/// Builds requests, banners, interstitials and a rewarded video whose loads always succeed:
	/// none of them raises OnAdFailedToLoad, unlike the real SDK, where a load can fail.
	/// </summary>
	public class AdRequest {
		public class Builder {
			/// <summary>
			/// The builder drops the test device and the keyword here, while the real builder adds
			/// each to the request it builds.
			/// </summary>
			public Builder AddTestDevice(string deviceId) {
				return this;
			}

			public Builder AddKeyword(string keyword) {
				return this;
			}

			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition {
		Top = 0
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}

	public class Reward : EventArgs {
	}

	public class BannerView {
		readonly string adUnitId;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			Engine.Later(() => {
				Debug.Log("[AdMob] banner " + adUnitId + " loaded");
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}

		public void Show() {
			Debug.Log("[AdMob] banner " + adUnitId + " shown");
		}

		public void Hide() {
			Debug.Log("[AdMob] banner " + adUnitId + " hidden");
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			Engine.Later(() => {
				loaded = true;
				Debug.Log("[AdMob] interstitial " + adUnitId + " loaded");
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (!loaded) {
				Debug.Log("[AdMob] no interstitial loaded");
				return;
			}
			loaded = false;
			Debug.Log("[AdMob] interstitial " + adUnitId + " shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class RewardBasedVideoAd {
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		bool loaded;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		static RewardBasedVideoAd() {
			Engine.Resetting += () => Instance.loaded = false;
		}

		public void LoadAd(AdRequest request, string adUnitId) {
			Engine.Later(() => {
				loaded = true;
				Debug.Log("[AdMob] rewarded video " + adUnitId + " loaded");
			});
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (!loaded) {
				Debug.Log("[AdMob] no rewarded video loaded");
				return;
			}
			loaded = false;
			Debug.Log("[AdMob] rewarded video shown");
			OnAdRewarded?.Invoke(this, new Reward());
		}
	}
}
