//enableComponent.cs
using UnityEngine;

/// <summary>
/// Needs a first child with at least two children of its own.
/// </summary>
public class enableComponent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		

		//Activing mud prefab for level 3, 5, 8 and 10
		if (PlayerPrefs.GetInt ("Level") == 3 || PlayerPrefs.GetInt ("Level") == 5 || PlayerPrefs.GetInt ("Level") == 8 || PlayerPrefs.GetInt ("Level") == 10) {
						this.transform.GetChild (0).GetChild (1).gameObject.SetActive (true);
				} else {
						this.transform.GetChild (0).GetChild (1).gameObject.SetActive (false);
				}
	}
}
