using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

// we track our game custom events using Unity Analytics!
public class Game_Custome_Events : MonoBehaviour {

	// We need to track Level Number
	[Tooltip("Track Level Number")]public bool is_Level_Number;
	/// <summary>
	/// PlayerPrefs key for the level number, read with GetInt.
	/// </summary>
	public string Pref_Name_Level_Number_;

	// We need to track Total Currency In Hand
	[Space(20)][Tooltip("Track Total Currency In Hand")]public bool is_Total_Currency;
	public string Pref_Name_Total_Currency_;

	// We need to track CurrencyGainedByPlaying Game
	[Space(20)][Tooltip("Track Currency Gained By Playing Game")]public bool is_Currency_Gain_By_Play;
	public string Pref_Name_Currency_Gain_By_Play_;


	// We need to track Score - Points 
	[Space(20)][Tooltip("Track Score/Points In Game")]public bool is_Score_Point;
	public string Pref_Name_Score_Point_;

	// We need to track Charecter or Car used 
	[Space(20)][Tooltip("Track Character/Car Name")]public bool is_Selected_Character_Name;
	public string Pref_Character_Name_;


	// We need to track Weapon used 
	[Space(20)][Tooltip("Track Weapon Name/ID")]public bool is_Selected_Weapon_Name;
	public string Pref_Weapon_Name_;

	/// <summary>
	/// Each checked event reads its value from PlayerPrefs under the key set in the inspector. A missing
	/// key yields the type's default, and the event is still sent. Pref types must match how the
	/// game saved them: a value stored with SetInt and read here with GetFloat comes back as the
	/// default.
	/// </summary>
	void Start()
	{
		// below code track level number!
		if (is_Level_Number)
		Analytics.CustomEvent ("Level Number Of Gameplay", new Dictionary<string, object>{
			{ "App PlatForm", Application.platform },
			{ "Level Number", PlayerPrefs.GetInt(Pref_Name_Level_Number_) },
		});

		// below code track total currency in hand!
		if (is_Total_Currency)
		Analytics.CustomEvent ("Total Currency In Hand", new Dictionary<string, object>{
			{ "App PlatForm", Application.platform },
			{ "Total Currency", PlayerPrefs.GetFloat(Pref_Name_Total_Currency_) },
		});

		// below code track currency gained by playing!
		if (is_Currency_Gain_By_Play)
		Analytics.CustomEvent ("Currency Gained By Playing Game", new Dictionary<string, object>{
			{ "App PlatForm", Application.platform },
			{ "Total Currency", PlayerPrefs.GetFloat(Pref_Name_Currency_Gain_By_Play_) },
		});

		// below code track Score or Point
		if (is_Score_Point)
		Analytics.CustomEvent ("Score-Points In Game", new Dictionary<string, object>{
			{ "App PlatForm", Application.platform },
			{ "Score-Points", PlayerPrefs.GetFloat(Pref_Name_Score_Point_) },
		});

		// below code track Character Or Car used in gameplay
		if (is_Selected_Character_Name)
		Analytics.CustomEvent ("Character/Car Name", new Dictionary<string, object>{
			{ "App PlatForm", Application.platform },
			{ "Character-Car Name", PlayerPrefs.GetString(Pref_Character_Name_) },
		});

		// below code track Weapon used in gameplay
		if (is_Selected_Weapon_Name)
		Analytics.CustomEvent ("Weapon Name/ID In Game", new Dictionary<string, object>{
			{ "App PlatForm", Application.platform },
			{ "Weapon Name-ID", PlayerPrefs.GetString(Pref_Weapon_Name_) },
		});
	}
}
