/*
 * Runs an equipment screen with a weapon tab and a skin tab. The current selection lives in four
 * integers (top tab, category, page and item index), and the redraw methods read them. Handlers
 * change that state, write to DataManager.Instance.gameData and call SaveData. They then redraw
 * through the SetUI_* and Set_UI_Infor_* methods, which pull stats and prices from
 * DataTableManager and DataBaseScript. The preview model is updated with SendMessage to the player
 * and weapon objects and by swapping the animator controller for each weapon category. Prices
 * worked out during a redraw are cached in fields and charged by the later buy, upgrade and sell
 * handlers, so a redraw for the current item must come first.
 */
using UnityEngine;

public class Equipment_Script : MonoBehaviour {






    /// <summary>
    /// Set to this component in Awake so other scripts can reach it without a scene lookup. If a
    /// second instance wakes, it replaces the first.
    /// </summary>
    public static Equipment_Script instance;
    /// <summary>
    /// Cap on a skin's upgrade level. Set_UI_Infor_Skin hides the skin upgrade button once the
    /// level reaches this value; with 5, for example, a skin at +5 shows no upgrade. Weapons use a
    /// fixed cap of 10 instead.
    /// </summary>
    public int Max_Skin_Upgrade;


    /// <summary>
    /// Receives SetSkinOb messages carrying a two-element array of {slot, skin index}, one message
    /// per slot.
    /// </summary>
    public GameObject PlayerObject;
    /// <summary>
    /// Receives SetGun_Setting messages carrying {weapon category, weapon number} for the selected
    /// entry.
    /// </summary>
    public GameObject WeaponObject;
    public Animator PlayerAni;
    /// <summary>
    /// Indexed by S_State in ChangeAni, so it needs a controller for every weapon category that can
    /// be selected.
    /// </summary>
    public RuntimeAnimatorController[] Ani_All;

    /// <summary>
    /// Top tab. SelectTBTN treats 0 as the weapon tab and 1 as the skin tab. It indexes
    /// T_BTN_SPRITE, UI_SIDE_BTN, UI_INVEN_PARENT and UI_INFOR, so each of those needs an entry per
    /// tab.
    /// </summary>
    [HideInInspector]
    public int T_State;
    /// <summary>
    /// Category inside the tab. On the weapon tab 0-3 picks WeaponInven_1..4, refWeapon_1..4 and
    /// the animator controller. On the skin tab 0-4 picks SkinLv/SkinHave_1..5, the SelectedSkin
    /// slot and the refSkin row offset.
    /// </summary>
    [HideInInspector]
    public int S_State;
    /// <summary>
    /// Page shown inside the current tab's inventory group. It indexes UI_INVEN_1..4 and decides
    /// which arrow buttons are visible.
    /// </summary>
    [HideInInspector]
    public int NUM_State;
    /// <summary>
    /// Index of the chosen entry in the current category list. For weapons, index 0 is the equipped
    /// weapon.
    /// </summary>
    [HideInInspector]
    public int NowSelectedNum;

    /// <summary>
    /// 0 shows the normal weapon panel and 1 shows the sell panel; SetUI_SellInven reads it.
    /// </summary>
    [HideInInspector]
    public int WeaponSellState;

    /// <summary>
    /// Shown outside sell mode and hidden inside it; UI_W_SELL is the reverse.
    /// </summary>
    public GameObject UI_W_NOTSELL;
    public GameObject UI_W_SELL;

    public GameObject UI_W_SELL_ETCBTN;



    /// <summary>
    /// One highlight sprite per top tab, indexed by T_State.
    /// </summary>
    public UISprite[] T_BTN_SPRITE;
    /// <summary>
    /// Category button sprites for tab 0, indexed by S_State; the _2.._4 arrays serve tabs 1-3 the
    /// same way.
    /// </summary>
    public UISprite[] S_BTN_SPRITE_1;
    public UISprite[] S_BTN_SPRITE_2;
    public UISprite[] S_BTN_SPRITE_3;
    public UISprite[] S_BTN_SPRITE_4;

    /// <summary>
    /// One category-button group per top tab; only the group for T_State is active.
    /// </summary>
    public GameObject[] UI_SIDE_BTN;

    public UILabel Label_TopText;
    public UILabel Label_BotNum;

    public GameObject BTN_RIGHT;
    public GameObject BTN_LEFT;





    /// <summary>
    /// One inventory root per top tab, and only the root for T_State is active.
    /// </summary>
    public GameObject[] UI_INVEN_PARENT;

    /// <summary>
    /// Pages of tab 0, indexed by NUM_State. The array length is the page count shown in
    /// Label_BotNum and the right-arrow limit.
    /// </summary>
    public GameObject[] UI_INVEN_1;
    public GameObject[] UI_INVEN_2;
    public GameObject[] UI_INVEN_3;
    public GameObject[] UI_INVEN_4;

    /// <summary>
    /// One info panel per top tab, switched by SetUI_Infor.
    /// </summary>
    public GameObject[] UI_INFOR;
    
    // WEAPON
    public UILabel Label_1_W_Lv;
    public UILabel Label_1_W_Name;
    public GameObject Ob_Star_W;
    public UILabel Label_1_W_Dps;
    public UILabel Label_1_W_Damage;
    public UILabel Label_1_W_FireRate;
    public UILabel Label_1_W_Clip;
    public UILabel Label_1_W_Speacial;

    public UILabel Label_1_W_Price_Upgrade;
    public UILabel Label_1_W_Price_Sell;
    
    public GameObject BTN_W_EQUIP;
    public GameObject BTN_W_EQUIPED;

    public GameObject BTN_W_UPGRADE;

    public GameObject BTN_W_SELL;


    /// <summary>
    /// Cached by Set_UI_Infor_Weapon from rarity and level. toupgrade_w charges Price_W_Upgrade and
    /// tosell_w pays Price_W_Sell, so both use whatever the last redraw computed.
    /// </summary>
    private int Price_W_Upgrade;
    private int Price_W_Sell;

    // SKIN
    public UILabel Label_S_Lv;
    public UILabel Label_S_Name;
    public UILabel Label_S_HP;
    public UILabel Label_S_SHIELD;
    public UILabel Label_S_MOVESPEED;
    public UILabel Label_S_CSPEACIAL;

    public UILabel Label_S_Price_Upgrade;
    public UILabel Label_S_Price_Buy;
    public UISprite Sprite_S_Price_Type;

    public GameObject BTN_S_EQUIP;
    public GameObject BTN_S_EQUIPED;

    public GameObject BTN_S_UPGRADE;

    public GameObject BTN_S_BUY;

    /// <summary>
    /// Skin shown on the preview model for each of six slots. It is seeded from the saved selection
    /// in Awake and changed by previews, but never written back to the save.
    /// </summary>
    private int[] SkinInven_ = new int[6];

