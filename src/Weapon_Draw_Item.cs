/*
 * Fills the card shown after a weapon draw from a [type, number] pair. The type picks one of four
 * weapon tables; the row's rarity sets the stars and glow color, and its name fills the label.
 */
using UnityEngine;

public class Weapon_Draw_Item : MonoBehaviour 
{
	public UISprite Sprite_Weapon;
	public UILabel Label_Weapon;
	
	public UISprite Sprite_Glow;
	public UISprite[] Sprite_Star;
	
	void SetStar (int starnum)
	{
		for (int i=0; i<5; i++) {
			Sprite_Star[i].spriteName = "star_empty";
		}
		// For example, rarity 3 fills stars 0 to 2 and leaves 3 and 4 empty, while rarity 0 leaves
		// all five empty.
		for (int i=0; i<starnum;i++){
			Sprite_Star[i].spriteName = "star_full";
		}
	}
	
	public void SetUI_Weapon (int[] getdata_)
	{
		int typeing = getdata_[0];
		int Number_ = getdata_[1];

		int Tgrade = 0;
		string getname = string.Empty;
		
		switch (typeing) 
		{
		case 0:
			Tgrade = DataTableManager.Instance.refWeapon_1[Number_].ITEM_RARITY;
			getname = DataTableManager.Instance.refWeapon_1[Number_].ITEM_NAME;
			break;
		case 1:
			Tgrade = DataTableManager.Instance.refWeapon_2[Number_].ITEM_RARITY;
			getname = DataTableManager.Instance.refWeapon_2[Number_].ITEM_NAME;
			break;
		case 2:
			Tgrade = DataTableManager.Instance.refWeapon_3[Number_].ITEM_RARITY;
			getname = DataTableManager.Instance.refWeapon_3[Number_].ITEM_NAME;
			break;
		case 3:
			Tgrade = DataTableManager.Instance.refWeapon_4[Number_].ITEM_RARITY;
			getname = DataTableManager.Instance.refWeapon_4[Number_].ITEM_NAME;
			break;
		}
		SetStar (Tgrade);
		
		Label_Weapon.text = ""+getname; 
		// The sprite name joins type and number, so type 2 with number 15 gives "G_2_15".
		Sprite_Weapon.spriteName = "G_"+typeing+"_"+Number_;
		
		// Rarities outside 1 to 5 leave the glow color as it was.
		switch (Tgrade) 
		{
		case 1:
			Sprite_Glow.color = Color.white;
			break;
		case 2:
			Sprite_Glow.color = Color.blue;
			break;
		case 3:
			Sprite_Glow.color = Color.green;
			break;
		case 4:
			Sprite_Glow.color = Color.yellow;
			break;
		case 5:
			Sprite_Glow.color = Color.red;
			break;
		}
	}
}
