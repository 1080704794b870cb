/*
 * Checks the loading scene and the main menu: ad set-up at launch, the timed move to Home, the
 * Play button's interstitial and scene change, and the menu's links.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	static void LoadingScene() {
		GameObject scene = Make("Loading", active: false);
		Loading loading = scene.AddComponent<Loading>();
		loading.SceneName = "Home";
		loading.Iron_Source_Manager_ = Make("IronSourceEvents").AddComponent<IronSourceEvents>();
		scene.SetActive(true);
	}

	[Fact]
	public void Loading_SetsUpAdsAndLoadsHomeAfterTwoSeconds() {
		// Time scale starts at 0.5 so that the reset to 1 by Loading can be seen.
		Time.timeScale = 0.5f;
		LoadingScene();
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("[ironSource] init", Printed);
		Assert.Contains("[AdColony] configured", Printed);
		Assert.NotNull(GameObject.Find("IronSourceEvents(Clone)"));
		// Home must load between 1.8 and 2.3 s, not before. A sleepTimeout of -1 is Unity's value
		// for never dimming the screen.
		Frames(1.8f);
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.Null(Application.loadedLevelName);
		Frames(0.5f);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Loading"));
		Assert.NotNull(GameObject.Find("_admobbanner"));
		Assert.NotNull(GameObject.Find("_admobinterstitial"));
	}

	[Fact]
	public void Loading_AfterRemoveAds_SetsUpNoAdObjects() {
		// With removeAds set, neither the AdMob objects nor the ironSource events object is
		// created.
		PlayerPrefs.SetInt("removeAds", 1);
		LoadingScene();
		Assert.Null(GameObject.Find("_admobbanner"));
		Assert.Null(GameObject.Find("_admobinterstitial"));
		Assert.Null(GameObject.Find("IronSourceEvents(Clone)"));
	}

	static MainMenu Menu() {
		MainCamera();
		MainMenu menu = Make("Menu").AddComponent<MainMenu>();
		menu.clickSound = new AudioClip { name = "click" };
		menu.loading_ = Make("LoadingPanel", active: false);
		// Music is playing so that the Play button can be seen to stop it.
		menu.SoundStop = Make("Music").AddComponent<AudioSource>();
		menu.SoundStop.Play();
		return menu;
	}

	[Fact]
	public void PlayButton_ShowsInterstitialAndLoadsLevelSelection() {
		MainMenu menu = Menu();
		AdNetwork.PreLoad_AdMobInterstitial();
		// One frame loads the interstitial so that Play can show it.
		Engine.Frame(0.1f);
		menu.PlayButton_OnClickListener();
		Assert.Contains("[AudioSource] Main Camera plays click", Printed);
		Assert.True(menu.loading_.activeSelf);
		Assert.False(menu.SoundStop.isPlaying);
		// LevelSelection loads, with the interstitial shown, between 0.2 and 0.4 s after the
		// click.
		Frames(0.2f);
		Assert.Null(Application.loadedLevelName);
		Frames(0.2f);
		Assert.Contains("[AdMob] interstitial " + AdNetwork.AD_MOB_INTERSTITIAL_ID + " shown", Printed);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MenuInterstitial_PrefersIronSourceWhenReady() {
		// With both interstitials loaded, ironSource must be the one shown.
		AdNetwork.PreLoad_AdMobInterstitial();
		AdNetwork.IronSource_Interstitial_Load();
		Engine.Frame(0.1f);
		AdNetwork.Show_Interstitials_Iron_nd_AdMob();
		Assert.Contains("[ironSource] interstitial shown", Printed);
		Assert.DoesNotContain("[AdMob] interstitial " + AdNetwork.AD_MOB_INTERSTITIAL_ID + " shown", Printed);
	}

	[Fact]
	public void MenuLinks_OpenMoreAppsAndPolicy() {
		MainMenu menu = Menu();
		menu.MoreButton_OnClickListener();
		Assert.Equal(AdNetwork.moreAppsLink(), Application.openedURL);
		menu.Policy_();
		Assert.Equal("https://policy.example/privacy-policy", Application.openedURL);
	}
}