    /// <summary>
    /// 0 means gold and 1 means gem. Set_UI_Infor_Skin hides the buy button for 2, and buy_s acts
    /// only on 0 and 1.
    /// </summary>
    private int Price_S_Buy_Type;

    private int price_s_buy_;
    private int price_s_upgrade_;

    /// <summary>
    /// Base upgrade price from the skin table row. price_s_upgrade_ is this value scaled by the
    /// skin's current level.
    /// </summary>
    private int price_s_ins_upgrade;

    // Use this for initialization
    void Awake() {
        // Copies the six saved skin choices into the preview array and sends them to the model
        // before any UI is built. It then resets the selection to tab 0, category 0, page 0, item
        // 0. Both info panels are filled so the skin price fields hold values before the skin tab
        // is opened; SetUI_Infor leaves only the panel for tab 0 visible.
        instance = this;

        for (int i = 0; i<6; ++i)
        {
            SkinInven_[i] = DataManager.Instance.gameData.SelectedSkin[i];
        }

        SetChangeSkin_Object();
        
        WeaponSellState = 0;
        T_State = 0;
        S_State = 0;
        NUM_State = 0;
        NowSelectedNum = 0;
        SetUI();
        SetUI_Infor();
        Set_UI_Infor_Weapon();
        Set_UI_Infor_Skin();

        ChanageLabelName();
    }

    /// <summary>
    /// Header text comes from DataBaseScript for the pair (tab, category). It is refreshed after
    /// every tab or category change.
    /// </summary>
    void ChanageLabelName()
    {
        Label_TopText.text = "" + DataBaseScript.instance.DataGet_InvenName_InWeapon(T_State, S_State);
    }


    /// <summary>
    /// Equips the skin under NowSelectedNum for the current category. The saved choice is written
    /// and stored first, then the list and info panel are redrawn. The redraw compares against
    /// SelectedSkin, so the Equipped button replaces Equip.
    /// </summary>
    void toselect_Skin()
    {
        ChangeInven_Skin(S_State);
        Select_S_Btn(NowSelectedNum);
        SetUI_Inven();
        Set_UI_Infor_Skin();

        EffectManager.instance.AudioPlay(3);
    }

    /// <summary>
    /// Cases 0-4 all write the same way, so the skin category is used directly as the SelectedSkin
    /// slot index. Any other value writes nothing but still saves.
    /// </summary>
    void ChangeInven_Skin(int Skinnum_)
    {
        switch (Skinnum_)
        {
            case 0:
                DataManager.Instance.gameData.SelectedSkin[Skinnum_] = NowSelectedNum;
                break;
            case 1:
                DataManager.Instance.gameData.SelectedSkin[Skinnum_] = NowSelectedNum;
                break;
            case 2:
                DataManager.Instance.gameData.SelectedSkin[Skinnum_] = NowSelectedNum;
                break;
            case 3:
                DataManager.Instance.gameData.SelectedSkin[Skinnum_] = NowSelectedNum;
                break;
            case 4:
                DataManager.Instance.gameData.SelectedSkin[Skinnum_] = NowSelectedNum;
                break;
        }

        DataManager.Instance.SaveData();
    }

    void tox_weaponsell()
    {
        // Returns to the normal weapon panel; tosell_w also calls this after a sale.
        WeaponSellState = 0;
        SetUI_SellInven();
    }

    // 판매 인벤 진입
    void tosell_inven()
    {
        // Switches the weapon info area to the sell panel and hides the other weapon buttons.
        WeaponSellState = 1;
        SetUI_SellInven();
    }


