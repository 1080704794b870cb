using UnityEngine;

public class Loading : MonoBehaviour {
    public GameObject AdmobBanner_;
    public GameObject AdmobInterstitial_;

	public IronSourceEvents Iron_Source_Manager_;

    public string SceneName;

    /// <summary>
    /// Time.timeScale carries over across scene loads, so a paused value would otherwise reach the
    /// menu.
    /// </summary>
    void Awake () {
        Time.timeScale = 1.0f;
		AdNetwork.loadAdNetwork ();
		// Ad objects are not created once remove-ads has been bought.
		if (PlayerPrefs.GetInt ("removeAds") != 1) {
			// for admob banners ads!
			if (AdmobBanner.instance == null) {
				Instantiate (AdmobBanner_);
			}
			// for admob interstitial ads!
			if (AdmobInterstitial.instance == null) {
				Instantiate (AdmobInterstitial_);
			}
			if (null != Iron_Source_Manager_) {
				Instantiate (Iron_Source_Manager_);
			}
		}
    }
	// Use this for initialization
	void Start () {
        //call function
        Invoke("loadMenuLevel", 2.0f);
        //set screen to always on
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    void loadMenuLevel() {
        Application.LoadLevel(SceneName);
    }
}
