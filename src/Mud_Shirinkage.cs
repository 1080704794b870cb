/*
 * Shrinks a mud patch while the bulldozer named in the check stays in contact, and chains patches
 * into a sequence of objectives. While the patch is tagged Mud, each contact step thins it along z
 * and plays its sound. Once it is thin enough, it drops the tag, hides its marker child, and
 * either reports level completion to the GameController or activates the next patch.
 */
using UnityEngine;

public class Mud_Shirinkage : MonoBehaviour {

	public float Target;
	int Count;
	public GameObject NextObjective;
	public bool IsLast;
	public GameObject MudSound;
	private bool MudSound_Shrinkage;
	// Use this for initialization
	void Start () {
		// Child 0 is the marker, hidden again when this patch is finished.
		gameObject.transform.GetChild(0).gameObject.SetActive(true);		
		MudSound_Shrinkage = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionStay(Collision stays)
	{
		if (gameObject.tag.Equals("Mud")) {

			// Example: z scale 1.0 loses 0.1 per call, so after about five calls it is no longer
			// above 0.5 and the else branch finishes the patch.
			if (gameObject.transform.localScale.z > 0.5f && stays.gameObject.tag == "car" && stays.gameObject.name == "Model_Misc_Bulldozer (2)") {						
				Debug.Log ("game" + gameObject.name);
				gameObject.transform.localScale -= new Vector3 (0, 0, 0.1f);			
				Debug.Log ("true");
				MudSound_Shrinkage = true;
				if (!GetComponent<AudioSource> ().isPlaying) {
					GetComponent<AudioSource> ().Play ();
				}
			} else if (stays.gameObject.tag == "car" && stays.gameObject.name == "Model_Misc_Bulldozer (2)") {
				MudSound_Shrinkage = false;
				// Clearing the tag stops later contact calls here, because the method checks for
				// Mud first.
				gameObject.tag = "Untagged";
				gameObject.transform.GetChild (0).gameObject.SetActive (false);
				if (IsLast) {
					Debug.Log ("LevelComplet");					
					GameObject.Find ("GameController").GetComponent<GameController> ().SendMessage ("LevelCompleted");	
					GameObject.Find ("lookAt_Arrow").GetComponent<LookAtClass> ().enabled = false;
				} else {
					NextObjective.GetComponent<Mud_Shirinkage> ().enabled = true;
					NextObjective.tag = "Mud";
					NextObjective.transform.GetChild (0).gameObject.SetActive (true);
					NextObjective.transform.GetChild (0).gameObject.SetActive (true);
					gameObject.GetComponent<Mud_Shirinkage> ().enabled = false;
				}
			}	
		}
	}
}
