using UnityEngine;
using System.Collections;

public class TrafficCollision : MonoBehaviour {

	public AudioClip crashSound;
	bool delay = true;
	void Start () {
		delay = true;
	}

	void OnCollisionEnter(Collision col){	
		
		if(col.gameObject.name.Equals("Truck")){			
			
			if(gameObject.name.Equals("waterPlane")){
				Debug.Log ("water Collision");
			}else{
				Debug.Log ("Traffic" + col.gameObject.name);
				gameObject.GetComponent<hoMove>().enabled=false;
				gameObject.GetComponent<Animation>().Stop ();	
				Debug.Log ("Traffic" + col.gameObject.name);
			}
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelFailed");
			if(delay){	
				#if UNITY_IPHONE || UNITY_ANDROID
				Handheld.Vibrate();
				#endif	
				delay = false;				
				StartCoroutine(Delay());
				col.gameObject.GetComponent<AudioSource>().PlayOneShot(crashSound);
				
			}
		}
	}
	
	IEnumerator Delay(){
		yield return new WaitForSeconds(4);
		delay = true;
	}
}
