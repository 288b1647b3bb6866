/*
 * Shows one upgrade panel and tints its tab green, starting from the "UPGRADE" PlayerPrefs value,
 * which is 0 when unset.
 */
using UnityEngine;

public class Upgrade_Script : MonoBehaviour
{
	private int Upgrade_State;
	public GameObject[] UI_UPGRADE;
	
	public UISprite[] Sprite_Upside;

	private void SetUI()
	{
		for (int i = 0; i < this.UI_UPGRADE.Length; i++)
		{
			this.UI_UPGRADE[i].SetActive(false);
			this.Sprite_Upside[i].color = Color.white;
		}
		// Upgrade_State must be below UI_UPGRADE.Length, and Sprite_Upside needs at least as many
		// entries.
		this.UI_UPGRADE[this.Upgrade_State].SetActive(true);
		this.Sprite_Upside[this.Upgrade_State].color = Color.green;
	}

	private void Start()
	{
		FrameManager.instance.SetFrame();
		this.Upgrade_State = PlayerPrefs.GetInt("UPGRADE");
		this.SetUI();
	}

	private void SelectUpgrade(int s_num)
	{
		this.Upgrade_State = s_num;
		this.SetUI();
	}

}
