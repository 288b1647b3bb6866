/*
 * On start, hides the AdMob banner by passing true to hideBanner.
 */
using UnityEngine;
using Prime31;

public class Hide_Banner : MonoBehaviour
{
	void Start ()
	{
		AdMobAndroid.hideBanner(true);
	}
}