    /// <summary>
    /// Loads the selected skin's level, table row, stats and prices for the current category, fills
    /// the labels, and chooses which of Equip, Equipped, Upgrade and Buy are visible. The table row
    /// is category*100 + NowSelectedNum + 1, so category 2, item 4 reads row 205. It also refreshes
    /// Price_S_Buy_Type, price_s_buy_ and price_s_upgrade_, which buy_s and toupgrade_s charge.
    /// </summary>
    void Set_UI_Infor_Skin()
    {
        // scale_ is the skin's saved upgrade level from the SkinLv array of the current category.
        int scale_ = 0;
        int rarity_ = 0;
        string name_ = string.Empty;

        bool is_self = false;
        int hp_ = 0;
        int shield_ = 0;
        int movespd_ = 0;

        // These flags pick which stats show a level bonus in green. Category 0 boosts hp and move
        // speed, categories 1-3 boost shield, and category 4 boosts shield and move speed.
        bool is_hp = false;
        bool is_shield = false;
        bool is_movespd = false;

        switch (S_State)
        {
            case 0:
                scale_ = DataManager.Instance.gameData.SkinLv_1[NowSelectedNum];
                name_ = DataTableManager.Instance.refSkin[NowSelectedNum + 1].ITEM_NAME;
                rarity_ = DataTableManager.Instance.refSkin[NowSelectedNum + 1].ITEM_RARITY;
                
                hp_ = DataTableManager.Instance.refSkin[NowSelectedNum + 1].ITEM_HP;
                shield_ = DataTableManager.Instance.refSkin[NowSelectedNum + 1].ITEM_SHIELD;
                movespd_ = DataTableManager.Instance.refSkin[NowSelectedNum + 1].ITEM_MOVESPEED;

                is_hp = true;
                is_shield = false;
                is_movespd = true;

                Price_S_Buy_Type = DataTableManager.Instance.refSkin[NowSelectedNum + 1].PRICE_TYPE;
                price_s_buy_ = DataTableManager.Instance.refSkin[NowSelectedNum + 1].BUY_PRICE;
                price_s_ins_upgrade = DataTableManager.Instance.refSkin[NowSelectedNum + 1].UPGRADE_PRICE;
                // The upgrade price depends on the base price and the current level. It is
                // recomputed on every redraw, so after toupgrade_s raises the level the next
                // charge uses the new level.
                price_s_upgrade_ = DataBaseScript.instance.DataGet_Price_Upgrade_Skin_New(price_s_ins_upgrade, scale_);

                if (DataManager.Instance.gameData.SkinHave_1[NowSelectedNum])
                {
                    is_self = true;
                }
                else
                {
                    is_self = false;
                }
                break;
            case 1:
                scale_ = DataManager.Instance.gameData.SkinLv_2[NowSelectedNum];
                name_ = "" + DataTableManager.Instance.refSkin[NowSelectedNum + 101].ITEM_NAME;
                rarity_ = DataTableManager.Instance.refSkin[NowSelectedNum + 101].ITEM_RARITY;
                
                hp_ = DataTableManager.Instance.refSkin[NowSelectedNum + 101].ITEM_HP;
                shield_ = DataTableManager.Instance.refSkin[NowSelectedNum + 101].ITEM_SHIELD;
                movespd_ = DataTableManager.Instance.refSkin[NowSelectedNum + 101].ITEM_MOVESPEED;

                is_hp = false;
                is_shield = true;
                is_movespd = false;

                Price_S_Buy_Type = DataTableManager.Instance.refSkin[NowSelectedNum + 101].PRICE_TYPE;
                price_s_buy_ = DataTableManager.Instance.refSkin[NowSelectedNum + 101].BUY_PRICE;
                price_s_ins_upgrade = DataTableManager.Instance.refSkin[NowSelectedNum + 101].UPGRADE_PRICE;
                price_s_upgrade_ = DataBaseScript.instance.DataGet_Price_Upgrade_Skin_New(price_s_ins_upgrade, scale_);

                if (DataManager.Instance.gameData.SkinHave_2[NowSelectedNum])
                {
                    is_self = true;
                }
                else
                {
                    is_self = false;
                }
                break;
            case 2:
                scale_ = DataManager.Instance.gameData.SkinLv_3[NowSelectedNum];
                name_ = "" + DataTableManager.Instance.refSkin[NowSelectedNum + 201].ITEM_NAME;
                rarity_ = DataTableManager.Instance.refSkin[NowSelectedNum + 201].ITEM_RARITY;
                
                hp_ = DataTableManager.Instance.refSkin[NowSelectedNum + 201].ITEM_HP;
                shield_ = DataTableManager.Instance.refSkin[NowSelectedNum + 201].ITEM_SHIELD;
                movespd_ = DataTableManager.Instance.refSkin[NowSelectedNum + 201].ITEM_MOVESPEED;

                is_hp = false;
                is_shield = true;
                is_movespd = false;

                Price_S_Buy_Type = DataTableManager.Instance.refSkin[NowSelectedNum + 201].PRICE_TYPE;
                price_s_buy_ = DataTableManager.Instance.refSkin[NowSelectedNum + 201].BUY_PRICE;
                price_s_ins_upgrade = DataTableManager.Instance.refSkin[NowSelectedNum + 201].UPGRADE_PRICE;
                price_s_upgrade_ = DataBaseScript.instance.DataGet_Price_Upgrade_Skin_New(price_s_ins_upgrade, scale_);

                if (DataManager.Instance.gameData.SkinHave_3[NowSelectedNum])
                {
                    is_self = true;
                }
                else
                {
                    is_self = false;
                }
                break;
            case 3:
                scale_ = DataManager.Instance.gameData.SkinLv_4[NowSelectedNum];
                name_ = "" + DataTableManager.Instance.refSkin[NowSelectedNum + 301].ITEM_NAME;
                rarity_ = DataTableManager.Instance.refSkin[NowSelectedNum + 301].ITEM_RARITY;
                
                hp_ = DataTableManager.Instance.refSkin[NowSelectedNum + 301].ITEM_HP;
                shield_ = DataTableManager.Instance.refSkin[NowSelectedNum + 301].ITEM_SHIELD;
                movespd_ = DataTableManager.Instance.refSkin[NowSelectedNum + 301].ITEM_MOVESPEED;

                is_hp = false;
                is_shield = true;
                is_movespd = false;

                Price_S_Buy_Type = DataTableManager.Instance.refSkin[NowSelectedNum + 301].PRICE_TYPE;
                price_s_buy_ = DataTableManager.Instance.refSkin[NowSelectedNum + 301].BUY_PRICE;
                price_s_ins_upgrade = DataTableManager.Instance.refSkin[NowSelectedNum + 301].UPGRADE_PRICE;
                price_s_upgrade_ = DataBaseScript.instance.DataGet_Price_Upgrade_Skin_New(price_s_ins_upgrade, scale_);

                if (DataManager.Instance.gameData.SkinHave_4[NowSelectedNum])
                {
                    is_self = true;
                }
                else
                {
                    is_self = false;
                }
                break;
            case 4:
                scale_ = DataManager.Instance.gameData.SkinLv_5[NowSelectedNum];
                name_ = "" + DataTableManager.Instance.refSkin[NowSelectedNum + 401].ITEM_NAME;
                rarity_ = DataTableManager.Instance.refSkin[NowSelectedNum + 401].ITEM_RARITY;
                
                hp_ = DataTableManager.Instance.refSkin[NowSelectedNum + 401].ITEM_HP;
                shield_ = DataTableManager.Instance.refSkin[NowSelectedNum + 401].ITEM_SHIELD;
                movespd_ = DataTableManager.Instance.refSkin[NowSelectedNum + 401].ITEM_MOVESPEED;

                is_hp = false;
                is_shield = true;
                is_movespd = true;

                Price_S_Buy_Type = DataTableManager.Instance.refSkin[NowSelectedNum + 401].PRICE_TYPE;
                price_s_buy_ = DataTableManager.Instance.refSkin[NowSelectedNum + 401].BUY_PRICE;
                price_s_ins_upgrade = DataTableManager.Instance.refSkin[NowSelectedNum + 401].UPGRADE_PRICE;
                price_s_upgrade_ = DataBaseScript.instance.DataGet_Price_Upgrade_Skin_New(price_s_ins_upgrade, scale_);

                if (DataManager.Instance.gameData.SkinHave_5[NowSelectedNum])
                {
                    is_self = true;
                }
                else
                {
                    is_self = false;
                }
                break;
        }

      


        Label_S_Lv.text = "+" + scale_;
        Label_S_Name.text = "" + name_;


        // A stat without a bonus shows as "+value". A boosted stat adds 10% of its base per level,
        // truncated: hp 50 at level 3 gives 50*0.1*3 = 15 and the label "[99FF66]50+15". When the
        // bonus truncates to 0, as with hp 3 at level 1 (0.3), only "+3" appears in green. The
        // bracketed hex is an NGUI color tag.
        if (!is_hp)
        {
            Label_S_HP.text = "+"+hp_;           
        }
        else
        {
            if ((int)(hp_ * 0.1f * scale_) != 0)
            {
                Label_S_HP.text = "[99FF66]" + hp_ + "+" + (int)(hp_ * 0.1f * scale_) + "";
            }
            else
            {
                Label_S_HP.text = "[99FF66]+" + hp_ + "";
            }
        }

        if (!is_shield)
        {
            Label_S_SHIELD.text = "+"+shield_+"";
        }
        else
        {
            if ((int)(shield_ * 0.1f * scale_) != 0)
            {
                Label_S_SHIELD.text = "[99FF66]" + shield_ + "+" + (int)(shield_ * 0.1f * scale_) + "";
            }
            else
            {
                Label_S_SHIELD.text = "[99FF66]+" + shield_ + "";
            }
        }

        // Same bonus rule as hp, with a percent sign. For example, move speed 20 at level 2 gives
        // "[99FF66]20+4%".
        if (!is_movespd)
        {
            Label_S_MOVESPEED.text = "+" + movespd_ + "%";
        }
        else
        {
            if ((int)(movespd_ * 0.1f * scale_) != 0)
            {
                Label_S_MOVESPEED.text = "[99FF66]" + movespd_ + "+" + (int)(movespd_ * 0.1f * scale_) + "%";
            }
            else
            {
                Label_S_MOVESPEED.text = "[99FF66]+" + movespd_ + "%";
            }
        }






        // The special-ability label always shows the same language entry, whichever skin is
        // selected.
        Label_S_CSPEACIAL.text = DataTableManager.Instance.GetLanguageData(154);




        // "Equipped" is judged against the saved SelectedSkin, not the preview array. An equipped
        // skin can be upgraded only while below Max_Skin_Upgrade, and item 0 never shows the
        // upgrade button.
        if (NowSelectedNum == DataManager.Instance.gameData.SelectedSkin[S_State])
        {
            BTN_S_EQUIP.SetActive(false);
            BTN_S_EQUIPED.SetActive(true);
            if (scale_ < Max_Skin_Upgrade)
            {
                BTN_S_UPGRADE.SetActive(true);
                if(NowSelectedNum == 0)
                {
                    BTN_S_UPGRADE.SetActive(false);
                }
            }
            else
            {
                BTN_S_UPGRADE.SetActive(false);
            }

            BTN_S_BUY.SetActive(false);
        }
        else
        {
            // Owned but not equipped: Equip and (within the level cap, and except for item 0)
            // Upgrade are offered.
            if (is_self)
            {
                BTN_S_EQUIP.SetActive(true);
                BTN_S_EQUIPED.SetActive(false);
                if (scale_ < Max_Skin_Upgrade)
                {
                    BTN_S_UPGRADE.SetActive(true);
                    if (NowSelectedNum == 0)
                    {
                        BTN_S_UPGRADE.SetActive(false);
                    }
                }
                else
                {
                    BTN_S_UPGRADE.SetActive(false);
                }
                BTN_S_BUY.SetActive(false);
            }
            else
            {
                // Not owned: only Buy can appear, and not when the price type is 2.
                BTN_S_EQUIP.SetActive(false);
                BTN_S_EQUIPED.SetActive(false);
                BTN_S_UPGRADE.SetActive(false);

                if(Price_S_Buy_Type == 2)
                {
                    BTN_S_BUY.SetActive(false);
                }
                else
                {
                    BTN_S_BUY.SetActive(true);
                }

            }
        }



        // Both price labels are written even when their buttons are hidden.
        Label_S_Price_Buy.text = "" + price_s_buy_ + "";
        Label_S_Price_Upgrade.text = "" + price_s_upgrade_ + "";


        // Price types other than 0 and 1 leave the currency sprite and label color from the
        // previous selection.
        if (Price_S_Buy_Type == 0)
        {
            Sprite_S_Price_Type.spriteName = "Gold_01";
            Label_S_Price_Buy.color = Color.yellow;
        }
        else if (Price_S_Buy_Type == 1)
        {
            Sprite_S_Price_Type.spriteName = "Gem_01";
            Label_S_Price_Buy.color = Color.cyan;
        }
    }

