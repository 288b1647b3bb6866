/*
 * On start, calls hideBanner(false) to bring the AdMob banner back, unless the "ad" preference is
 * nonzero.
 */
using UnityEngine;
using Prime31;

public class Out_Banner : MonoBehaviour 
{
	void Start () 
	{
		if(PlayerPrefs.GetInt("ad") == 0)
		{
			AdMobAndroid.hideBanner(false);
		}
	}
}
