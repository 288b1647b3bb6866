/*
 * Ends the Igaworks session when the app goes to the background, then restarts it and resumes
 * LiveOps on return.
 */
using IgaworksUnityAOS;
using UnityEngine;

public class BackGroundManager : MonoBehaviour
{
	void OnApplicationPause(bool pauseStatus) {
		// Background
		if (pauseStatus) {
			Debug.Log("go to Background");
			IgaworksUnityPluginAOS.Common.endSession ();
		} else {
			Debug.Log("go to Foreground");
			IgaworksUnityPluginAOS.Common.startSession ();      
			IgaworksUnityPluginAOS.LiveOps.resume ();
		}
	} 
}
