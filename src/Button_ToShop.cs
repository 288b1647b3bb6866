/*
 * On click, stores a shop tab number under the "SHOP" PlayerPrefs key, plays sound effect 0 and
 * loads the 4_Shop scene.
 */
using UnityEngine;

public class Button_ToShop : MonoBehaviour
{
	public enum State_Toshop
	{
		GOLD,
		GEM,
		FREE,
		SPEACIAL,
		STARTERKIT
	}

	public Button_ToShop.State_Toshop STATE_IGAWDA;

	private void OnClick()
	{
		switch (this.STATE_IGAWDA)
		{
		case Button_ToShop.State_Toshop.GOLD:
			PlayerPrefs.SetInt("SHOP", 0);
			break;
		case Button_ToShop.State_Toshop.GEM:
			PlayerPrefs.SetInt("SHOP", 1);
			break;
		case Button_ToShop.State_Toshop.FREE:
			PlayerPrefs.SetInt("SHOP", 2);
			break;
		case Button_ToShop.State_Toshop.SPEACIAL:
			PlayerPrefs.SetInt("SHOP", 3);
			break;
		// STARTERKIT stores 5, not 4, and no state here writes 4.
		case Button_ToShop.State_Toshop.STARTERKIT:
			PlayerPrefs.SetInt("SHOP", 5);
			break;
		}
		EffectManager.instance.AudioPlay(0);
		Application.LoadLevel("4_Shop");
	}
}
