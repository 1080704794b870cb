using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the object named "GameController" and receives the objectives' results. A completed or
/// failed level is recorded in "LevelEnd" for the level-end screen, which loads 3 s later.
/// </summary>
public class GameController : MonoBehaviour {

	public void LevelCompleted(){
		PlayerPrefs.SetString ("LevelEnd", "LevelCompleted");
		PlayerPrefs.Save ();
		StartCoroutine (LoadLevelEnd ());
	}

	// "timeUp" stays as Timer left it.
	public void LevelFailed(){
		PlayerPrefs.SetString ("LevelEnd", "GameOver");
		PlayerPrefs.Save ();
		StartCoroutine (LoadLevelEnd ());
	}

	public void NextObjective_Message_Display(){
		GameObject.Find ("ObjectiveStrip").GetComponent<Animation> ().Play ();
		GameObject.Find ("ObjectiveStrip").transform.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = "            Go To Next Objective";
	}

	IEnumerator LoadLevelEnd(){
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("LevelEnd");
	}
}
