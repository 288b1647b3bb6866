/*
 * On Start enables only the gun whose index is saved under SelectedGun and hides the rest; with
 * nothing saved, index 0 is shown.
 */
using UnityEngine;

public class Gun_Active : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
		SetGun ();
	}
	
	private void SetGun()
	{
		int getgun_ = PlayerPrefs.GetInt("SelectedGun");
		
		for(int i =0 ; i < GunOb.Length ; i++)
		{
			GunOb[i].SetActive(false);
		}
		
		GunOb[getgun_].SetActive(true);
		
	}
	
	public GameObject[] GunOb;
	
}
