/*
 * Runs a three-row upgrade page paid in gray blocks. Row 0 buys one potion at the inspector price
 * Price_Potion, and rows 1 and 2 raise upgrade levels 2 and 3 at prices from DataBaseScript. SetUI
 * reloads prices and fills the labels, then calls CheckButton; each successful purchase saves and
 * calls SetUI again. Every UI array here needs three entries in row order.
 */
using UnityEngine;

public class Upgrade_Potion : MonoBehaviour
{
	public UILabel[] Label_LV_TEXT;
	public UILabel[] Label_INFOR_TEXT;
	public UILabel[] Label_Price_Upgrade;
	public int Price_Potion;
	public GameObject[] BTN_UPGRADE;
	/// <summary>
	/// Caps only upgrades 2 and 3; the potion row is limited by DataGet_Upgrade_Data(2) instead.
	/// </summary>
	public int MAXLV_POTION = 10;
	/// <summary>
	/// Holds the row prices as of the last SetUI; the buy methods charge these cached values.
	/// </summary>
	private int[] Price_Upgrade = new int[3];

	private void Start()
	{
		this.SetUI();
	}

	private void SetUI()
	{
		this.Price_Upgrade[0] = this.Price_Potion;
		this.Price_Upgrade[1] = DataBaseScript.instance.DataGet_Upgrade_Price(2);
		this.Price_Upgrade[2] = DataBaseScript.instance.DataGet_Upgrade_Price(3);
		this.Label_LV_TEXT[0].text = DataTableManager.Instance.GetLanguageData(135) + " : " + Singleton<DataManager>.Instance.gameData.PotionHave;
		this.Label_LV_TEXT[1].text = "LV. " + Singleton<DataManager>.Instance.gameData.UpgradeLv[2];
		this.Label_LV_TEXT[2].text = "LV. " + Singleton<DataManager>.Instance.gameData.UpgradeLv[3];
		this.Label_INFOR_TEXT[0].text = DataTableManager.Instance.GetLanguageData(88);
		this.Label_INFOR_TEXT[1].text = DataTableManager.Instance.GetLanguageData(133) + " : " + DataBaseScript.instance.DataGet_Upgrade_Data(2);
		this.Label_INFOR_TEXT[2].text = DataTableManager.Instance.GetLanguageData(134) + " : +" + DataBaseScript.instance.DataGet_Upgrade_Data(3);
		this.Label_Price_Upgrade[0].text = string.Empty + this.Price_Upgrade[0];
		this.Label_Price_Upgrade[1].text = string.Empty + this.Price_Upgrade[1];
		this.Label_Price_Upgrade[2].text = string.Empty + this.Price_Upgrade[2];
		this.CheckButton();
	}

	private void CheckButton()
	{
		// The potion limit is the same upgrade-2 value shown in Label_INFOR_TEXT[1]: with a limit
		// of 3, holding 2 keeps the buy button and holding 3 hides it.
		int maxPotion = DataBaseScript.instance.DataGet_Upgrade_Data(2);
		int potionHave = Singleton<DataManager>.Instance.gameData.PotionHave;
		if (potionHave < maxPotion)
		{
			this.BTN_UPGRADE[0].SetActive(true);
		}
		else
		{
			this.BTN_UPGRADE[0].SetActive(false);
		}
		int upgradeLv2 = Singleton<DataManager>.Instance.gameData.UpgradeLv[2];
		int upgradeLv3 = Singleton<DataManager>.Instance.gameData.UpgradeLv[3];
		if (upgradeLv2 < this.MAXLV_POTION)
		{
			this.BTN_UPGRADE[1].SetActive(true);
		}
		else
		{
			this.BTN_UPGRADE[1].SetActive(false);
		}
		if (upgradeLv3 < this.MAXLV_POTION)
		{
			this.BTN_UPGRADE[2].SetActive(true);
		}
		else
		{
			this.BTN_UPGRADE[2].SetActive(false);
		}
	}

	/// <summary>
	/// Buys one potion when gray blocks cover Price_Upgrade[0], so 50 blocks at price 30 leaves 20.
	/// A shortfall changes no data and only shows message 26 with sound 2. The potion limit is not
	/// tested here; CheckButton hiding the button enforces it.
	/// </summary>
	private void Upgrade_PU_1()
	{
		if (Singleton<DataManager>.Instance.gameData.block_gray >= this.Price_Upgrade[0])
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= this.Price_Upgrade[0];
			Singleton<DataManager>.Instance.gameData.PotionHave++;
			Singleton<DataManager>.Instance.SaveData();
			this.SetUI();
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(25), 1);
			EffectManager.instance.AudioPlay(4);
		}
		else
		{
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(26), 2);
			EffectManager.instance.AudioPlay(2);
		}
	}

	/// <summary>
	/// Same flow as Upgrade_PU_1 but raises UpgradeLv[2]. MAXLV_POTION is not tested here either,
	/// so the cap again relies on CheckButton hiding the button.
	/// </summary>
	private void Upgrade_PU_2()
	{
		if (Singleton<DataManager>.Instance.gameData.block_gray >= this.Price_Upgrade[1])
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= this.Price_Upgrade[1];
			Singleton<DataManager>.Instance.gameData.UpgradeLv[2]++;
			Singleton<DataManager>.Instance.SaveData();
			this.SetUI();
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(21), 1);
			EffectManager.instance.AudioPlay(4);
		}
		else
		{
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(26), 2);
			EffectManager.instance.AudioPlay(2);
		}
	}

	private void Upgrade_PU_3()
	{
		if (Singleton<DataManager>.Instance.gameData.block_gray >= this.Price_Upgrade[2])
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= this.Price_Upgrade[2];
			Singleton<DataManager>.Instance.gameData.UpgradeLv[3]++;
			Singleton<DataManager>.Instance.SaveData();
			this.SetUI();
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(21), 1);
			EffectManager.instance.AudioPlay(4);
		}
		else
		{
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(26), 2);
			EffectManager.instance.AudioPlay(2);
		}
	}


}
