/*
 * Requests the IGAWorks LiveOps popup resource at start, then shows the popup for SpaceKey two
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class Main_Popup : MonoBehaviour {
	public string SpaceKey;

	void Start()
	{
		IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.requestPopupResource();
		StartCoroutine("ShowPopup");
	}
	
	IEnumerator ShowPopup(){
				
		yield return new WaitForSeconds(2);
		IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.showPopUp(SpaceKey);

	}
}
