/*
 * Plain row types that DataTableManager fills from CSV columns, one object per id.
 */
using UnityEngine;

/// <summary>
/// Holds ten per-language strings, and GetInfortextData picks one field by language index 0 (EN)
/// through 9 (GE).
/// </summary>
public class RefInforText{
    public string EN;
    public string KO;
    public string JP;
    public string CN;
    public string TI;
    public string IN;
    public string RU;
    public string VI;
    public string PO;
    public string GE;
}

public class RefLanguage{
    public string EN;
    public string KO;
    public string JP;
    public string CN;
    public string TI;
    public string IN;
    public string RU;
    public string VI;
    public string PO;
    public string GE;
}
/// <summary>
/// ITEM_RARITY, ITEM_SP and PRICE_TYPE are bytes, so their CSV values must stay within 0 to 255.
/// </summary>
public class RefSkin{
    public string ITEM_NAME;
    public byte ITEM_RARITY;
    public int ITEM_HP;
    public int ITEM_SHIELD;
    public int ITEM_MOVESPEED;
    public byte ITEM_SP;
    public int ITEM_SP_VALUE;
    public byte PRICE_TYPE;
    public int BUY_PRICE;
    public int UPGRADE_PRICE;
    public string ITEM_ETC;
}

/// <summary>
/// Shared by all four weapon tables. ITEM_SP_VALUE is a byte here, while the RefSkin field of the
/// same name is an int.
/// </summary>
public class RefWeapon {
	public string ITEM_NAME;
	public byte ITEM_RARITY;
	public byte ITEM_GTYPE1;
	public byte ITEM_GTYPE2;
	public byte ITEM_BTYPE1;
	public int ITEM_DAMAGE;
	public float ITEM_ATSPEED;
	public int ITEM_CLIP;
	public int ITEM_DPS;
	public byte ITEM_SP_NUM;
	public byte ITEM_SP_VALUE;
	public string ITEM_ETC;
}