    /// <summary>
    /// Equips the selected weapon by moving it to slot 0, then selects slot 0. Because slot 0
    /// counts as equipped, the preview and panel then show it as equipped.
    /// </summary>
    void toselect_weapon()
    {
        //equiment inventory index move
        ChangeInven_Weapon(S_State);
        //equiment UI move
        SelectI_Btn(0);

        EffectManager.instance.AudioPlay(3);
    }

    /// <summary>
    /// Rotates entries 0..NowSelectedNum right by one so the selected entry lands in slot 0 and the
    /// others keep their order. With [A,B,C,D,E] and NowSelectedNum 3, the list becomes
    /// [D,A,B,C,E], and entries after the selection do not move. The loop runs from the top down so
    /// each slot is read before it is overwritten. The selected entry is held in a local because
    /// its slot is overwritten first.
    /// </summary>
    void ChangeInven_Weapon(int inventype)
    {
        switch(inventype)
        {
            case 0:
                WeaponInvenData_ Save1st = DataManager.Instance.gameData.WeaponInven_1[NowSelectedNum];

                for (int i = NowSelectedNum; i > 0; --i)
                {
                    DataManager.Instance.gameData.WeaponInven_1[i] = DataManager.Instance.gameData.WeaponInven_1[i - 1];
                }

                DataManager.Instance.gameData.WeaponInven_1[0] = Save1st;

                break;
            case 1:
                WeaponInvenData_ Save2nd = DataManager.Instance.gameData.WeaponInven_2[NowSelectedNum];

                for (int i = NowSelectedNum; i > 0; --i)
                {
                    DataManager.Instance.gameData.WeaponInven_2[i] = DataManager.Instance.gameData.WeaponInven_2[i - 1];
                }

                DataManager.Instance.gameData.WeaponInven_2[0] = Save2nd;

                break;
            case 2:
                WeaponInvenData_ Save3rd = DataManager.Instance.gameData.WeaponInven_3[NowSelectedNum];

                for (int i = NowSelectedNum; i > 0; --i)
                {
                    DataManager.Instance.gameData.WeaponInven_3[i] = DataManager.Instance.gameData.WeaponInven_3[i - 1];
                }

                DataManager.Instance.gameData.WeaponInven_3[0] = Save3rd;

                break;
            case 3:
                WeaponInvenData_ Save4th = DataManager.Instance.gameData.WeaponInven_4[NowSelectedNum];

                for (int i = NowSelectedNum; i > 0; --i)
                {
                    DataManager.Instance.gameData.WeaponInven_4[i] = DataManager.Instance.gameData.WeaponInven_4[i - 1];
                }

                DataManager.Instance.gameData.WeaponInven_4[0] = Save4th;

                break;
        }

        // The reordered inventory is saved before any redraw reads it.
        DataManager.Instance.SaveData();
    }


