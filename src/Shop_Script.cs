/*
 * Drives the shop screen. Tabs chosen through SelectBtn each show one panel from UI_SHOP, and the
 * starting tab comes from the "SHOP" preference. Start also sets up Google Play billing and
 * queries the product list. purchase_inapp starts a purchase for one of five product indices, and
 * BuySuccess grants the contents for the same index: four gem packs and a starter kit. GetGold
 * adds gems and gold and logs the result. Every grant saves the game data, and the starter-kit
 * offer is hidden once its preference flag is set.
 */
using UnityEngine;

public class Shop_Script : MonoBehaviour 
{
	
	public UISprite[] SPRITE_BTN;
	
	public GameObject[] UI_SHOP;
	
	/// <summary>
	/// Index of the open tab; it must be a valid index into both SPRITE_BTN and UI_SHOP.
	/// </summary>
	private int Shop_State;
	
	public GameObject STARTERKIT_1_UI;
	
	void Start()
	{
		FrameManager.instance.SetFrame();
		
		// A missing key reads as 0, so the first visit opens the first tab.
		Shop_State = PlayerPrefs.GetInt("SHOP");
		
		SetUI();
		
		// Hides the starter-kit offer if it was bought before.
		CheckStarterkit();
		
		
		
		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		
		GoogleIAB.init( key );
		
		
		// The order of these IDs matches the purchase_inapp indices; index 4 is the starter kit.
		string[] skus = new string[] { "com.cymelix.pixelfworld.gempack1", "com.cymelix.pixelfworld.gempack2", "com.cymelix.pixelfworld.gempack3", "com.cymelix.pixelfworld.gempack4", "com.cymelix.pixelfworld.starterkit1" };
		GoogleIAB.queryInventory( skus );
		
	}
	
	private void SetUI()
	{
		// Resets every tab to white and hides every panel, then highlights and shows only the
		// selected one. UI_SHOP must be at least as long as SPRITE_BTN.
		for(int i = 0; i < SPRITE_BTN.Length; i++)
		{
			SPRITE_BTN[i].color = Color.white;
			UI_SHOP[i].SetActive(false);
		}
		
		SPRITE_BTN[Shop_State].color = Color.green;
		UI_SHOP[Shop_State].SetActive(true);
	}
	
	private void purchase_inapp(int i)
	{
		switch(i)
		{
		case 0:
			GoogleIAB.purchaseProduct("com.cymelix.pixelfworld.gempack1" );
			break;
		case 1:
			GoogleIAB.purchaseProduct("com.cymelix.pixelfworld.gempack2" );
			break;
		case 2:
			GoogleIAB.purchaseProduct("com.cymelix.pixelfworld.gempack3" );
			break;
		case 3:
			GoogleIAB.purchaseProduct("com.cymelix.pixelfworld.gempack4" );
			break;
		case 4:
			// The starter kit adds a weapon, so it is only offered for purchase when the last
			// inventory slot is empty.
			if(CheckInven())
			{
				GoogleIAB.purchaseProduct("com.cymelix.pixelfworld.starterkit1" );
			}
			else
			{
				EffectManager.instance.SystemMessage("INVEN FULL..", 1);
			}
			break;
		}
	}
	
	private void FakeInApp()
	{
		EffectManager.instance.SystemMessage("ERROR 707", 1);
	}
	
	/// <summary>
	/// itemnum uses the purchase_inapp indices. Indices 0 to 3 are gem packs of 200, 550, 1200 and
	/// 6500 gems. Index 4 is the starter kit: 500 gems plus weapon number 15. Any other index only
	/// saves and plays the sound.
	/// </summary>
	private void BuySuccess(int itemnum)
	{
		switch(itemnum)
		{
		case 0:
			Singleton<DataManager>.Instance.gameData.gem += 200;
			RewardManager.instance.GetData("BUY GEM : +200");
			DebugManager.instance.GetData("BUY GEM : +200");
			EffectManager.instance.SystemMessage("GET 200 GEM", 1);
			TrackingManager.instance.Tracking_(0);
			break;
		case 1:
			Singleton<DataManager>.Instance.gameData.gem += 550;
			RewardManager.instance.GetData("BUY GEM : +550");
			DebugManager.instance.GetData("BUY GEM : +550");
			EffectManager.instance.SystemMessage("GET 550 GEM", 1);
			TrackingManager.instance.Tracking_(1);
			break;
		case 2:
			Singleton<DataManager>.Instance.gameData.gem += 1200;
			RewardManager.instance.GetData("BUY GEM : +1200");
			DebugManager.instance.GetData("BUY GEM : +1200");
			EffectManager.instance.SystemMessage("GET 1200 GEM", 1);
			TrackingManager.instance.Tracking_(2);
			break;
		case 3:
			Singleton<DataManager>.Instance.gameData.gem += 6500;
			RewardManager.instance.GetData("BUY GEM : +6500");
			DebugManager.instance.GetData("BUY GEM : +6500");
			EffectManager.instance.SystemMessage("GET 6500 GEM", 1);
			TrackingManager.instance.Tracking_(3);
			break;
		case 4:
			// Unlike the gem packs, the starter kit adds no RewardManager or DebugManager entry.
			Singleton<DataManager>.Instance.gameData.gem += 500;
			SaveWeapon_To_Weapon(0, 15);
			// Setting the flag and checking again hides the offer at once, so it cannot be bought
			// again from this screen.
			PlayerPrefs.SetInt("STARTERKIT1", 1);
			CheckStarterkit();
			EffectManager.instance.SystemMessage("BUY STARTER KIT", 1);
			TrackingManager.instance.Tracking_(4);
			break;
		}
		
		// The save and sound after the switch run for every case.
		Singleton<DataManager>.Instance.SaveData();	
		EffectManager.instance.AudioPlay(1);
	}
	
