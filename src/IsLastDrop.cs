/*
 * On start, an object named Drop hides the main canvas, then sets each child walking through
 * hoMove and its walk animation. It then runs three timers. After 4 seconds the objective strip
 * announces completion, after 5 seconds the children are paused and hidden, and after 10 seconds
 * the LevelEnd scene loads.
 */
using UnityEngine;
using System.Collections;

public class IsLastDrop : MonoBehaviour {

	public GameObject MainCanvas;

	void Start(){
		Debug.Log ("Completed");
		
		if (gameObject.name.Equals ("Drop")) {
			foreach(Transform child in transform) {
				MainCanvas.SetActive(false);
				child.gameObject.GetComponent<hoMove> ().enabled = true;
				child.gameObject.GetComponent<Animation>().Play("Move_Walk225");
				StartCoroutine(DelayDrop());
				StartCoroutine(LevelComplete());
				StartCoroutine(LoadLEvel());
			}		
		}
	}

	IEnumerator DelayDrop(){
		yield return new WaitForSeconds(5f);
		foreach(Transform truck in gameObject.transform){
			truck.gameObject.GetComponent<hoMove>().Pause();
			truck.gameObject.SetActive(false);
		}
	}

	IEnumerator LevelComplete(){
		yield return new WaitForSeconds(4f);
		MainCanvas.SetActive(false);
		GameObject.Find ("ObjectiveStrip").GetComponent<Animation>().Play();
		GameObject.Find ("ObjectiveStrip").transform.GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = "            Mission Completed";
	}

	IEnumerator LoadLEvel(){
		yield return new WaitForSeconds(10f);
		Application.LoadLevel ("LevelEnd");
	}

}
