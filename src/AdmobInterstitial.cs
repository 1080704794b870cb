/*
 * Wraps one AdMob interstitial that persists across scenes, with the same singleton pattern as
 * AdmobBanner. The getter creates the component and its InterstitialAd when none exists.
 * PreLoad_Interstitial, or the older requestInterstitial, then loads an ad and attaches logging
 * handlers. show plays the ad once it has loaded and otherwise hands the slot to AdNetwork's
 * IronSource interstitial, so callers must preload well before the moment they want to show.
 */
using UnityEngine;

using GoogleMobileAds.Api;
using System;

public class AdmobInterstitial : MonoBehaviour {

	/// <summary>
	/// As with the banner, a component found in the scene rather than created here gets no
	/// InterstitialAd, so preload and show need an instance made through this getter.
	/// </summary>
	public static AdmobInterstitial instance 
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(AdmobInterstitial)) as AdmobInterstitial;
				
				// Object not found, creating it
				if(_instance == null) {
					GameObject go = new GameObject("_admobinterstitial");
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<AdmobInterstitial>();
					_instance.instantiateInterstitital();
				}
			}
			return _instance;
		}
	}
	public static AdmobInterstitial _instance = null;
	private InterstitialAd interstitial;
	
	void Awake(){	
		if(_instance==null){
			_instance = this;
			DontDestroyOnLoad(this);
		}else{
			if(this != _instance)
				Destroy(this.gameObject);
		}	
	}
	void Start () {
	}
	
	void instantiateInterstitital(){
		print("[AdmobInterstitial]-> instantiateInterstitital ()");
		interstitial = new InterstitialAd (AdNetwork.AD_MOB_INTERSTITIAL_ID);
	}
	// Pls Call It Somewhere In Your Game Not On Inetrsttial Show!
	public void PreLoad_Interstitial(){
		// Each call adds the handlers again, so after two preloads every event logs twice.
		interstitial.LoadAd(createAdRequest());
		interstitial.OnAdLoaded += this.HandleAdLoaded;
		interstitial.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		interstitial.OnAdOpening += this.HandleAdOpened;
		interstitial.OnAdClosed += this.HandleAdClosed;
		interstitial.OnAdLeavingApplication += this.HandleAdLeftApplication;
	}
	/// <summary>
	/// Shared request builder for PreLoad_Interstitial; requestInterstitial builds its own request
	/// with a different test device and keyword.
	/// </summary>
	AdRequest createAdRequest() {
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("0E91E51E146144569CFEEFCDF81F1E47") 
			.AddKeyword("unitygame")			
			.Build();
	}
	
	// ******* For Old Version Of Admob *******
	public void requestInterstitial(){
		print("[AdmobInterstitial]-> requestInterstitial ()");
		AdRequest request = new AdRequest.Builder()			
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("D4B538E3BAAD2B87BE0F01EC215CBC01") 
				.AddKeyword("unity")
				.Build();

		interstitial.LoadAd(request);
		interstitial.OnAdLoaded += this.HandleAdLoaded;
		interstitial.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		interstitial.OnAdOpening += this.HandleAdOpened;
		interstitial.OnAdClosed += this.HandleAdClosed;
		interstitial.OnAdLeavingApplication += this.HandleAdLeftApplication;
	}
	public void HandleAdLoaded(object sender, EventArgs args){
		print("[AdmobInterstitial]->HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, EventArgs args) {
		print("[AdmobInterstitial]->HandleAdFailedToLoad event received.");
	}
	
	public void HandleAdOpened(object sender, EventArgs args) {
		print("[AdmobInterstitial]->HandleAdOpened event received.");
	}
	
	public void HandleAdClosing(object sender, EventArgs args) {
		print("HandleAdClosing event received.");
	}
	
	public void HandleAdClosed(object sender, EventArgs args) {
		print("[AdmobInterstitial]->HandleAdClosed event received.");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args) {
		print("[AdmobInterstitial]->HandleAdLeftApplication event received.");
	}
	
	public void show(){
		// IsLoaded is false both while a load is still pending and after a load has failed; in
		// either case the IronSource interstitial is tried instead and no new AdMob load is
		// started.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
		else {
			print("Interstitial is not ready yet.");
			AdNetwork.IronSource_Interstitial_Show();
		}
	}
}