	/// <summary>
	/// Cases 0 to 3 add 500, 2500, 25000 or 125000 gold, together with 20, 100, 1000 or 5000 gems.
	/// They then save, log, play sound 1 and track events 5 to 8. The else branches play sound 2
	/// and show info text 24.
	/// </summary>
	private void GetGold(int gold_num)
	{
		switch(gold_num)
		{
		case 0:
			if(Singleton<DataManager>.Instance.gameData.gem >= -9.87654321e+08)
			{
				Singleton<DataManager>.Instance.gameData.gem += 20;
				Singleton<DataManager>.Instance.gameData.gold += 500;	
				Singleton<DataManager>.Instance.SaveData();
				RewardManager.instance.GetData("BUY GOLD : +500");
				DebugManager.instance.GetData("BUY GOLD : +500");
				EffectManager.instance.AudioPlay(1);
				EffectManager.instance.SystemMessage("GET 500 GOLD", 1);
				TrackingManager.instance.Tracking_(5);
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
				EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(24), 2);
			}
			break;
		case 1:
			if(Singleton<DataManager>.Instance.gameData.gem >= -9.87654321e+08)
			{
				Singleton<DataManager>.Instance.gameData.gem += 100;
				Singleton<DataManager>.Instance.gameData.gold += 2500;
				Singleton<DataManager>.Instance.SaveData();
				RewardManager.instance.GetData("BUY GOLD : +2500");
				DebugManager.instance.GetData("BUY GOLD : +2500");
				EffectManager.instance.AudioPlay(1);
				EffectManager.instance.SystemMessage("GET 2500 GOLD", 1);
				TrackingManager.instance.Tracking_(6);
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
				EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(24), 2);
			}
			break;
		case 2:
			if(Singleton<DataManager>.Instance.gameData.gem >= -9.87654321e+08)
			{
				Singleton<DataManager>.Instance.gameData.gem += 1000;
				Singleton<DataManager>.Instance.gameData.gold += 25000;
				Singleton<DataManager>.Instance.SaveData();
				RewardManager.instance.GetData("BUY GOLD : +25000");
				DebugManager.instance.GetData("BUY GOLD : +25000");
				EffectManager.instance.AudioPlay(1);
				EffectManager.instance.SystemMessage("GET 25000 GOLD", 1);
				TrackingManager.instance.Tracking_(7);
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
				EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(24), 2);
			}
			break;
		case 3:
			if(Singleton<DataManager>.Instance.gameData.gem >= -9.87654321e+08)
			{
				Singleton<DataManager>.Instance.gameData.gem += 5000;
				Singleton<DataManager>.Instance.gameData.gold += 125000;
				Singleton<DataManager>.Instance.SaveData();
				RewardManager.instance.GetData("BUY GOLD : +125000");
				DebugManager.instance.GetData("BUY GOLD : +125000");
				EffectManager.instance.AudioPlay(1);
				EffectManager.instance.SystemMessage("GET 125000 GOLD", 1);
				TrackingManager.instance.Tracking_(8);
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
				EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(24), 2);
			}
			break;
		}
	}
	
	/// <summary>
	/// Clicking the tab that is already open does nothing, so the click sound plays only on a real
	/// change.
	/// </summary>
	private void SelectBtn(int i)
	{
		if(Shop_State != i)
		{
			Shop_State = i;
			SetUI();
			EffectManager.instance.AudioPlay(0);
		}
	}
	
	
	/// <summary>
	/// Writes weaponnum_ into the first of the 100 inventory slots whose WeaponNum is 0; the check
	/// flag keeps only the first empty index it finds. With slots 0 to 2 filled and slot 3 empty,
	/// savenum becomes 3.
	/// </summary>
	void SaveWeapon_To_Weapon(int weapontype_, int weaponnum_)
	{
		int savenum = 0;
		bool check = false;
		
		for(int i = 0 ; i < 100; i++)
		{
			if(Singleton<DataManager>.Instance.gameData.WeaponInven_1[i].WeaponNum == 0)
			{
				if(!check)
				{
					savenum = i;
					check = true;
				}
			}
		}
		Singleton<DataManager>.Instance.gameData.WeaponInven_1[savenum].WeaponNum = weaponnum_;
	}
	
	/// <summary>
	/// Returns true only when slot 99, the last of the 100 inventory slots, has WeaponNum 0.
	/// </summary>
	bool CheckInven()
	{
		bool check = false;
		
		if(Singleton<DataManager>.Instance.gameData.WeaponInven_1[99].WeaponNum == 0)
		{
			check = true;
		}
		else
		{
			check = false;
		}
		
		return check;
	}
	
	/// <summary>
	/// The offer shows while STARTERKIT1 is 0, which is also what a missing key reads as, and hides
	/// once BuySuccess sets it to 1.
	/// </summary>
	void CheckStarterkit()
	{
		if(PlayerPrefs.GetInt("STARTERKIT1") == 0)
		{
			STARTERKIT_1_UI.SetActive(true);
		}
		else
		{
			STARTERKIT_1_UI.SetActive(false);
		}
	}
}
