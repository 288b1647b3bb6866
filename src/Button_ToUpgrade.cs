/*
 * On click, stores the chosen page (0 to 3) under the "UPGRADE" PlayerPrefs key, plays sound
 * effect 0 and loads the 11_Upgrade scene.
 */
using UnityEngine;

public class Button_ToUpgrade : MonoBehaviour
{
	public enum State_Toshop
	{
		MINE,
		UP2,
		UP3,
		UP4
	}

	public Button_ToUpgrade.State_Toshop STATE_IGAWDA;

	private void OnClick()
	{
		// Upgrade_Script reads this key in its Start to pick the panel it opens on.
		switch (this.STATE_IGAWDA)
		{
		case Button_ToUpgrade.State_Toshop.MINE:
			PlayerPrefs.SetInt("UPGRADE", 0);
			break;
		case Button_ToUpgrade.State_Toshop.UP2:
			PlayerPrefs.SetInt("UPGRADE", 1);
			break;
		case Button_ToUpgrade.State_Toshop.UP3:
			PlayerPrefs.SetInt("UPGRADE", 2);
			break;
		case Button_ToUpgrade.State_Toshop.UP4:
			PlayerPrefs.SetInt("UPGRADE", 3);
			break;
		}
		EffectManager.instance.AudioPlay(0);
		Application.LoadLevel("11_Upgrade");
	}
}
