/*
 * Plays the Stones clip on the main camera's AudioSource when a Stone-tagged object hits this
 * body.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public GameObject GameController;
	public AudioClip Stones;

	void OnCollisionEnter(Collision cols){
		if(cols.gameObject.tag.Equals("Stone")){
			Camera.main.GetComponent<AudioSource>().PlayOneShot(Stones);
		}
	}
}