    /// <summary>
    /// Reads the weapon number and level from the saved inventory slot. Rarity and name come from
    /// refWeapon_n at that number, and the combat stats come from
    /// DataBaseScript.DataGet_Weapon(category, number). It fills the panel, sets the buttons, and
    /// caches the upgrade and sell prices for the handlers.
    /// </summary>
    void Set_UI_Infor_Weapon()
    {
        int num_ = 0;
        int lv_ = 0;
        int rarity_ = 0;
        string name_ = string.Empty;
        switch(S_State)
        {
            case 0:
                num_ = DataManager.Instance.gameData.WeaponInven_1[NowSelectedNum].WeaponNum;
                lv_ = DataManager.Instance.gameData.WeaponInven_1[NowSelectedNum].Lv;
                rarity_ = DataTableManager.Instance.refWeapon_1[num_].ITEM_RARITY;
                name_ = DataTableManager.Instance.refWeapon_1[num_].ITEM_NAME;
                break;
            case 1:
                num_ = DataManager.Instance.gameData.WeaponInven_2[NowSelectedNum].WeaponNum;
                lv_ = DataManager.Instance.gameData.WeaponInven_2[NowSelectedNum].Lv;
                rarity_ = DataTableManager.Instance.refWeapon_2[num_].ITEM_RARITY;
                name_ = DataTableManager.Instance.refWeapon_2[num_].ITEM_NAME;
                break;
            case 2:
                num_ = DataManager.Instance.gameData.WeaponInven_3[NowSelectedNum].WeaponNum;
                lv_ = DataManager.Instance.gameData.WeaponInven_3[NowSelectedNum].Lv;
                rarity_ = DataTableManager.Instance.refWeapon_3[num_].ITEM_RARITY;
                name_ = DataTableManager.Instance.refWeapon_3[num_].ITEM_NAME;
                break;
            case 3:
                num_ = DataManager.Instance.gameData.WeaponInven_4[NowSelectedNum].WeaponNum;
                lv_ = DataManager.Instance.gameData.WeaponInven_4[NowSelectedNum].Lv;
                rarity_ = DataTableManager.Instance.refWeapon_4[num_].ITEM_RARITY;
                name_ = DataTableManager.Instance.refWeapon_4[num_].ITEM_NAME;
                break;
        }

        // Of the returned values, this method uses index 4 for damage, 5 for the fire-rate label
        // and 6 for the clip label.
        float[] infor_data_ = DataBaseScript.instance.DataGet_Weapon(S_State, num_);


        Label_1_W_Lv.text = "+" + lv_;
        Label_1_W_Name.text = "" + name_;


        // The star widget takes the rarity through SetStar. A missing receiver is ignored rather
        // than reported.
        Ob_Star_W.SendMessage("SetStar", rarity_, SendMessageOptions.DontRequireReceiver);
        // DPS is damage*(1 + 0.1*level) divided by value 5, truncated to int. For example, damage
        // 20 at level 2 with value 5 at 0.5 gives 24/0.5 = 48.
        Label_1_W_Dps.text = "" + (int)((infor_data_[4] + (infor_data_[4] * 0.1f * lv_)) / infor_data_[5]);
        // Base damage followed by the level bonus in green. For example, 20 at level 2 shows
        // "20+[99FF66]4".
        Label_1_W_Damage.text = "" + (int)infor_data_[4] + "+[99FF66]"  + (int)( infor_data_[4] * 0.1f * lv_) + "";
        Label_1_W_FireRate.text = "" + infor_data_[5];
        Label_1_W_Clip.text = "" + (int)infor_data_[6];

        Label_1_W_Speacial.text = DataTableManager.Instance.GetLanguageData(154);

        // Slot 0 is the equipped weapon, so it offers neither Equip nor Sell; every other slot
        // offers both.
        if (NowSelectedNum == 0)
        {
            BTN_W_EQUIP.SetActive(false);
            BTN_W_EQUIPED.SetActive(true);

            BTN_W_SELL.SetActive(false);
        }
        else
        {
            BTN_W_EQUIP.SetActive(true);
            BTN_W_EQUIPED.SetActive(false);
            BTN_W_SELL.SetActive(true);
        }

        // Weapon levels stop at 10: the upgrade button shows for levels 0-9 only.
        if (lv_ < 10)
        {
            BTN_W_UPGRADE.SetActive(true);
        }
        else
        {
            BTN_W_UPGRADE.SetActive(false);
        }

        // These prices are cached here and charged later by toupgrade_w and tosell_w without
        // recomputation.
        Price_W_Upgrade = DataBaseScript.instance.DataGet_Price_Upgrade_Weapon(rarity_, lv_);
        Price_W_Sell = DataBaseScript.instance.DataGet_Price_Sell_Weapon(rarity_, lv_);

        Label_1_W_Price_Upgrade.text = "" + Price_W_Upgrade;
        Label_1_W_Price_Sell.text = "" + Price_W_Sell;
    }

    /// <summary>
    /// Shows one of the two weapon panels for WeaponSellState. Values other than 0 and 1 leave both
    /// panels as they were.
    /// </summary>
    void SetUI_SellInven()
    {
        switch (WeaponSellState)
        {
            case 0:
                UI_W_NOTSELL.SetActive(true);
                UI_W_SELL.SetActive(false);
                UI_W_SELL_ETCBTN.SetActive(true);
                break;
            case 1:
                UI_W_NOTSELL.SetActive(false);
                UI_W_SELL.SetActive(true);
                UI_W_SELL_ETCBTN.SetActive(false);
                break;
        }
    }


    /// <summary>
    /// Shows only the inventory root for T_State and the page NUM_State inside it, then writes
    /// "page/total". For example, NUM_State 1 with three pages gives "2/3". Both indexes must lie
    /// inside their arrays. CheckRLBTN runs last so the arrows match the page just shown.
    /// </summary>
    void SetUI_Inven()
    {
        for (int i = 0; i < UI_INVEN_PARENT.Length; ++i)
        {
            UI_INVEN_PARENT[i].SetActive(false);
        }
        UI_INVEN_PARENT[T_State].SetActive(true);

        switch (T_State)
        {
            case 0:
                for (int i = 0; i < UI_INVEN_1.Length; ++i)
                {
                    UI_INVEN_1[i].SetActive(false);
                }

                UI_INVEN_1[NUM_State].SetActive(true);
                Label_BotNum.text = (NUM_State + 1) + "/" + UI_INVEN_1.Length;
                break;

            case 1:
                for (int i = 0; i < UI_INVEN_2.Length; ++i)
                {
                    UI_INVEN_2[i].SetActive(false);
                }

                UI_INVEN_2[NUM_State].SetActive(true);

                 Label_BotNum.text = (NUM_State + 1) + "/" + UI_INVEN_2.Length;
                break;

            case 2:
                 for (int i = 0; i < UI_INVEN_3.Length; ++i)
                 {
                     UI_INVEN_3[i].SetActive(false);
                 }

                 UI_INVEN_3[NUM_State].SetActive(true);

                 Label_BotNum.text = (NUM_State + 1) + "/" + UI_INVEN_3.Length;
                break;

            case 3:
                for (int i = 0; i < UI_INVEN_4.Length; ++i)
                {
                    UI_INVEN_4[i].SetActive(false);
                }

                UI_INVEN_4[NUM_State].SetActive(true);

                 Label_BotNum.text = (NUM_State + 1) + "/" + UI_INVEN_4.Length;
                break;
        }

        CheckRLBTN();
    }

