using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows the level countdown. At 0 : 0 it records a timed-out GameOver and loads the "LevelEnd"
/// scene.
/// </summary>
public class Timer : MonoBehaviour {	
		float minutes;	
		float seconds;	
		float miliseconds;	

		void Start()
		{
			// Restores normal time so the countdown and physics run at full speed.
			Time.timeScale=1;		
			PlayerPrefs.SetString("LevelEnd",string.Empty);
			PlayerPrefs.Save ();
			
			//game over strinng is loss in level
			PlayerPrefs.SetInt("timeUp",0);
			PlayerPrefs.Save();
			
			//Time allocate to specific level		
			switch(PlayerPrefs.GetInt("Level").ToString ())
			{
				case "1":					
					minutes = 5;
					break;
				case "2":
					
					minutes = 5;
					break;
				case "3":
					
					minutes = 5;
					break;
				case "4":
					
					minutes = 5;
					break;
				case "5":					
					minutes = 8;
					break;
				case "6":
					
					minutes = 5;
					break;
				case "7":
					
					minutes = 5;
					break;
				case "8":
					
					minutes = 5;
					break;
				case "9":
					
					minutes = 5;
					break;
				case "10":
					
					minutes = 5;
					break;
			}					
		}
		
		void Update ()
		{	
			
			// miliseconds drops by 100 per second of game time, so each refill to 100 lasts about
			// one second.
			if(miliseconds <= 0f)
			{
				// When seconds runs out a minute is borrowed. The first frame turns 5 : 0 into 4 :
				// 59.
				if(seconds <= 0f) 
			   {
					minutes--;
					seconds = 59;
				}
				else if(seconds >= 0)
				{
					seconds--;
				}
				miliseconds = 100;
			}			
			miliseconds -= Time.deltaTime*100;
			
			
			//timer text is show current time remaining for level
			gameObject.GetComponent<Text>().text = string.Format("{0} : {1}", minutes, seconds);
				
				if(minutes==0&& seconds==0) //when time is up then levevl is fail and weekd go to level fail screen
				{
										
					PlayerPrefs.SetString("LevelEnd","GameOver"); //oflag for level fail					
					PlayerPrefs.SetInt("timeUp",1);
					PlayerPrefs.Save();
							
					Application.LoadLevel ("LevelEnd");
					
				}		
	}
	IEnumerator TimesUp_Delay()
		{
			yield return new WaitForSeconds(3f);
					PlayerPrefs.SetString("LevelEnd","GameOver");
					PlayerPrefs.Save();
					Application.LoadLevel ("LevelEnd");
	}
 }
