/*
 * Handles the main-menu buttons. Play shows the loading screen, stops the menu music, and after
 * 0.3 seconds shows an interstitial ad before loading LevelSelection, while the other buttons open
 * external pages.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	
	public AudioClip clickSound;
	public GameObject loading_;
	public AudioSource SoundStop;

	public void PlayButton_OnClickListener(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		loading_.SetActive (true);
		SoundStop.Stop ();
		StartCoroutine (delayAdd ());

	}
	IEnumerator delayAdd(){
		yield return new WaitForSeconds(0.3f);
		AdNetwork.Show_Interstitials_Iron_nd_AdMob ();
		Application.LoadLevel ("LevelSelection");
	}
	public void MoreButton_OnClickListener(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL (AdNetwork.moreAppsLink ());
	}

	public void Policy_(){
		Application.OpenURL ("https://policy.example/privacy-policy");
	}
}
