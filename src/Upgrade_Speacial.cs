/*
 * Shows and buys four special upgrades kept in slots 4 to 7 of the saved UpgradeLv array. Four
 * parallel arrays of labels and buttons are indexed 0 to 3, so UI index i means upgrade slot i +
 * 4. SetUI reads prices, levels and bonus text and sets which buttons are visible. Each Upgrade_SU
 * method spends block_gray, raises one level, saves, and calls SetUI again so the cached prices
 * follow the new level.
 */
using UnityEngine;

public class Upgrade_Speacial : MonoBehaviour 
{
	/// <summary>
	/// CheckButton hides an upgrade's button once its level reaches this value. The Upgrade_SU
	/// methods check only the balance, so hiding the button is what stops further buys.
	/// </summary>
	public int MAXLV_SPEACIAL = 10;
	
	public UILabel[] Label_LV_TEXT = new UILabel[4];
	public UILabel[] Label_INFOR_TEXT = new UILabel[4];
	public UILabel[] Label_Price_Upgrade = new UILabel[4];
	
	public GameObject[] BTN_UPGRADE = new GameObject[4];
	
	/// <summary>
	/// Holds the cached prices for slots 4 to 7. SetUI fills it and the Upgrade_SU methods read it,
	/// so SetUI must run before any purchase and again after each one.
	/// </summary>
	int[] Price_Upgrade = new int[4];
	
	void Start () 
	{
		SetUI ();
	}
	
	void SetUI ()
	{
		Price_Upgrade[0] = DataBaseScript.instance.DataGet_Upgrade_Price (4);
		Price_Upgrade[1] = DataBaseScript.instance.DataGet_Upgrade_Price (5);
		Price_Upgrade[2] = DataBaseScript.instance.DataGet_Upgrade_Price (6);
		Price_Upgrade[3] = DataBaseScript.instance.DataGet_Upgrade_Price (7);
		
		Label_LV_TEXT[0].text = "LV. " + DataManager.Instance.gameData.UpgradeLv[4];
		Label_LV_TEXT[1].text = "LV. " + DataManager.Instance.gameData.UpgradeLv[5];
		Label_LV_TEXT[2].text = "LV. " + DataManager.Instance.gameData.UpgradeLv[6];
		Label_LV_TEXT[3].text = "LV. " + DataManager.Instance.gameData.UpgradeLv[7];
		
		// Each text is the localized string for keys 136 to 139 plus the current bonus. For
		// example, key 138 with a bonus of 12 gives that string followed by " +12%".
		Label_INFOR_TEXT[0].text = DataTableManager.Instance.GetLanguageData(136) + " +"+DataBaseScript.instance.DataGet_Upgrade_Data (4)+"%" ;
		Label_INFOR_TEXT[1].text = DataTableManager.Instance.GetLanguageData(137) + " +"+DataBaseScript.instance.DataGet_Upgrade_Data (5)+"%" ;
		Label_INFOR_TEXT[2].text = DataTableManager.Instance.GetLanguageData(138) + " +"+DataBaseScript.instance.DataGet_Upgrade_Data (6)+"%" ;
		Label_INFOR_TEXT[3].text = DataTableManager.Instance.GetLanguageData(139) + " +"+DataBaseScript.instance.DataGet_Upgrade_Data (7)+"%" ;
		
		Label_Price_Upgrade[0].text = "" + Price_Upgrade[0];
		Label_Price_Upgrade[1].text = "" + Price_Upgrade[1];
		Label_Price_Upgrade[2].text = "" + Price_Upgrade[2];
		Label_Price_Upgrade[3].text = "" + Price_Upgrade[3];
		
		CheckButton();
	}