    /// <summary>
    /// Marks the current top tab green and resets every other tab sprite to white.
    /// </summary>
    void SetUI_SpriteTop()
    {
        for (int i = 0; i < T_BTN_SPRITE.Length; ++i)
        {
            T_BTN_SPRITE[i].color = Color.white;
        }

        T_BTN_SPRITE[T_State].color = Color.green;
    }

    /// <summary>
    /// Activates only the category-button group belonging to the current tab.
    /// </summary>
    void SetUI_SetSideBtn()
    {
        for (int i = 0; i < UI_SIDE_BTN.Length; ++i)
        {
            UI_SIDE_BTN[i].SetActive(false);
        }

        UI_SIDE_BTN[T_State].SetActive(true);
    }

    /// <summary>
    /// Marks the current category green inside the current tab's sprite group. S_State must be a
    /// valid index into that group.
    /// </summary>
    void SetUI_Sprite_Side()
    {
        switch (T_State)
        {
            case 0:
                for (int i = 0; i < S_BTN_SPRITE_1.Length; ++i)
                {
                    S_BTN_SPRITE_1[i].color = Color.white;
                }

                S_BTN_SPRITE_1[S_State].color = Color.green;
                break;

            case 1:
                for (int i = 0; i < S_BTN_SPRITE_2.Length; ++i)
                {
                    S_BTN_SPRITE_2[i].color = Color.white;
                }

                S_BTN_SPRITE_2[S_State].color = Color.green;
                break;

            case 2:
                for (int i = 0; i < S_BTN_SPRITE_3.Length; ++i)
                {
                    S_BTN_SPRITE_3[i].color = Color.white;
                }

                S_BTN_SPRITE_3[S_State].color = Color.green;
                break;

            case 3:
                for (int i = 0; i < S_BTN_SPRITE_4.Length; ++i)
                {
                    S_BTN_SPRITE_4[i].color = Color.white;
                }

                S_BTN_SPRITE_4[S_State].color = Color.green;
                break;
        }
    }

