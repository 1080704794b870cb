using UnityEngine;

/// <summary>
/// Each public method only forwards to the matching AdNetwork call, so it can be wired straight to
/// UI buttons.
/// </summary>
public class Adcolony_Manager : MonoBehaviour {
	void Start () {
	}

	//call it for rewarded video ads request!
	public void RequestAd_Rewarded()
	{
		AdNetwork.Adcolony_Rewarded_Request ();
	}

	//call it for interstitial ads request!
	public void RequestAd_Interstitial()
	{
		AdNetwork.Adcolony_Interstitial_Request ();
	}

	// Use this for play interstitial ads
	public void PlayAd_Adc_Interstitial()
	{
		AdNetwork.Adcolony_Interstitial_Show ();
	}


	public void Event_Handlers()
	{
	}
}
