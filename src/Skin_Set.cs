 /*
  * Shows only the SkinOb entry at the given index and hides the rest; SetGun is the message name
  * PlayerSkinSet sends.
  */
 using UnityEngine;

public class Skin_Set : MonoBehaviour {

	public void SetGun(int getgun_)
	{
		for(int i =0 ; i < SkinOb.Length ; i++)
		{
			SkinOb[i].SetActive(false);
		}
		
		SkinOb[getgun_].SetActive(true);
		
	}
	
	
	
		
	
	public GameObject[] SkinOb;
}
