/*
 * Keeps a newest-first history of ten reward messages, saved in PlayerPrefs and optionally drawn
 * on screen. Start sets the static instance, keeps the object across scene loads and reloads the
 * saved history. Other scripts call GetData to add an entry, which shifts the list and saves it.
 * Until Start has run, instance is null.
 */
using UnityEngine;
using System;

public class RewardManager : MonoBehaviour 
{
	public static RewardManager instance;
	public bool ShowText = false;
	/// <summary>
	/// Index 0 holds the newest entry and index 9 the oldest. RewardScene reads all ten slots, so
	/// the length must stay 10.
	/// </summary>
	public string[] DebugText = new string[10];
	
	void Start()
	{	
		// Keeping the object across scene loads lets RewardScene and the shops reach it through
		// instance.
		DontDestroyOnLoad (this);
		instance = this;
		
		LoadDataIn_PP();
	}
	
	void OnGUI()
	{
		if(ShowText)
		{
			GUI.Label(new Rect(50, 100, Screen.width, 20), DebugText[0]);
			GUI.Label(new Rect(50, 120, Screen.width, 20), DebugText[1]);
			GUI.Label(new Rect(50, 140, Screen.width, 20), DebugText[2]);
			
			GUI.Label(new Rect(50, 160, Screen.width, 20), DebugText[3]);
			GUI.Label(new Rect(50, 180, Screen.width, 20), DebugText[4]);
			GUI.Label(new Rect(50, 200, Screen.width, 20), DebugText[5]);
			
			GUI.Label(new Rect(50, 220, Screen.width, 20), DebugText[6]);
			GUI.Label(new Rect(50, 240, Screen.width, 20), DebugText[7]);
			GUI.Label(new Rect(50, 260, Screen.width, 20), DebugText[8]);
			
			GUI.Label(new Rect(50, 280, Screen.width, 20), DebugText[9]);
		}
	}
	
	public void GetData(string Datastring)
	{
		
		// Copies run from the oldest slot downward so no entry is overwritten before it has been
		// copied. The old slot 9 is dropped.
		DebugText[9] = DebugText[8];
		DebugText[8] = DebugText[7];
		DebugText[7] = DebugText[6];
		DebugText[6] = DebugText[5];
		DebugText[5] = DebugText[4];
		DebugText[4] = DebugText[3];
		DebugText[3] = DebugText[2];
		DebugText[2] = DebugText[1];
		DebugText[1] = DebugText[0];
		
		// Adds the local time in parentheses, so GetData("BUY GEM : +200") stores "(<time>) BUY
		// GEM : +200".
		DebugText[0] = "(" + System.DateTime.Now + ") " + Datastring;
		
		// All ten slots are saved on every new entry.
		SaveDataIn_PP();
	}
	
	void SaveDataIn_PP()
	{
		// Slot i is stored under RM_ plus i+1 as two digits: slot 0 under RM_01, slot 9 under
		// RM_10. LoadDataIn_PP must use the same mapping.
		PlayerPrefs.SetString("RM_01", DebugText[0]);
		PlayerPrefs.SetString("RM_02", DebugText[1]);
		PlayerPrefs.SetString("RM_03", DebugText[2]);
		PlayerPrefs.SetString("RM_04", DebugText[3]);
		PlayerPrefs.SetString("RM_05", DebugText[4]);
		PlayerPrefs.SetString("RM_06", DebugText[5]);
		PlayerPrefs.SetString("RM_07", DebugText[6]);
		PlayerPrefs.SetString("RM_08", DebugText[7]);
		PlayerPrefs.SetString("RM_09", DebugText[8]);
		PlayerPrefs.SetString("RM_10", DebugText[9]);
	}
	
	void LoadDataIn_PP()
	{
		// Missing keys read as empty strings, so a first run starts with ten blank entries.
		DebugText[0] = PlayerPrefs.GetString("RM_01");
		DebugText[1] = PlayerPrefs.GetString("RM_02");
		DebugText[2] = PlayerPrefs.GetString("RM_03");
		DebugText[3] = PlayerPrefs.GetString("RM_04");
		DebugText[4] = PlayerPrefs.GetString("RM_05");
		DebugText[5] = PlayerPrefs.GetString("RM_06");
		DebugText[6] = PlayerPrefs.GetString("RM_07");
		DebugText[7] = PlayerPrefs.GetString("RM_08");
		DebugText[8] = PlayerPrefs.GetString("RM_09");
		DebugText[9] = PlayerPrefs.GetString("RM_10");
	}
}
