/*
 * Rewrites the currency labels from DataManager's gameData every frame, so a change to gold, gems,
 * scrolls, blocks or keys shows on the next frame without any refresh call.
 */
using UnityEngine;

public class UI_TOPFORM : MonoBehaviour
{
	/// <summary>
	/// Each flag turns on one label group; labels in a disabled group may stay unassigned because
	/// SetUI never touches them.
	/// </summary>
	public bool InShop;
	public bool WithBlock;
	public bool WithKey;
	public UILabel LABEL_GOLD;
	public UILabel LABEL_GEM;
	public UILabel LABEL_T1;
	public UILabel LABEL_T2;
	public UILabel LABEL_B1;
	public UILabel LABEL_B2;
	public UILabel LABEL_KEY_1;
	
	private void Update()
	{
		this.SetUI();
	}

	private void SetUI()
	{
		this.LABEL_GOLD.text = string.Empty + Singleton<DataManager>.Instance.gameData.gold;
		this.LABEL_GEM.text = string.Empty + Singleton<DataManager>.Instance.gameData.gem;
		if (this.InShop)
		{
			this.LABEL_T1.text = string.Empty + Singleton<DataManager>.Instance.gameData.scroll[0];
			this.LABEL_T2.text = string.Empty + Singleton<DataManager>.Instance.gameData.scroll[1];
		}
		if (this.WithBlock)
		{
			this.LABEL_B1.text = string.Empty + Singleton<DataManager>.Instance.gameData.block_gold;
			this.LABEL_B2.text = string.Empty + Singleton<DataManager>.Instance.gameData.block_gray;
		}
		if (this.WithKey)
		{
			this.LABEL_KEY_1.text = string.Empty + Singleton<DataManager>.Instance.gameData.key;
		}
	}


}
