/*
 * Each frame, casts a 10-unit ray along the object's forward axis. It sends Pause when the first
 * hit carries the configured tag, and Resume otherwise.
 */
using UnityEngine;

public class Traffic_RayCast : MonoBehaviour {


	public string tag ;

	void Update()
	{

		if(CheckForHit())
		{			
			gameObject.GetComponent<hoMove>().SendMessage("Pause");			
		}
		else{
			gameObject.GetComponent<hoMove>().SendMessage("Resume");
		}
	}
	
	public bool CheckForHit()
	{
		RaycastHit hit;
		Vector3 forward = gameObject.transform.TransformDirection(Vector3.forward);


		Debug.DrawRay(gameObject.transform.position, forward * 10.0f, Color.red);
		if (Physics.Raycast(gameObject.transform.position, forward, out hit, 10.0f))
		{
			// Only the nearest hit is checked, so a closer untagged object hides a tagged one.
			if(hit.transform.tag == tag)
			{
				Debug.Log("Close to enemy");
				return true;
				
			}		
		}
		
		return false;
	}
}