    /// <summary>
    /// Hides the left arrow on the first page and the right arrow on the last page. toright and
    /// toleft do not clamp, so these arrows keep NUM_State inside 0..Length-1. With three pages,
    /// page 0 shows only Right and page 2 shows only Left.
    /// </summary>
    void CheckRLBTN()
    {
        if (NUM_State > 0)
        {
            BTN_LEFT.SetActive(true);
        }
        else
        {
            BTN_LEFT.SetActive(false);
        }

        switch (T_State)
        {
            case 0:
                if (NUM_State < UI_INVEN_1.Length-1)
                {
                    BTN_RIGHT.SetActive(true);
                }
                else
                {
                    BTN_RIGHT.SetActive(false);
                }
                break;

            case 1:
                if (NUM_State < UI_INVEN_2.Length-1)
                {
                    BTN_RIGHT.SetActive(true);
                }
                else
                {
                    BTN_RIGHT.SetActive(false);
                }
                break;

            case 2:
                if (NUM_State < UI_INVEN_3.Length-1)
                {
                    BTN_RIGHT.SetActive(true);
                }
                else
                {
                    BTN_RIGHT.SetActive(false);
                }
                break;

            case 3:
                if (NUM_State < UI_INVEN_4.Length-1)
                {
                    BTN_RIGHT.SetActive(true);
                }
                else
                {
                    BTN_RIGHT.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Redraws the tab highlight, the category highlight, the side group and the inventory page. It
    /// does not touch the info panels.
    /// </summary>
    void SetUI()
    {
        SetUI_SpriteTop();
        SetUI_Sprite_Side();
        SetUI_SetSideBtn();
        SetUI_Inven();
    }

    /// <summary>
    /// Keeps only the info panel for the current tab visible.
    /// </summary>
    void SetUI_Infor()
    {
        for (int i = 0; i < UI_INFOR.Length; ++i )
        {
            UI_INFOR[i].SetActive(false);
        }

        UI_INFOR[T_State].SetActive(true);
    }

    /// <summary>
    /// Changing tab resets category, page and item to 0; choosing the tab already shown does
    /// nothing. The weapon tab restores the animator, gun and panel for category 0. The skin tab
    /// starts on the equipped skin of category 0 instead of item 0. Both branches end by refreshing
    /// the header and playing a sound.
    /// </summary>
    void SelectTBTN(int t_num)
    {
        if (t_num != T_State)
        {
            T_State = t_num;

            S_State = 0;
            NUM_State = 0;
            NowSelectedNum = 0;
            SetUI();
            SetUI_Infor();

            if (t_num == 0)
            {
                ChangeAni();
                SetChangeGun_Object();
                Set_UI_Infor_Weapon();
            }
            else if(t_num == 1)
            {
                // The skin tab opens on the saved equipped skin of category 0, so the Equipped
                // button shows right away.
                NowSelectedNum = DataManager.Instance.gameData.SelectedSkin[S_State];
                SkinInven_[0] = NowSelectedNum; 
                SetChangeSkin_Object();
                Set_UI_Infor_Skin();
                SetUI();
                SetUI_Infor();
            }            

            ChanageLabelName();

            EffectManager.instance.AudioPlay(0);
        }
        else
        {

        }
    }

    /// <summary>
    /// Changes weapon category on the weapon tab. The item resets to 0, so the preview shows that
    /// category's equipped weapon, and the animator controller is swapped to match. Reselecting the
    /// current category does nothing.
    /// </summary>
    void SelectSBTN(int t_num)
    {
        if (t_num != S_State)
        {
            S_State = t_num;            
            NUM_State = 0;
            NowSelectedNum = 0;
            SetUI_SpriteTop();
            SetUI_Sprite_Side();
            SetUI_Inven();

            SetChangeGun_Object();
            ChangeAni();

            Set_UI_Infor_Weapon();

            ChanageLabelName();
            EffectManager.instance.AudioPlay(0);
        }
        else
        {

        }
    }

    /// <summary>
    /// Selecting a weapon entry previews its gun and redraws the panel. Reselecting the same index
    /// does nothing, which is why toupgrade_w calls the redraw steps directly instead of going
    /// through here.
    /// </summary>
    void SelectI_Btn(int t_num)
    {
        if (t_num != NowSelectedNum)
        {
            NowSelectedNum = t_num;
            SetUI_SpriteTop();
            SetUI_Sprite_Side();
            SetUI_Inven();
            SetChangeGun_Object();
            Set_UI_Infor_Weapon();
            EffectManager.instance.AudioPlay(0);
        }
        else
        {

        }
    }
    
    /// <summary>
    /// Advances a page without a bound check; it relies on CheckRLBTN hiding the right arrow on the
    /// last page.
    /// </summary>
    void toright()
    {
        NUM_State += 1;
        SetUI_Inven();
        EffectManager.instance.AudioPlay(0);
    }

    /// <summary>
    /// Goes back a page without a bound check; it relies on CheckRLBTN hiding the left arrow on
    /// page 0.
    /// </summary>
    void toleft()
    {
        NUM_State -= 1;
        SetUI_Inven();
        EffectManager.instance.AudioPlay(0);
    }

    /// <summary>
    /// Sends each of the six slots as {slot, skin index} from the preview array, reusing one array
    /// between sends. RequireReceiver makes Unity log an error if PlayerObject has no SetSkinOb
    /// handler.
    /// </summary>
    void SetChangeSkin_Object()
    {   
        int[] chagekind = new int[2];

        for (int i = 0; i < 6; ++i)
        {
            chagekind[0] = i;
            chagekind[1] = SkinInven_[i];

            PlayerObject.SendMessage("SetSkinOb", chagekind, SendMessageOptions.RequireReceiver);
        }
    }

    /// <summary>
    /// Sends {category, weapon number of the selected slot} to the weapon object. The number stays
    /// 0 if S_State is outside 0-3.
    /// </summary>
    void SetChangeGun_Object()
    {
        int[] chagekind = new int[2];
        chagekind[0] = S_State;
        chagekind[1] = 0;      

        switch (S_State)
        {
            case 0:
                
                chagekind[1] = DataManager.Instance.gameData.WeaponInven_1[NowSelectedNum].WeaponNum;
                break;
            case 1:

                chagekind[1] = DataManager.Instance.gameData.WeaponInven_2[NowSelectedNum].WeaponNum;
                break;
            case 2:

                chagekind[1] = DataManager.Instance.gameData.WeaponInven_3[NowSelectedNum].WeaponNum;
                break;
            case 3:

                chagekind[1] = DataManager.Instance.gameData.WeaponInven_4[NowSelectedNum].WeaponNum;
                break;

        }

        WeaponObject.SendMessage("SetGun_Setting", chagekind, SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// Each weapon category has its own animator controller, chosen by S_State.
    /// </summary>
    void ChangeAni()
    {     
        PlayerAni.runtimeAnimatorController =Ani_All[S_State];
    }


    /// <summary>
    /// Changes skin category. The item resets to 0 rather than to the equipped skin, and the
    /// animator, gun and preview model are left as they were. Reselecting the current category does
    /// nothing.
    /// </summary>
    void SelectSBTN_C(int t_num)
    {
        if (t_num != S_State)
        {
            S_State = t_num;
            NUM_State = 0;
            NowSelectedNum = 0;
            SetUI_SpriteTop();
            SetUI_Sprite_Side();
            SetUI_Inven();

            Set_UI_Infor_Skin();
            ChanageLabelName();
            EffectManager.instance.AudioPlay(0);
        }
        else
        {

        }
    }

    /// <summary>
    /// Previewing a skin writes it into preview slot S_State and re-sends all six slots without
    /// changing the saved SelectedSkin; only toselect_Skin equips. Reselecting the same item does
    /// nothing.
    /// </summary>
    void Select_S_Btn(int s_num)
    {
        if (s_num != NowSelectedNum)
        {
            NowSelectedNum = s_num;
            SkinInven_[S_State] = s_num;
            SetChangeSkin_Object();
            SetUI_SpriteTop();
            SetUI_Sprite_Side();
            SetUI_Inven();
            Set_UI_Infor_Skin();
            EffectManager.instance.AudioPlay(0);
        }
        else
        {

        }
    }

    /// <summary>
    /// Pays out Price_W_Sell cached by the last weapon redraw, then closes the gap. Each entry
    /// after NowSelectedNum shifts down one slot and the slot it left is zeroed, so selling index 2
    /// of [A,B,C,D] leaves [A,B,D,0,...]. The loop reads up to index 99, so each WeaponInven array
    /// needs at least 100 entries. After saving, it selects slot 0, leaves sell mode and shows a
    /// message.
    /// </summary>
    void tosell_w()
    {
        DataManager.Instance.gameData.gold += Price_W_Sell;

        switch (S_State)
        {
            case 0:

                for (int i = NowSelectedNum; i < 99; ++i)
                {
                    DataManager.Instance.gameData.WeaponInven_1[i].WeaponNum
                        = DataManager.Instance.gameData.WeaponInven_1[i + 1].WeaponNum;

                    DataManager.Instance.gameData.WeaponInven_1[i].Lv
                        = DataManager.Instance.gameData.WeaponInven_1[i + 1].Lv;

                    DataManager.Instance.gameData.WeaponInven_1[i].Grade
                        = DataManager.Instance.gameData.WeaponInven_1[i + 1].Grade;


                    DataManager.Instance.gameData.WeaponInven_1[i + 1].WeaponNum = 0;
                    DataManager.Instance.gameData.WeaponInven_1[i + 1].Lv = 0;
                    DataManager.Instance.gameData.WeaponInven_1[i + 1].Grade = 0;                    
                }
                break;
            case 1:

                for (int i = NowSelectedNum; i < 99; ++i)
                {
                    DataManager.Instance.gameData.WeaponInven_2[i].WeaponNum
                        = DataManager.Instance.gameData.WeaponInven_2[i + 1].WeaponNum;

                    DataManager.Instance.gameData.WeaponInven_2[i].Lv
                        = DataManager.Instance.gameData.WeaponInven_2[i + 1].Lv;

                    DataManager.Instance.gameData.WeaponInven_2[i].Grade
                        = DataManager.Instance.gameData.WeaponInven_2[i + 1].Grade;


                    DataManager.Instance.gameData.WeaponInven_2[i + 1].WeaponNum = 0;
                    DataManager.Instance.gameData.WeaponInven_2[i + 1].Lv = 0;
                    DataManager.Instance.gameData.WeaponInven_2[i + 1].Grade = 0;
                }
                break;
            case 2:

                for (int i = NowSelectedNum; i < 99; ++i)
                {
                    DataManager.Instance.gameData.WeaponInven_3[i].WeaponNum
                        = DataManager.Instance.gameData.WeaponInven_3[i + 1].WeaponNum;

                    DataManager.Instance.gameData.WeaponInven_3[i].Lv
                        = DataManager.Instance.gameData.WeaponInven_3[i + 1].Lv;

                    DataManager.Instance.gameData.WeaponInven_3[i].Grade
                        = DataManager.Instance.gameData.WeaponInven_3[i + 1].Grade;


                    DataManager.Instance.gameData.WeaponInven_3[i + 1].WeaponNum = 0;
                    DataManager.Instance.gameData.WeaponInven_3[i + 1].Lv = 0;
                    DataManager.Instance.gameData.WeaponInven_3[i + 1].Grade = 0;
                }
                break;
            case 3:

                for (int i = NowSelectedNum; i < 99; ++i)
                {
                    DataManager.Instance.gameData.WeaponInven_4[i].WeaponNum
                        = DataManager.Instance.gameData.WeaponInven_4[i + 1].WeaponNum;

                    DataManager.Instance.gameData.WeaponInven_4[i].Lv
                        = DataManager.Instance.gameData.WeaponInven_4[i + 1].Lv;

                    DataManager.Instance.gameData.WeaponInven_4[i].Grade
                        = DataManager.Instance.gameData.WeaponInven_4[i + 1].Grade;


                    DataManager.Instance.gameData.WeaponInven_4[i + 1].WeaponNum = 0;
                    DataManager.Instance.gameData.WeaponInven_4[i + 1].Lv = 0;
                    DataManager.Instance.gameData.WeaponInven_4[i + 1].Grade = 0;
                }
                break;


        }

        DataManager.Instance.SaveData();

        // The sell button is hidden on slot 0, so the sold index is nonzero. That makes this call
        // a real change that redraws the panel for the equipped weapon.
        SelectI_Btn(0);
        tox_weaponsell();
        EffectManager.instance.AudioPlay(1);
        EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(23), 1);
    }

    /// <summary>
    /// Charges the cached Price_W_Upgrade, so the panel must already show this weapon. It raises
    /// the selected entry's level by one, saves, and redraws step by step so stats and prices
    /// reflect the new level. With too little gold nothing changes apart from a failure sound and
    /// message.
    /// </summary>
    void toupgrade_w()
    {
        if (DataManager.Instance.gameData.gold >= Price_W_Upgrade)
        {
            DataManager.Instance.gameData.gold -= Price_W_Upgrade;

            switch (S_State)
            {
                case 0:
                    DataManager.Instance.gameData.WeaponInven_1[NowSelectedNum].Lv += 1;
                    break;
                case 1:
                    DataManager.Instance.gameData.WeaponInven_2[NowSelectedNum].Lv += 1;
                    break;
                case 2:
                    DataManager.Instance.gameData.WeaponInven_3[NowSelectedNum].Lv += 1;
                    break;
                case 3:
                    DataManager.Instance.gameData.WeaponInven_4[NowSelectedNum].Lv += 1;
                    break;
            }

            DataManager.Instance.SaveData();
                SetUI_SpriteTop();
            SetUI_Sprite_Side();
            SetUI_Inven();
            SetChangeGun_Object();
            Set_UI_Infor_Weapon();
            EffectManager.instance.AudioPlay(1);
            EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(21), 1);
        }
        else
        {
            EffectManager.instance.AudioPlay(2);
            EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(22), 2);
        }
        
    }

    /// <summary>
    /// Same flow as toupgrade_w for skins: it charges the cached price_s_upgrade_ and raises the
    /// level in the SkinLv array of the current category. The Set_UI_Infor_Skin call then reprices
    /// for the next level and hides Upgrade at the cap.
    /// </summary>
    void toupgrade_s()
    {
        if (DataManager.Instance.gameData.gold >= price_s_upgrade_)
        {
            DataManager.Instance.gameData.gold -= price_s_upgrade_;

            switch (S_State)
            {
                case 0:
                    DataManager.Instance.gameData.SkinLv_1[NowSelectedNum] += 1;
                    break;
                case 1:
                    DataManager.Instance.gameData.SkinLv_2[NowSelectedNum] += 1;
                    break;
                case 2:
                    DataManager.Instance.gameData.SkinLv_3[NowSelectedNum] += 1;
                    break;
                case 3:
                    DataManager.Instance.gameData.SkinLv_4[NowSelectedNum] += 1;
                    break;
                case 4:
                    DataManager.Instance.gameData.SkinLv_5[NowSelectedNum] += 1;
                    break;
            }

            DataManager.Instance.SaveData();
            SetUI_SpriteTop();
            SetUI_Sprite_Side();
            SetUI_Inven();
            Set_UI_Infor_Skin();
            EffectManager.instance.AudioPlay(1);
            EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(21), 1);
        }
        else
        {
            EffectManager.instance.AudioPlay(2);
            EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(22), 2);
        }
    }

