/*
 * At start, zeroes the UNITYADS and FIRSTCAM preferences.
 */
using UnityEngine;

public class Main_DataReset : MonoBehaviour {
	
	void Start () {
		PlayerPrefs.SetInt("UNITYADS",0);
		PlayerPrefs.SetInt("FIRSTCAM",0);
	}
}
