/*
 * Shows only the weapon object at the given index by hiding every WeaponOb entry first and then
 * enabling that one.
 */
using UnityEngine;

public class GetWeaponData : MonoBehaviour {
	
	public void SetGun(int getgun_)
	{
		for(int i =0 ; i < WeaponOb.Length ; i++)
		{
			WeaponOb[i].SetActive(false);
		}
		
		WeaponOb[getgun_].SetActive(true);
		
	}
	
	
	
		
	
	public GameObject[] WeaponOb;
}
