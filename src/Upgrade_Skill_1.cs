/*
 * Runs a four-row skill upgrade page for upgrade slots 10 to 13, paid in gray blocks. SetUI loads
 * each slot's price from DataBaseScript and writes the level, effect and price labels, then calls
 * CheckButton to hide rows at MAXLV_SKILL. Each Upgrade_SU2_n method spends blocks, raises one
 * slot's level and saves, then calls SetUI so prices and effects are read again.
 */
using UnityEngine;

public class Upgrade_Skill_1 : MonoBehaviour
{
	public UILabel[] Label_LV_TEXT;
	public UILabel[] Label_INFOR_TEXT;
	public UILabel[] Label_Price_Upgrade;
	public GameObject[] BTN_UPGRADE;
	public int MAXLV_SKILL = 10;
	/// <summary>
	/// Public but overwritten by every SetUI. Its length also bounds the CheckButton loop, so it
	/// must stay at 4 to match skillLv and the four rows.
	/// </summary>
	public int[] Price_Upgrade = new int[4];

	private void Start()
	{
		this.SetUI();
	}

	private void SetUI()
	{
		this.Price_Upgrade[0] = DataBaseScript.instance.DataGet_Upgrade_Price(10);
		this.Price_Upgrade[1] = DataBaseScript.instance.DataGet_Upgrade_Price(11);
		this.Price_Upgrade[2] = DataBaseScript.instance.DataGet_Upgrade_Price(12);
		this.Price_Upgrade[3] = DataBaseScript.instance.DataGet_Upgrade_Price(13);
		this.Label_LV_TEXT[0].text = "LV. " + Singleton<DataManager>.Instance.gameData.UpgradeLv[10];
		this.Label_LV_TEXT[1].text = "LV. " + Singleton<DataManager>.Instance.gameData.UpgradeLv[11];
		this.Label_LV_TEXT[2].text = "LV. " + Singleton<DataManager>.Instance.gameData.UpgradeLv[12];
		this.Label_LV_TEXT[3].text = "LV. " + Singleton<DataManager>.Instance.gameData.UpgradeLv[13];
		// Slots 10 and 12 show as +value% and slots 11 and 13 as -value%; for example, a data
		// value of 5 for slot 11 shows the language text followed by " -5%".
		this.Label_INFOR_TEXT[0].text = DataTableManager.Instance.GetLanguageData(129) + " +" + DataBaseScript.instance.DataGet_Upgrade_Data(10) + "%";
		this.Label_INFOR_TEXT[1].text = DataTableManager.Instance.GetLanguageData(130) + " -" + DataBaseScript.instance.DataGet_Upgrade_Data(11) + "%";
		this.Label_INFOR_TEXT[2].text = DataTableManager.Instance.GetLanguageData(131) + " +" + DataBaseScript.instance.DataGet_Upgrade_Data(12) + "%";
		this.Label_INFOR_TEXT[3].text = DataTableManager.Instance.GetLanguageData(132) + " -" + DataBaseScript.instance.DataGet_Upgrade_Data(13) + "%";
		this.Label_Price_Upgrade[0].text = string.Empty + this.Price_Upgrade[0];
		this.Label_Price_Upgrade[1].text = string.Empty + this.Price_Upgrade[1];
		this.Label_Price_Upgrade[2].text = string.Empty + this.Price_Upgrade[2];
		this.Label_Price_Upgrade[3].text = string.Empty + this.Price_Upgrade[3];
		this.CheckButton();
	}

	private void CheckButton()
	{
		int[] skillLv = new int[4];
		skillLv[0] = Singleton<DataManager>.Instance.gameData.UpgradeLv[10];
		skillLv[1] = Singleton<DataManager>.Instance.gameData.UpgradeLv[11];
		skillLv[2] = Singleton<DataManager>.Instance.gameData.UpgradeLv[12];
		skillLv[3] = Singleton<DataManager>.Instance.gameData.UpgradeLv[13];
		// A level at or above MAXLV_SKILL hides that row's button: with the default of 10, level 9
		// keeps it shown, and the purchase to level 10 hides it once SetUI runs.
		for (int i = 0; i < this.Price_Upgrade.Length; i++)
		{
			if (skillLv[i] >= this.MAXLV_SKILL)
			{
				this.BTN_UPGRADE[i].SetActive(false);
			}
			else
			{
				this.BTN_UPGRADE[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Spends Price_Upgrade[0] gray blocks and raises slot 10 by one, so 100 blocks at a price of
	/// 40 leaves 60. The test is &gt;=, so an exact balance succeeds and leaves 0; a shortfall
	/// changes no data and shows message 26 with sound 2.
	/// </summary>
	private void Upgrade_SU2_1()
	{
		if (Singleton<DataManager>.Instance.gameData.block_gray >= this.Price_Upgrade[0])
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= this.Price_Upgrade[0];
			// MAXLV_SKILL is not tested here; CheckButton hiding the row's button is what stops
			// purchases at the cap.
			Singleton<DataManager>.Instance.gameData.UpgradeLv[10]++;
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

	/// <summary>
	/// Same flow for slot 11 using Price_Upgrade[1]; the four methods differ only in price index
	/// and level slot.
	/// </summary>
	private void Upgrade_SU2_2()
	{
		if (Singleton<DataManager>.Instance.gameData.block_gray >= this.Price_Upgrade[1])
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= this.Price_Upgrade[1];
			Singleton<DataManager>.Instance.gameData.UpgradeLv[11]++;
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

	private void Upgrade_SU2_3()
	{
		if (Singleton<DataManager>.Instance.gameData.block_gray >= this.Price_Upgrade[2])
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= this.Price_Upgrade[2];
			Singleton<DataManager>.Instance.gameData.UpgradeLv[12]++;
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

	private void Upgrade_SU2_4()
	{
		if (Singleton<DataManager>.Instance.gameData.block_gray >= this.Price_Upgrade[3])
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= this.Price_Upgrade[3];
			Singleton<DataManager>.Instance.gameData.UpgradeLv[13]++;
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
