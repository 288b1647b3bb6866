/*
 * Shows the free-gold button on a random share of scene loads. After a fully watched Unity ad, it
 * grants GiveGold, saves and hides the button.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_Cymelix_game : MonoBehaviour
{
	public string AD_ID;
	public string AD_ID_IOS;
	public int GiveGold;
	public GameObject FREEGOLDOB;
	public int Persent;
	private int randnum;

	private void Start()
	{
		// Range(0, 100) yields 0 to 99 and the test is <=, so a Persent of 30 shows the button for
		// 31 of 100 values, and 99 or more always shows it.
		this.randnum = UnityEngine.Random.Range(0, 100);
		this.SetBtn();
	}

	private void SetBtn()
	{
		if (this.randnum <= this.Persent)
		{
			this.FREEGOLDOB.SetActive(true);
			Advertisement.Initialize(this.AD_ID, false);
		}
		else
		{
			this.FREEGOLDOB.SetActive(false);
		}
	}

	private void ViewViedeo()
	{
		if (Advertisement.isReady(null))
		{
			ShowOptions showOptions = new ShowOptions();
			showOptions.pause = true;
			showOptions.resultCallback = delegate(ShowResult result)
			{
				if (result.ToString() == "Finished")
				{
					Singleton<DataManager>.Instance.gameData.gold += this.GiveGold;
					Singleton<DataManager>.Instance.SaveData();
					EffectManager.instance.SystemMessage("GET " + this.GiveGold + "GOLD", 0);
					this.FREEGOLDOB.SetActive(false);
				}
			};
			Advertisement.Show(null, showOptions);
		}
	}
}
