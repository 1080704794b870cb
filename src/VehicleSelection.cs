using UnityEngine;

public class VehicleSelection : MonoBehaviour {
	
	public GameObject[] CamraChanging;
	public GameObject[] Level_Car;
	
	
	/// <summary>
	/// Done in Awake so that only this level's camera and vehicle are active before any Start runs.
	/// </summary>
	void Awake () {
		Camra_changing();
		Level_Car_Selection();
	}
	
	
	public void Level_Car_Selection()
	{
		// Level N turns on entry N-1. The array needs an entry for every level, and Level 0 gives
		// index -1.
		for(int i=0; i < Level_Car.Length; i++)
		{            
			//loop to loop thorough all car
			Level_Car[i].gameObject.SetActive(false);
	       
			//When Level Start after countdown next vehicles will be spawned
			Level_Car[PlayerPrefs.GetInt("Level")-1].SetActive(true);
			Debug.Log(Level_Car[(PlayerPrefs.GetInt("Level"))-1] + "+++");//use to print
		}
	}
	
public void Camra_changing()
	{
		for(int i=0; i < CamraChanging.Length; i++)
		{            
			//loop in array to get accurate loop
			CamraChanging[i].gameObject.SetActive(false);
	        //When Level Start after countdown next vehicles will be spawned
			CamraChanging[(PlayerPrefs.GetInt("Level"))-1].SetActive(true);
			Debug.Log(CamraChanging[(PlayerPrefs.GetInt("Level"))-1] + "+++");
		}
	}

}
