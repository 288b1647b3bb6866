/*
 * Receives GetGold messages carrying a gem amount and adds it to the game data, which is then
 * saved. It also logs the grant to the reward and debug histories, plays feedback and tracks event
 * 11. In test mode, an on-screen button opens the offerwall.
 */
using UnityEngine;


public class Adpopcon_Script : MonoBehaviour 
{
	
	public bool TestMode;

	void Start () 
	{
	}
	
	
	void GetGold(int getgoldint)
	{
		// Saving right after the increment keeps the grant if the app closes straight away.
		Singleton<DataManager>.Instance.gameData.gem += getgoldint;
		Singleton<DataManager>.Instance.SaveData();
		
		RewardManager.instance.GetData("FREE GEM : +" + getgoldint);
		DebugManager.instance.GetData("FREE GEM : +" + getgoldint);
		EffectManager.instance.AudioPlay(1);
		string text_ = "GET " + getgoldint + " GEM";
		EffectManager.instance.SystemMessage(text_, 1);
		TrackingManager.instance.Tracking_(11);
	}
	
	void OnGUI()
	{
		if(TestMode)
		{
			if(GUI.Button(new Rect(0, 0, 100, 100), "AD")) { ViewFreeShop(); }
		}
	}
	
	void ViewFreeShop()
	{
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Adpopcorn.openOfferwall();
	}
}
