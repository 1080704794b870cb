/*
 * Runs a ten-second rock-pouring sequence onto the cement truck. Start freezes and raises the
 * truck, hides the main canvases and camera for the truck camera, and spawns a physics rock copy
 * every 0.1 s. The coroutine then stops spawning, releases the truck, restores the view, hides the
 * clones and tells the GameController to show the next objective.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RocksGenerator : MonoBehaviour {

	public GameObject RocksParent;
	public GameObject CementedTruck;
	public GameObject MainCanvas, UiCanvas, MainCam, CementedTruckCam;
	public GameObject ClonesParent;
	// Use this for initialization
	void Start () {
		
	   // Kinematic stops the falling rocks from pushing the truck until the coroutine releases it.
	   CementedTruck.GetComponent<Rigidbody>().isKinematic = true;
	   CementedTruck.transform.position += new Vector3(0f,0.22f,0f);	   
	   MainCanvas.SetActive(false);
	   UiCanvas.SetActive(false);
	   MainCam.SetActive(false);
	   CementedTruckCam.SetActive(true);
	   // At one rock per 0.1 s for 10 s, about a hundred rocks spawn, and each is destroyed after
	   // 7 s.
	   InvokeRepeating("GenerateRocks", 0.1f, 0.1f);
	   StartCoroutine(Stop_Rock_Generatore());
	   
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	public void GenerateRocks()
	{
		{
			
			GameObject tmpRock= (GameObject)Instantiate(RocksParent, RocksParent.transform.position, RocksParent.transform.rotation);
			tmpRock.transform.parent=ClonesParent.transform;
			tmpRock.AddComponent<MeshCollider>();
			tmpRock.GetComponent<MeshCollider>().convex = true;
			tmpRock.AddComponent<Rigidbody>();	
			Destroy(tmpRock.gameObject,7f);
			
		}
		}


	IEnumerator Stop_Rock_Generatore()
	{
		yield return new WaitForSeconds(10f);
		CancelInvoke ("GenerateRocks");
		CementedTruck.GetComponent<Rigidbody>().isKinematic = false;
		MainCanvas.SetActive(true);
	   UiCanvas.SetActive(true);
	   MainCam.SetActive(true);
	   CementedTruckCam.SetActive(false);
	   ClonesParent.SetActive(false);
	   if(this.GetComponent<AudioSource>()!=null)
	   {
		  this.GetComponent<AudioSource>().Stop(); 
	   }
	   GameObject.Find("GameController").GetComponent<GameController>().SendMessage("NextObjective_Message_Display");	   
	}


}
