// Stand-in for the ironSource SDK: its agent and the IronSourceEvents component with the rewarded-video
// events. No network: init makes a rewarded video available (the SDK fetches one by itself), a load
// makes an interstitial ready, showing prints the ad and uses it up, and showing a rewarded video with
// none available raises the show-failed event.
using System;
using UnityEngine;

public class IronSource {
	public static IronSource Agent { get; } = new IronSource();
	bool interstitialReady, rewardedVideoAvailable;

	static IronSource() {
		Engine.Resetting += () => Agent.interstitialReady = Agent.rewardedVideoAvailable = false;
	}

	public void init(string appKey) {
		Debug.Log("[ironSource] init " + appKey);
		rewardedVideoAvailable = true;
	}

	public void loadInterstitial() {
		Debug.Log("[ironSource] interstitial loaded");
		interstitialReady = true;
	}

	public bool isInterstitialReady() {
		return interstitialReady;
	}

	public void showInterstitial() {
		Debug.Log(interstitialReady ? "[ironSource] interstitial shown" : "[ironSource] no interstitial ready");
		interstitialReady = false;
	}

	public bool isRewardedVideoAvailable() {
		return rewardedVideoAvailable;
	}

	public void showRewardedVideo() {
		if (rewardedVideoAvailable) {
			rewardedVideoAvailable = false;
			Debug.Log("[ironSource] rewarded video shown");
			IronSourceEvents.Rewarded();
		} else {
			Debug.Log("[ironSource] no rewarded video available");
			IronSourceEvents.ShowFailed();
		}
	}
}

public class IronSourceEvents : MonoBehaviour {
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
	public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

	internal static void Rewarded() {
		onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement());
	}

	internal static void ShowFailed() {
		onRewardedVideoAdShowFailedEvent?.Invoke(new IronSourceError());
	}
}

public class IronSourcePlacement {
}

public class IronSourceError {
}
