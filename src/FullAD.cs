/*
 * On start, requests an AdMob interstitial and, once it is ready, shows it if the "ad" preference
 * is 0 and this launch was picked for ads. The first launch is never picked; later launches are
 * picked with a chance of PersentAds out of 100.
 */
using System;
using UnityEngine;
using Prime31;
using System.Collections;

public class FullAD : MonoBehaviour
{
	public int PersentAds;
	public string InterstitalADMOB;
	public string InterstitalADMOB_ios;
	public bool ActiveAds;
	
	void CheckFirstAdmob()
	{
		if(PlayerPrefs.GetInt("FIRSTADMOB") == 0)
		{
			ActiveAds = false;
			PlayerPrefs.SetInt("FIRSTADMOB", 1);
		}
		else
		{
			// The integer Range(0, 100) gives 0 to 99. With PersentAds 30, rolls 0 to 29 show an
			// ad, which is 30% of launches; a value of 0 never shows one and 100 or more always
			// does.
			int rand_value = UnityEngine.Random.Range(0, 100);
			
			if(rand_value < PersentAds)
			{
				ActiveAds = true;
			}
			else
			{
				ActiveAds = false;
			}
		}
	}
	
	void Start()
	{
		ActiveAds = true;
		
		CheckFirstAdmob();
		AdMobAndroid.requestInterstitial(InterstitalADMOB);
		StartCoroutine( "ReceiveAD" );
	}


	IEnumerator ReceiveAD()
	{
		// Checks once per frame until the interstitial is ready; if it never loads, the coroutine
		// keeps waiting.
		while( !AdMobAndroid.isInterstitialReady() )
			yield return null;
		
 		if(PlayerPrefs.GetInt("ad") == 0 && ActiveAds)
		{
			AdMobAndroid.displayInterstitial();
		}
	}
}