    /// <summary>
    /// Price_S_Buy_Type picks the currency: 0 spends gold, 1 spends gems, and other values do
    /// nothing. A purchase marks the skin owned in the current category, saves, re-sends the
    /// preview skins and redraws, so Equip and Upgrade replace Buy. Gold and gem shortfalls show
    /// different info texts.
    /// </summary>
    void buy_s()
    {
        switch (Price_S_Buy_Type)
        {
            case 0:
                if (DataManager.Instance.gameData.gold >= price_s_buy_)
                {
                    DataManager.Instance.gameData.gold -= price_s_buy_;

                    switch (S_State)
                    {
                        case 0:
                            DataManager.Instance.gameData.SkinHave_1[NowSelectedNum] = true;
                            break;
                        case 1:
                            DataManager.Instance.gameData.SkinHave_2[NowSelectedNum] = true;
                            break;
                        case 2:
                            DataManager.Instance.gameData.SkinHave_3[NowSelectedNum] = true;
                            break;
                        case 3:
                            DataManager.Instance.gameData.SkinHave_4[NowSelectedNum] = true;
                            break;
                        case 4:
                            DataManager.Instance.gameData.SkinHave_5[NowSelectedNum] = true;
                            break;
                    }

                    DataManager.Instance.SaveData();
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(25), 1);

                    SetChangeSkin_Object();
                    SetUI_SpriteTop();
                    SetUI_Sprite_Side();
                    SetUI_Inven();
                    Set_UI_Infor_Skin();
                }
                else
                {
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(22), 2);
                }
                break;
            case 1:
                if (DataManager.Instance.gameData.gem >= price_s_buy_)
                {
                    DataManager.Instance.gameData.gem -= price_s_buy_;

                    switch (S_State)
                    {
                        case 0:
                            DataManager.Instance.gameData.SkinHave_1[NowSelectedNum] = true;
                            break;
                        case 1:
                            DataManager.Instance.gameData.SkinHave_2[NowSelectedNum] = true;
                            break;
                        case 2:
                            DataManager.Instance.gameData.SkinHave_3[NowSelectedNum] = true;
                            break;
                        case 3:
                            DataManager.Instance.gameData.SkinHave_4[NowSelectedNum] = true;
                            break;
                        case 4:
                            DataManager.Instance.gameData.SkinHave_5[NowSelectedNum] = true;
                            break;
                    }

                    DataManager.Instance.SaveData();
                    EffectManager.instance.AudioPlay(1);
                    EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(25), 1);

                    SetChangeSkin_Object();
                    SetUI_SpriteTop();
                    SetUI_Sprite_Side();
                    SetUI_Inven();
                    Set_UI_Infor_Skin();
                }
                else
                {
                    EffectManager.instance.AudioPlay(2);
                    EffectManager.instance.SystemMessage(DataTableManager.Instance.GetInfortextData(24), 2);
                }
                break;
        }
    }

    void CheckUpgradeBtn_Skin()
    {

    }
}
