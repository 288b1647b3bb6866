/*
 * Runs a two-entry mine upgrade shop: UpgradeLv index 0 is speed and index 1 is max capacity.
 * Update calls SetUI every frame, which reads prices from DataBaseScript, refreshes the level and
 * stat labels, and swaps a button for its label once a level reaches MAXLV_MINE. upgrade_speed and
 * upgrade_max spend block_gray at the price cached by the last SetUI, raise the level, save, and
 * call MineManager.SetMine. An unaffordable attempt only shows a message and plays a sound.
 */
using UnityEngine;

public class Mine_Shop : MonoBehaviour
{
	public UILabel Label_SpeedLv;
	public UILabel Label_MaxLv;

	public UILabel Label_Price_Speed;
	public UILabel Label_Price_Max;

	public UILabel Label_NowSpeed;
	public UILabel Label_NowMax;

	/// <summary>
	/// Set by SetUI each frame; the purchase methods compare against these values, which stay 0
	/// until the first Update.
	/// </summary>
	int Price_Speed;
	int Price_Max;

	public GameObject UI_UPGRADEBTN_SPEED;
	public GameObject UI_UPGRADELABEL_SPEED;

	public GameObject UI_UPGRADEBTN_MAX;
	public GameObject UI_UPGRADELABEL_MAX;

	/// <summary>
	/// Level at which an upgrade button is hidden, e.g. UpgradeLv[0] at 10 hides the speed button.
	/// </summary>
	public int MAXLV_MINE = 10;

	void Start()
	{
		Price_Speed = 0;
		Price_Max = 0;
	}
	
	void SetUI()
	{
		Price_Speed = DataBaseScript.instance.DataGet_Upgrade_Price(0);
		Price_Max = DataBaseScript.instance.DataGet_Upgrade_Price(1);
		
		Label_SpeedLv.text = "LV." + Singleton<DataManager>.Instance.gameData.UpgradeLv[0];
		Label_MaxLv.text = "LV." + Singleton<DataManager>.Instance.gameData.UpgradeLv[1];

		Label_Price_Speed.text = Price_Speed + "";	
		Label_Price_Max.text = Price_Max + "";

		Label_NowSpeed.text = "" + MineManager.Instance.GetInterval + " " + DataTableManager.Instance.GetLanguageData (141);
		Label_NowMax.text = DataTableManager.Instance.GetLanguageData (140) + " : " + MineManager.Instance.MaxGetGem;



		// This only hides the button; nothing in this class shows it again.
		if (Singleton<DataManager>.Instance.gameData.UpgradeLv [0] >= MAXLV_MINE)
		{
			UI_UPGRADEBTN_SPEED.SetActive(false);
			UI_UPGRADELABEL_SPEED.SetActive(true);
		}

		if (Singleton<DataManager>.Instance.gameData.UpgradeLv [1] >= MAXLV_MINE)
		{
			UI_UPGRADEBTN_MAX.SetActive(false);
			UI_UPGRADELABEL_MAX.SetActive(true);
		}
	}
	
	void Update()
	{
		
		SetUI();
	}
	
	void upgrade_speed()
	{
		// Example: block_gray 120 against a price of 100 leaves 20 and raises the level; with 90
		// the else branch runs and nothing changes.
		if (Singleton<DataManager>.Instance.gameData.block_gray >= Price_Speed)
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= Price_Speed;
			Singleton<DataManager>.Instance.gameData.UpgradeLv [0]++;
			Singleton<DataManager>.Instance.SaveData();	
			
			// Runs after the level rise and save, so it sees the new UpgradeLv.
			MineManager.Instance.SetMine();
			EffectManager.instance.AudioPlay(4);
			EffectManager.instance.SystemMessage( DataTableManager.Instance.GetInfortextData(21),1);
			SocialManager.instance.AchieveEnd(13);
		}
		else
		{
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(26),2);
			EffectManager.instance.AudioPlay(2);
		}
	}
	
	void upgrade_max()
	{
		if (Singleton<DataManager>.Instance.gameData.block_gray >= Price_Max)
		{
			Singleton<DataManager>.Instance.gameData.block_gray -= Price_Max;
			Singleton<DataManager>.Instance.gameData.UpgradeLv [1]++;
			Singleton<DataManager>.Instance.SaveData();		
			MineManager.Instance.SetMine();

			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(21),1);
			EffectManager.instance.AudioPlay(4);
			SocialManager.instance.AchieveEnd(13);
		}
		else
		{
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(26),2);
			EffectManager.instance.AudioPlay(2);
		}
	}
		
}
