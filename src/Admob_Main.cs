/*
 * On start, shows a 320x50 AdMob banner at the bottom centre on Android, unless the "ad"
 * preference is nonzero.
 */
using UnityEngine;
using Prime31;

public class Admob_Main : MonoBehaviour
{
	public string BannerAdmob;
	public string BannerAdmob_IOS;
	
	void Start()
	{
		if(PlayerPrefs.GetInt("ad") == 0)
		{
			AdMobAndroid.createBanner(BannerAdmob, AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
		}
	}
}
