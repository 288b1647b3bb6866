/*
 * Maps numbered game events to Adbrix calls: 0 to 4 report purchases with buy, and 5 to 11 report
 * retention events. TestMode suppresses all of them.
 */
using UnityEngine;
using IgaworksUnityAOS;


public class TrackingManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it is null until this component has started.
	/// </summary>
	public static TrackingManager instance;

	public bool TestMode;
	void Start()
	{
		instance = this;
	}

	public void Tracking_ (int TrackingNum_) 
	{
		if(!TestMode)
		{
			// Numbers are fixed positions that callers rely on, for example Tapjoy_Script sends 10
			// after a gem reward; numbers outside 0 to 11 are ignored.
			switch(TrackingNum_)
			{
			case 0:
				IgaworksUnityPluginAOS.Adbrix.buy ("200GEM_2000");				
				break;
			case 1:
				IgaworksUnityPluginAOS.Adbrix.buy ("550GEM_5000");				
				break;
			case 2:
				IgaworksUnityPluginAOS.Adbrix.buy ("1200GEM_10000");				
				break;
			case 3:
				IgaworksUnityPluginAOS.Adbrix.buy ("6500GEM_50000");				
				break;
			case 4:
				IgaworksUnityPluginAOS.Adbrix.buy ("STARTER_5000");				
				break;
			case 5:
				IgaworksUnityPluginAOS.Adbrix.retention ("CHANGE_500G");				
				break;
			case 6:
				IgaworksUnityPluginAOS.Adbrix.retention ("CHANGE_2500G");				
				break;
			case 7:
				IgaworksUnityPluginAOS.Adbrix.retention ("CHANGE_25000G");				
				break;
			case 8:
				IgaworksUnityPluginAOS.Adbrix.retention ("CHANGE_125000G");				
				break;
			case 9:
				IgaworksUnityPluginAOS.Adbrix.retention("UNITYADS");
				break;
			case 10:
				IgaworksUnityPluginAOS.Adbrix.retention("TAPJOY");
				break;
			case 11:
				IgaworksUnityPluginAOS.Adbrix.retention("ADPOPCON");
				break;
			}
		}
	}

	
}
