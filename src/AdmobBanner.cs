/*
 * Keeps one persistent banner ad alive across scene loads and shows or hides it on request. The
 * instance getter finds or creates the single component, and only a component it creates itself
 * gets a BannerView built. Awake keeps the first instance and destroys any later duplicate object.
 * adLoaded turns true when the load event arrives; from then on show displays the banner, and
 * before that show only sends a fresh load request. show and hide both use bannerView, so they
 * need an instance that came through the getter's create path.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdmobBanner : MonoBehaviour {

	/// <summary>
	/// Lazy getter: a scene object found by FindObjectOfType is returned as it is, without a banner
	/// being built for it.
	/// </summary>
	public static AdmobBanner instance 
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(AdmobBanner)) as AdmobBanner;
				
				// Object not found, creating it
				if(_instance == null) {
					GameObject go = new GameObject("_admobbanner");
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<AdmobBanner>();
					_instance.InstentiateBanner();
				}
			}
			return _instance;
		}
	}
	public static AdmobBanner _instance = null;
	private BannerView bannerView;
	private bool adLoaded = false;
	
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
	void Update () {
	}
	
	void InstentiateBanner(){
		print("[AdmobBanner]-> InstentiateBanner ()");
		// Smart banner anchored at the top of the screen, using the ad unit id held by AdNetwork.
		bannerView = new BannerView(AdNetwork.AD_MOB_ID, AdSize.SmartBanner, AdPosition.Top);		
		AdRequest request = new AdRequest.Builder()			
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("0E91E51E146144569CFEEFCDF81F1E47") 
			.AddKeyword("unitygame")			
			.Build();	
		bannerView.LoadAd(request);
		bannerView.OnAdLoaded += this.HandleAdLoaded;
		bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		bannerView.OnAdOpening += this.HandleAdOpened;
		bannerView.OnAdClosed += this.HandleAdClosing;
		bannerView.OnAdClosed += this.HandleAdClosed;
		bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
	}	
	
	public void HandleAdLoaded(object sender, EventArgs args){
		print("HandleAdLoaded event received.");
		this.adLoaded = true;
	}
	
	public void HandleAdFailedToLoad(object sender, EventArgs args) {
		print("HandleAdFailedToLoad event received.");
	}
	
	public void HandleAdOpened(object sender, EventArgs args) {
		print("HandleAdOpened event received.");
	}
	
	public void HandleAdClosing(object sender, EventArgs args) {
		print("HandleAdClosing event received.");
	}
	
	public void HandleAdClosed(object sender, EventArgs args) {
		print("HandleAdClosed event received.");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args) {
		print("HandleAdLeftApplication event received.");
	}
	
	public void show(){
		print("[AdmobBanner]-> show ()");
		// adLoaded is never set back to false, so once one load has succeeded, every later call
		// just shows the existing banner.
		if(adLoaded){
			bannerView.Show();
		}else{
			AdRequest request = new AdRequest.Builder()				
				.AddTestDevice("SIMULATOR")
				.AddTestDevice("0E91E51E146144569CFEEFCDF81F1E47") 
				.AddKeyword("unitygame")
				.Build();	
			bannerView.LoadAd(request);
		}
	}
	public void hide(){
		print("[AdmobBanner]-> hide ()");
		bannerView.Hide();			
	}
}
