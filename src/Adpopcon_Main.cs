/*
 * On start, loads or creates a local user ID, then starts the plugin session with that ID. It also
 * sets up the live-ops module and Tapjoy, and a coroutine requests the Tapjoy placement half a
 * second later.
 */
using UnityEngine;
using System.Collections;

public class Adpopcon_Main : MonoBehaviour {

	private string UserID;
	public string SdkName;
	public string PlacementName;

	void Start () 
	{
		CheckID();

		IgaworksUnityAOS.IgaworksUnityPluginAOS.InitPlugin();
		
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startApplication();
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.setUserId(UserID);

		IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.initialize();
		
		Prime31.Tapjoy.init(SdkName, true, null);
		
 		StartCoroutine("InitTapjoyADS");
	}
	
	IEnumerator InitTapjoyADS()
	{
		// Waits 0.5 seconds after Tapjoy.init before requesting the placement.
		yield return new WaitForSeconds(0.5f);
		Prime31.Tapjoy.requestPlacement(PlacementName);
	}
	
	void CheckID()
	{
		if(PlayerPrefs.GetString("USERID") == string.Empty)
		{
			// The new ID is the first six characters of the device identifier plus "Player". It is
			// stored so later launches reuse it. Substring throws if the identifier is shorter
			// than six characters.
			UserID = SystemInfo.deviceUniqueIdentifier.Substring(0, 6) + "Player";
			PlayerPrefs.SetString("USERID", UserID);  
		}
		else
		{
			UserID = PlayerPrefs.GetString("USERID");
		}
	}
}
