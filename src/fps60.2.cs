/*
 * Sets the application's target frame rate to 60 once at startup.
 */
using UnityEngine;

public class fps60 : MonoBehaviour {
	void Start () {
		Application.targetFrameRate = 60;
	}
	
	void Update () {
	
	}
}