	void CheckButton ()
	{
		int Su_1_lv = DataManager.Instance.gameData.UpgradeLv[4];
		int Su_2_lv= DataManager.Instance.gameData.UpgradeLv[5];
		int Su_3_lv= DataManager.Instance.gameData.UpgradeLv[6];
		int Su_4_lv = DataManager.Instance.gameData.UpgradeLv[7];
		
		// With the default cap of 10, level 9 keeps the button shown and level 10 or higher hides
		// it. The true branch is also needed so that a button is shown again if a later refresh
		// reads a lower level.
		if(Su_1_lv >= MAXLV_SPEACIAL) {
			BTN_UPGRADE[0].SetActive(false);
		} else {
			BTN_UPGRADE[0].SetActive(true);
		}
		if(Su_2_lv >= MAXLV_SPEACIAL) {
			BTN_UPGRADE[1].SetActive(false);
		} else {
			BTN_UPGRADE[1].SetActive(true);
		}
		if(Su_3_lv >= MAXLV_SPEACIAL) {
			BTN_UPGRADE[2].SetActive(false);
		} else {
			BTN_UPGRADE[2].SetActive(true);
		}
		
		if(Su_4_lv >= MAXLV_SPEACIAL) {
			BTN_UPGRADE[3].SetActive(false);
		} else {
			BTN_UPGRADE[3].SetActive(true);
		}
	}

	void Upgrade_SU_1 ()
	{
		// Uses the price cached by the last SetUI. With block_gray 500 and a price of 300, the
		// balance drops to 200 and UpgradeLv[4] rises by one. The refresh afterwards reads the
		// next level's price into Price_Upgrade.
		if(DataManager.Instance.gameData.block_gray >= Price_Upgrade[0]) {
			DataManager.Instance.gameData.block_gray -= Price_Upgrade[0];
			DataManager.Instance.gameData.UpgradeLv[4]++;
			DataManager.Instance.SaveData();
			
			SetUI();//리프레쉬
			
			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetInfortextData (21), 1);
			EffectManager.instance.AudioPlay (4);
		}
		else{
			// A short balance changes no data. It shows message 26 with type 2 and sound 2, where
			// a purchase shows message 21 with type 1 and sound 4.
			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetInfortextData (26), 2);
			EffectManager.instance.AudioPlay (2);
		}
	}
	void Upgrade_SU_2 ()
	{
		// Same flow as Upgrade_SU_1 for UI index 1 and slot 5. The next two methods repeat it for
		// slots 6 and 7.
		if(DataManager.Instance.gameData.block_gray >= Price_Upgrade[1]) {
			DataManager.Instance.gameData.block_gray -= Price_Upgrade[1];
			DataManager.Instance.gameData.UpgradeLv[5]++;
			DataManager.Instance.SaveData();
			
			SetUI();//리프레쉬
			
			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetInfortextData (21), 1);
			EffectManager.instance.AudioPlay (4);
		}
		else{
			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetInfortextData (26), 2);
			EffectManager.instance.AudioPlay (2);
		}
	}
	void Upgrade_SU_3 ()
	{
		if(DataManager.Instance.gameData.block_gray >= Price_Upgrade[2]) {
			DataManager.Instance.gameData.block_gray -= Price_Upgrade[2];
			DataManager.Instance.gameData.UpgradeLv[6]++;
			DataManager.Instance.SaveData();
			
			SetUI();//리프레쉬
			
			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetInfortextData (21), 1);
			EffectManager.instance.AudioPlay (4);
		}
		else{
			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetInfortextData (26), 2);
			EffectManager.instance.AudioPlay (2);
		}
	}
	void Upgrade_SU_4 ()
	{
		if(DataManager.Instance.gameData.block_gray >= Price_Upgrade[3]) {
			DataManager.Instance.gameData.block_gray -= Price_Upgrade[3];
			DataManager.Instance.gameData.UpgradeLv[7]++;
			DataManager.Instance.SaveData();
			
			SetUI();//리프레쉬
			
			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetInfortextData (21), 1);
			EffectManager.instance.AudioPlay (4);
		}
		else{
			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetInfortextData (26), 2);
			EffectManager.instance.AudioPlay (2);
		}
	}
}
