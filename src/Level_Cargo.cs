using UnityEngine;

public class Level_Cargo : MonoBehaviour {

	public GameObject[] Level_Objectives;

	// Use this for initialization
	void Start () {
		// Hides every objective, then shows the one for "Level"; Level must be 1 to the array
		// length or indexing throws.
		for(int i=0;i<Level_Objectives.Length;i++){

			Level_Objectives[i].gameObject.SetActive (false);
			Level_Objectives[PlayerPrefs.GetInt ("Level")-1].SetActive (true);
			Debug.Log (Level_Objectives[PlayerPrefs.GetInt ("Level")-1]+"+++");
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
