/*
 * Reads five selected skin indices, from PlayerPrefs in TestMode or from the saved game data
 * otherwise, and applies each through SetSkinOb. Slot 0 sets the body material on every renderer,
 * while slots 1 to 4 send SetGun with the index to matching SkinOb entries, slot 4 to two of them.
 */
using UnityEngine;

public class PlayerSkinSet : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
		if(TestMode)
		{
			skinnum[0] = PlayerPrefs.GetInt("SKIN1");
			skinnum[1] = PlayerPrefs.GetInt("SKIN2");
			skinnum[2] = PlayerPrefs.GetInt("SKIN3");
			skinnum[3] = PlayerPrefs.GetInt("SKIN4");
			skinnum[4] = PlayerPrefs.GetInt("SKIN5");
		}
		else
		{
			skinnum[0] = Singleton<DataManager>.Instance.gameData.SelectedSkin[0];
			skinnum[1] = Singleton<DataManager>.Instance.gameData.SelectedSkin[1];
			skinnum[2] = Singleton<DataManager>.Instance.gameData.SelectedSkin[2];
			skinnum[3] = Singleton<DataManager>.Instance.gameData.SelectedSkin[3];
			skinnum[4] = Singleton<DataManager>.Instance.gameData.SelectedSkin[4];
		}
		
		
	
		// One array is reused for all five slots; SetSkinOb reads it before the next iteration
		// overwrites it.
		int[] GetSkinData = new int[2];
		
		for(int i = 0 ; i < 5 ; i ++)
		{
			GetSkinData[0] = i;
			GetSkinData[1] = skinnum[i];
			SetSkinOb(GetSkinData);
		}
		
	}
	public void SetSkin(int SkinNum)
	{
		for(int i = 0 ; i < Ob_Skinob.Length ; i++)
		{
			// The same material goes to every renderer in Ob_Skinob.
			Ob_Skinob[i].material = PlayerSkin[SkinNum];
		}
	}
	
	public MeshRenderer[] Ob_Skinob;
	
	public Material[] PlayerSkin;
	
	public bool TestMode;
	
	
	/// <summary>
	/// Index 0 holds the slot and index 1 the skin index; slot 4 applies that index to both SkinOb
	/// 3 and 4, and slots outside 0 to 4 do nothing.
	/// </summary>
	public void SetSkinOb(int[] GetSkinData)
	{
		switch(GetSkinData[0])
		{
		   	case 0:
		 		SetSkin(GetSkinData[1]);
				break;
			
			case 1:
				
				SkinOb[0].SendMessage("SetGun", GetSkinData[1] , SendMessageOptions.DontRequireReceiver);
				break;
				
			case 2:
				SkinOb[1].SendMessage("SetGun", GetSkinData[1] , SendMessageOptions.DontRequireReceiver);
				break;
			
			case 3:
				SkinOb[2].SendMessage("SetGun", GetSkinData[1] , SendMessageOptions.DontRequireReceiver);
				break;
				
			case 4:
				SkinOb[3].SendMessage("SetGun", GetSkinData[1] , SendMessageOptions.DontRequireReceiver);
				SkinOb[4].SendMessage("SetGun", GetSkinData[1] , SendMessageOptions.DontRequireReceiver);
				
				
				break;
			
		
		}
	}
	
	public GameObject[] SkinOb;
	
	/// <summary>
	/// Filled in Start from prefs or game data, one entry per slot 0 to 4.
	/// </summary>
	private int[] skinnum = new int[5];
	
}
