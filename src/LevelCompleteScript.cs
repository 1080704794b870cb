/*
 * Drives the level-end screen from values left in PlayerPrefs. It picks either the rate prompt or
 * the normal dialogue, shows failure or completion text, and on completion unlocks the next level.
 * The button handlers play the click sound and load Home, GamePlay or the next level, and the rate
 * handlers record the rating and swap the prompt for the dialogue.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteScript : MonoBehaviour {

	public AudioClip clickSound;

	public GameObject homeButton;
	public GameObject RefreshButton;
	public GameObject NextButton;
	public GameObject RateDialog;
	public GameObject RateDialogYesButton;
	public GameObject RateDialogNoButton;
	public GameObject overText;
	public GameObject CompleteText;
	public GameObject dialogue;
	public GameObject TimesUptext;
	public GameObject loading;

	// Use this for initialization
	void Start () {
		
		// A stored rate of 1 means the rate prompt was already accepted, so the plain dialogue is
		// shown instead.
		if (PlayerPrefs.GetInt ("rate") == 1) {
						RateDialog.SetActive (false);
						dialogue.SetActive (true);
				} else {
						RateDialog.SetActive (true);
						dialogue.SetActive (false);
				}

		if (PlayerPrefs.GetString ("LevelEnd").Equals ("GameOver")) {
						overText.SetActive (true);
						CompleteText.SetActive (false);
						NextButton.SetActive (false);

			if(PlayerPrefs.GetInt("timeUp") == 1){
				TimesUptext.SetActive(true);
			}
		} else {
						overText.SetActive (false);
						TimesUptext.SetActive (false);
						CompleteText.SetActive (true);
						NextButton.SetActive (true);

			// Unlocking advances only when the level just finished is the highest unlocked one,
			// e.g. both at 3 gives 4; at 10 or above the value is pinned to 10.
			if(PlayerPrefs.GetInt("unlocking_no_pref") == PlayerPrefs.GetInt("Level")){
				if(PlayerPrefs.GetInt("unlocking_no_pref") <= 9){
					PlayerPrefs.SetInt("unlocking_no_pref", PlayerPrefs.GetInt("unlocking_no_pref") + 1);
					PlayerPrefs.Save();
				}else{
					PlayerPrefs.SetInt("unlocking_no_pref", 10);
				}
			}
		}

		Debug.Log ("pref" + PlayerPrefs.GetInt("Level"));

	}

	public void homeButton_OnClickListener(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		loading.SetActive(true);
		Application.LoadLevel ("Home");
	}

	public void RefreshButton_OnClickListener(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		loading.SetActive(true);
		Application.LoadLevel ("GamePlay");
	}

	public void NextButton_OnClickListener(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Debug.Log ("im");
		// Level 10 wraps to 1 and returns Home; any other level advances by one, e.g. 4 becomes 5,
		// and replays GamePlay.
		if (PlayerPrefs.GetInt ("Level") != 10) {
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("GamePlay");
	
		} else  if (PlayerPrefs.GetInt ("Level") == 10) {
			PlayerPrefs.SetInt ("Level",1);
			PlayerPrefs.Save();
			Application.LoadLevel ("Home");
		}
		loading.SetActive (true);

	}

	public void RateDialogYesButton_YesButton_OnClickListener(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL(AdNetwork.rateUsLink());
		PlayerPrefs.SetInt ("rate", 1);
		PlayerPrefs.Save ();
		RateDialog.SetActive (false);
		dialogue.SetActive (true);
	}

	public void RateDialogNoButton_NoButton_OnClickListener(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		RateDialog.SetActive (false);
		dialogue.SetActive (true);
	}

}
