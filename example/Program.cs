// The start: does the host's part for the game's first scene, Loading, and no more. It builds that
// scene's objects as the scene file would, runs frames of 1/30 s until the scene changes, and prints
// what happened.
using System;
using UnityEngine;

const float frameTime = 1f / 30f;

// The AdMob prefabs are assets, not scene objects: kept inactive so that their scripts don't wake.
// The ironSource manager has no Awake; Loading copies it into the scene.
GameObject bannerPrefab = new GameObject("AdmobBanner");
bannerPrefab.SetActive(false);
bannerPrefab.AddComponent<AdmobBanner>();
GameObject interstitialPrefab = new GameObject("AdmobInterstitial");
interstitialPrefab.SetActive(false);
interstitialPrefab.AddComponent<AdmobInterstitial>();
GameObject ironSourcePrefab = new GameObject("IronSourceEvents");
IronSourceEvents ironSourceManager = ironSourcePrefab.AddComponent<IronSourceEvents>();

// The scene file sets the fields before Awake runs, so the object wakes once it is filled in.
GameObject scene = new GameObject("Loading");
scene.SetActive(false);
Loading loading = scene.AddComponent<Loading>();
loading.SceneName = "Home";
loading.AdmobBanner_ = bannerPrefab;
loading.AdmobInterstitial_ = interstitialPrefab;
loading.Iron_Source_Manager_ = ironSourceManager;
scene.SetActive(true);
Console.WriteLine("Set up by Loading: banner " + (GameObject.Find("_admobbanner") != null) + ", interstitial " + (GameObject.Find("_admobinterstitial") != null) + ", ironSource manager " + (GameObject.Find("IronSourceEvents(Clone)") != null));

int frames = 0;
while (Application.loadedLevelName == null && frames < 300) {
	Engine.Frame(frameTime);
	frames++;
}
Console.WriteLine("Time scale " + Time.timeScale + ", screen sleep timeout " + Screen.sleepTimeout);
Console.WriteLine("\"" + Application.loadedLevelName + "\" loaded after " + (frames * frameTime).ToString("0.00") + " s of frames");
