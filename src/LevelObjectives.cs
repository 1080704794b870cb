/*
 * Each instance is one objective trigger in a level chain. A matching collider completes it: a set
 * number of Stone objects, a named car-tagged truck or forklift, or a CARCollision object. On
 * completion it hides itself, activates NextTarget and may schedule the next-objective message
 * through GameController. If it is the last target, it disables an arrow's LookAtClass and sends
 * LevelCompleted. The flatbed branch also enables rock dumping and suspends vehicle control for a
 * while, and the enum only decides what Start logs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelObjectives : MonoBehaviour {

	public float Target;
	/// <summary>
	/// Stones counted so far; compared for equality with the float Target, so completion happens
	/// only when Target holds the exact whole count.
	/// </summary>
	private int Count;
	public GameObject Box12;
	public GameObject Box21;

	public GameObject RockGenerator;

	public GameObject NextTarget;

	public bool isLatTraget;

	public enum SelectAnimationsss
	{
		pickup,
		Drop,
	}
	public SelectAnimationsss Enum_Vlaue;
	public GameObject pickup_animation,Drop_animation;

	void Start () {
		if(Enum_Vlaue == SelectAnimationsss.pickup){
			Debug.Log("Pick--Up" + gameObject.name);
		}else if(Enum_Vlaue == SelectAnimationsss.Drop){
			Debug.Log("Drop--Up" + gameObject.name);
		}

	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider stay){
		if (stay.gameObject.tag == "Stone") {
			Count++;
			Debug.Log(Count + "Stone1");
			// Retagging the stone stops it from being counted again if it leaves and re-enters
			// this or another objective trigger.
			stay.gameObject.tag = "Untagged";



			// With Target 3, the third distinct stone makes Count equal 3 and runs completion
			// once; a fourth stone makes Count 4 and skips it.
			if(Target == Count){
				Debug.Log(Count + "StoneComplet");
				gameObject.tag = "Untagged";

				if(NextTarget != null){
			
				
			
					NextTarget.SetActive(true);
					gameObject.GetComponent<Collider>().enabled = false;
					gameObject.GetComponent<Renderer>().enabled = false;
					StartCoroutine(Delay_For_Message());
					foreach(Transform child in transform) {
						child.gameObject.SetActive(false);
					}
				}
				if(isLatTraget){
					Debug.Log("levelcompletd");
					GameObject.Find("lookAt_Arrow").GetComponent<LookAtClass>().enabled = false;
					GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("LevelCompleted");
				
				}

			}
		}


		// Each car branch matches on both tag and object name, so only the named vehicle completes
		// that objective.
		if (stay.gameObject.tag == "car" && stay.gameObject.name == "CementedTruck") {

			RockGenerator.SetActive(true);
			gameObject.tag = "Untagged";
			StartCoroutine(Change_CamraView());
			if(NextTarget != null){
		
			
		
				NextTarget.SetActive(true);
				gameObject.GetComponent<Collider>().enabled = false;
				gameObject.GetComponent<Renderer>().enabled = false;
				foreach(Transform child in transform) {
					child.gameObject.SetActive(false);
				}
			}
			if(isLatTraget){
				Debug.Log("levelcompletd");
				GameObject.Find("lookAt_Arrow (2)").GetComponent<LookAtClass>().enabled = false;
				GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("LevelCompleted");
				
			}
			

		}


		if (stay.gameObject.tag == "car" && stay.gameObject.name == "Model_Trucks_Flatbed") {

			// Requires an active object named Rocks carrying DumpRocks; GameObject.Find returns
			// only active objects.
			GameObject.Find("Rocks").GetComponent<DumpRocks>().enabled = true;
			gameObject.tag = "Untagged";
			StartCoroutine(Change_CamraView());
			// Both timers start now, so vehicle control goes off at 5 seconds and comes back at
			// 15, a 10 second lockout on the first car-tagged object found.
			StartCoroutine(Controller_Off());
			StartCoroutine(Controller_On());
			Debug.Log("Collision");
			if(NextTarget != null){
		
			
		
				NextTarget.SetActive(true);
				gameObject.GetComponent<Collider>().enabled = false;
				gameObject.GetComponent<Renderer>().enabled = false;
				foreach(Transform child in transform) {
					child.gameObject.SetActive(false);
				}
			}
			if(isLatTraget){
				Debug.Log("levelcompletd");

				GameObject.Find("lookAt_Arrow (1)").GetComponent<LookAtClass>().enabled = false;
				GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("LevelCompleted");
				
			}
			

		}


		if (stay.gameObject.tag == "car" && stay.gameObject.name == "ForkLift") {
			Box12.SetActive(true);
			Box21.SetActive(false);
			gameObject.tag = "Untagged";
			StartCoroutine(Change_CamraView());
			if(NextTarget != null){
			
			
			
				NextTarget.SetActive(true);
				gameObject.GetComponent<Collider>().enabled = false;
				gameObject.GetComponent<Renderer>().enabled = false;
				StartCoroutine(Delay_For_Message());
				foreach(Transform child in transform) {
					child.gameObject.SetActive(false);
				}
			}
			if(isLatTraget){
				Debug.Log("levelcompletd");

				GameObject.Find("lookAt_Arrow (3)").GetComponent<LookAtClass>().enabled = false;
				GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("LevelCompleted");
				
			}

			
		}

		// Unlike the other branches, only a SphereCollider is disabled here, and with no
		// NextTarget the entering vehicle's parent Rigidbody is made kinematic to stop it.
		if (stay.gameObject.tag == "CARCollision") {

			if(NextTarget != null){
			
			
				
				NextTarget.SetActive(true);
				gameObject.GetComponent<Renderer>().enabled = false;
				StartCoroutine(Delay_For_Message());
				Debug.Log("showmessage");
				foreach(Transform child in transform) {
					child.gameObject.SetActive(false);
				}
				if(gameObject.GetComponent<SphereCollider>()){
					gameObject.GetComponent<SphereCollider>().enabled = false;
				}
			}
			else{
				if(gameObject.GetComponent<SphereCollider>()){
					gameObject.GetComponent<SphereCollider>().enabled = false;
				}

				gameObject.GetComponent<Renderer>().enabled = false;
				// Expects at least one child; GetChild(0) throws when there is none.
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
				stay.GetComponentInParent<Rigidbody>().isKinematic = true;
			}

			if(isLatTraget){
				stay.GetComponentInParent<Rigidbody>().isKinematic = true;
				Debug.Log("levelcompletd");
				GameObject.Find("lookAt_Arrow").GetComponent<LookAtClass>().enabled = false;
				GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("LevelCompleted");
				
			}


		}

	}

	void OnTriggerExit(Collider col){
	}

	IEnumerator Delay(){
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("LevelEnd");
		Debug.Log ("Completed");
	}

	IEnumerator Change_CamraView(){
		yield return new WaitForSeconds (1f);
	}

	IEnumerator Controller_Off(){
		yield return new WaitForSeconds (5f);
		GameObject.FindWithTag ("car").GetComponent<VehicleControl> ().enabled = false;
		Debug.Log("contrlleroff");
	}

	IEnumerator Controller_On(){
		yield return new WaitForSeconds (15f);
		GameObject.FindWithTag ("car").GetComponent<VehicleControl> ().enabled = true;
		Debug.Log ("contrlleron");
	}

	/// <summary>
	/// The coroutine survives the hiding above because only the renderer, collider and children are
	/// turned off, not this GameObject.
	/// </summary>
	IEnumerator Delay_For_Message(){
		yield return new WaitForSeconds(4f);
		GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("NextObjective_Message_Display");
	}

}
