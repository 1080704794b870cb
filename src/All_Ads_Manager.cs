using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each inspector checkbox enables one AdNetwork call in Start. They run in field order, so when
/// both banner boxes are set, the banner is shown and then hidden.
/// </summary>
public class All_Ads_Manager : MonoBehaviour {
	// just our check box!
	public bool show_Banner;
	[Space(10)]public bool hide_Banner;
	[Space(10)]public bool preload_Admob_Interstitial;	
	[Space(10)]public bool show_Pause_Gameover_Add;
	[Space(10)]public bool is_Rewarded_Add;// check it for rewarded video 
	[Space(10)]public bool is_Chartboost_Cache;// check it to cache chartboost interstitial 
	[Space(10)]public bool is_Chartboost_Show;// check it to show chartboost interstitial 
	[Space(10)]public bool preload_Iron_Interstitial;	
	[Space(20)]public Text reward_val;// we use it to set reward in text component!
	[Space(20)]public GameObject Remove_Ads_Button;

	private int i;

	void Start()
	{
		// Every addNetwork script checkbox will work here!
		if (show_Banner) {
			// for admob banner ads!
			AdNetwork.showAdMob ();
		}

		if (hide_Banner) {
			// for admob banner hide ads!
			AdNetwork.hideAdmob ();
		}

		if (preload_Admob_Interstitial) {
			// for preload admob interstitial ads!
			// you need to first preload then show!
			AdNetwork.PreLoad_AdMobInterstitial ();
		}

		if (show_Pause_Gameover_Add) {
			// for game pause or gameover interstitial ads!
			AdNetwork.Game_Over_Pause_Ads ();
		}

		// Exactly one branch runs: rewarded mode registers rewarded handlers, otherwise an
		// AdColony interstitial is requested.
		if (is_Rewarded_Add) {
			// for rewarded ads!
			AdNetwork.Rewarded_ad_Announcements += new Rewarded_video_delegate(Recieve_Rewarded_Announcements);
			AdNetwork.Iron_Source_Rewarded_Events_SetpUp ();// set event for ironsource rewarded videos!
			AdNetwork.Admob_Rewarded_Request_RewardVideo ();// request for admob rewarded videos ads!
		} else {
			// request for adcolony interstitial!
			AdNetwork.Adcolony_Interstitial_Request();
		}
			
		if (is_Chartboost_Cache) {
			// To Cache Chartboost interstitial first!
			AdNetwork.Chartboost_Interstitial_Cache ();
		}

		if (is_Chartboost_Show) {
			// To show chartboost interstitial ads now!
			AdNetwork.Chartboost_Interstitial_Show ();
		}

		if (preload_Iron_Interstitial) {
			AdNetwork.IronSource_Interstitial_Load ();
		}


		// The flag is 1 only after the remove-ads purchase is fulfilled. A missing key reads as 0,
		// so the button stays visible.
		if (null != Remove_Ads_Button) {
			if (PlayerPrefs.GetInt ("removeAds") == 1) {
				Remove_Ads_Button.SetActive (false);
			}
		}
	}

	void OnDisable()
	{
		// Must mirror the subscription in Start, or the static event keeps calling into this
		// destroyed component.
		if (is_Rewarded_Add) {
			// unregister the rewarded delegate!
			AdNetwork.Rewarded_ad_Announcements -= new Rewarded_video_delegate(Recieve_Rewarded_Announcements);	
		}
	}

	// Call it when user click on your Rewarded Video Play Button!!
	public void Play_Rewarded_Videos()
	{
		AdNetwork.Show_Rewarded_Ads_All_Option_2();
	}

	public void Recieve_Rewarded_Announcements(bool val,string name)
	{
		Debug.Log ("receieving info" + val);
		// if FAILED --> show some other message on app!
		// if Sucess --> reward player!
		// things will get diff as per ad network rules some network may not sent sucess/Fail some may have specific skip or cancel event etc!
	}

}
