/*
 * On Awake takes the first weapon inventory entry's number, or 0 in TESTMODE, then enables
 * WeaponOb 0 alone and sends it SetGun with that number. SetGun_Setting reads the slot from index
 * 0 and the gun number from index 1; RequireReceiver makes Unity log an error if the enabled
 * object has no SetGun.
 */
using UnityEngine;

public class WeaponOb_Set : MonoBehaviour {
	

	// Use this for initialization
	void Awake () {
		int getgun_=0;
		
		if(!TESTMODE)
			getgun_ = Singleton<DataManager>.Instance.gameData.WeaponInven_1[0].WeaponNum;
		
		int[] getgun_data_ = new int[2];
		
		getgun_data_[0] = 0;
		getgun_data_[1] = getgun_;
		
		SetGun_Setting(getgun_data_);
		
	}
	
	public void SetGun_Setting(int[] gunn_)
	{
		for(int i =0 ; i < WeaponOb.Length ; i++)
		{
			WeaponOb[i].SetActive(false);
		}
		
		WeaponOb[gunn_[0]].SetActive(true);
		WeaponOb[gunn_[0]].SendMessage("SetGun" , gunn_[1] , SendMessageOptions.RequireReceiver);
		
	}
	
	
	public GameObject[] WeaponOb;

	public bool TESTMODE;
}
