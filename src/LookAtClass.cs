using UnityEngine;

public class LookAtClass : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Levels 5 and 10 point the arrow at the "Mud" object; all others at "NewSpher". Searched
		// every frame.
		if (PlayerPrefs.GetInt ("Level") == 5 || PlayerPrefs.GetInt ("Level") == 10) {
			transform.LookAt (GameObject.FindWithTag ("Mud").transform);
		} else {
			transform.LookAt (GameObject.FindWithTag ("NewSpher").transform);
		}
	}
}
