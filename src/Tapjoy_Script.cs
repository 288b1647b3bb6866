/*
 * Shows a Tapjoy placement when content is ready; otherwise it initializes the SDK with SdkName
 * and requests the placement 0.2 seconds later. It also turns a reported currency amount into
 * gems.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tapjoy_Script : MonoBehaviour
{
	public string SdkName;
	public string PlacementName;

	private void Start()
	{
	}

	private IEnumerator InitTapjoyADS()
	{
		yield return new WaitForSeconds(0.2f);
		Prime31.Tapjoy.requestPlacement(this.PlacementName);
	}

	/// <summary>
	/// Adds getpoint to local gems and saves before spending the same amount through Tapjoy, then
	/// shows the reward and sends tracking event 10; a zero amount is ignored.
	/// </summary>
	private void GetGold(int getpoint)
	{
		if (getpoint != 0)
		{
			Singleton<DataManager>.Instance.gameData.gem += getpoint;
			Singleton<DataManager>.Instance.SaveData();
			Prime31.Tapjoy.spendCurrency(getpoint);
			RewardManager.instance.GetData("FREE GEM : +" + getpoint);
			DebugManager.instance.GetData("FREE GEM : +" + getpoint);
			EffectManager.instance.AudioPlay(1);
			string pString_ = "GET " + getpoint + " GEM";
			EffectManager.instance.SystemMessage(pString_, 1);
			TrackingManager.instance.Tracking_(10);
		}
	}

	private void ShowTapjoy()
	{
		if (Prime31.Tapjoy.isPlacementContentAvailable(this.PlacementName))
		{
			Prime31.Tapjoy.showPlacementContent(this.PlacementName);
		}
		else
		{
			Prime31.Tapjoy.init(this.SdkName, true, null);
			base.StartCoroutine("InitTapjoyADS");
		}
	}

	private void GetAvailGem()
	{
		Prime31.Tapjoy.getCurrencyBalance();
	}
}
