/*
 * Starts the offerwall plugin on Awake and sends its three callbacks to private handlers. When the
 * offerwall page closes, the handler asks the plugin for pending reward items. Each reward
 * reported back is confirmed to the plugin. The first time a reward key is seen, its quantity is
 * passed to SENDGETGOLDOB as a GetGold message. A running total is kept only for an on-screen
 * label in test mode.
 */
using UnityEngine;
using IgaworksUnityAOS;

public class Adpopcon_Listener : MonoBehaviour {
	
	public GameObject SENDGETGOLDOB;
	/// <summary>
	/// Sum of every reported quantity, repeats of the same reward key included. It is drawn only
	/// while TestMode is set.
	/// </summary>
	private int GetGoldTest;
	public bool TestMode;

	void OnGUI()
	{
		if(TestMode)
		{
			GUI.Label(new Rect(100,200, 100, 100), GetGoldTest.ToString());
		}	
	}
	
	void Awake() {
		GetGoldTest = 0;
		
		Debug.Log(":::::: AWAKE ::::::");
		IgaworksUnityPluginAOS.InitPlugin();
		/* App Start */
		IgaworksUnityPluginAOS.Common.startApplication();

		/* Reward Event Listner */
		IgaworksUnityPluginAOS.Common.setClientRewardEventListener();
		IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener();
		
		/* OfferwallList Close Listener */
		IgaworksUnityPluginAOS.OnClosedOfferwallPage = delegate() {
			mOnClosedOfferwallPage();
		};
		
		IgaworksUnityPluginAOS.OnGetRewardInfo = delegate(string campaignkey, string campaignname, string quantity, string cv, string rewardkey) {
			mOnGetRewardInfo(campaignkey, campaignname, quantity, cv, rewardkey);
		};

		IgaworksUnityPluginAOS.OnDidGiveRewardItemRequestResult = delegate(bool isSuccess, string rewardkey) {
			mOnDidGiveRewardItemRequestResult(isSuccess, rewardkey);
		};
	}

	private void mOnGetRewardInfo (string campaignkey, string campaignname, string quantity, string cv, string rewardkey) {
		Debug.Log(":::::: mOnGetRewardInfo :::::: RewardInfo >>>>> " + campaignname + " // " + quantity);
		// int.Parse throws on a non-numeric quantity, which stops the handler before the reward is
		// confirmed or granted.
		GetGoldTest += int.Parse(quantity);
		
		int returnint = int.Parse(quantity);
		
		// Confirmation happens before the local duplicate check. A key that was already granted is
		// still confirmed but pays nothing.
		IgaworksUnityPluginAOS.Common.didGiveRewardItem(cv, rewardkey);
		
		// PlayerPrefs returns 0 for an unknown key. A new reward key therefore pays once and is
		// then stored as 1, and any repeat of that key skips the grant.
		if(PlayerPrefs.GetInt(rewardkey) == 0)
		{
			SENDGETGOLDOB.SendMessage("GetGold", returnint);
			PlayerPrefs.SetInt(rewardkey, 1);
		}
	}
	
	private void mOnDidGiveRewardItemRequestResult (bool isSuccess, string rewardkey) {
		Debug.Log(":::::: mOnDidGiveRewardItemRequestResult :::::: ");
		Debug.Log(":::::: isSuccess >>>>> " + isSuccess);
		Debug.Log(":::::: rewardkey >>>>> " + rewardkey);
	}
	
	private void mOnClosedOfferwallPage() {
		IgaworksUnityPluginAOS.Common.getClientPendingRewardItems();
	}
}
