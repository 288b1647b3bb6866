/*
 * Shows one weapon inventory slot and forwards its clicks. SETUI picks the inventory list for
 * category S_State and reads slot num's weapon id and level. It then shows either an empty slot or
 * the weapon sprite, its +level and its rarity stars. Start runs it first, and later enables run
 * it again. Matching events reach Send, which passes num by SendMessage; clicks also need
 * ACTIVE_BUTTON, which is true only for filled slots.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_Weapon : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        OnDoubleClick,
    }
    public int num;

    public GameObject StarOb;
    public GameObject FrameOb;

    public UISprite Sprite_Item;
    public UISprite Sprite_Color;
    public UILabel Label_Plus;

    /// <summary>
    /// Set only from the weapon id in SETUI. The selection tint does not change it, so the selected
    /// slot stays clickable.
    /// </summary>
    public bool ACTIVE_BUTTON;

    bool FirstRun = false;
    void SETUI()
    {
        // Num stays 0 when S_State is not 0 to 3, so such categories show every slot as empty.
        int Num = 0;
        int Lv = 0;

        switch (Equipment_Script.instance.S_State)
        {
            case 0:
                Num = Singleton<DataManager>.Instance.gameData.WeaponInven_1[num].WeaponNum;
                Lv =  Singleton<DataManager>.Instance.gameData.WeaponInven_1[num].Lv;
                break;
            case 1:
                Num = Singleton<DataManager>.Instance.gameData.WeaponInven_2[num].WeaponNum;
                Lv = Singleton<DataManager>.Instance.gameData.WeaponInven_2[num].Lv;
                break;
            case 2:
                Num = Singleton<DataManager>.Instance.gameData.WeaponInven_3[num].WeaponNum;
                Lv = Singleton<DataManager>.Instance.gameData.WeaponInven_3[num].Lv;
                break;
            case 3:
                Num = Singleton<DataManager>.Instance.gameData.WeaponInven_4[num].WeaponNum;
                Lv = Singleton<DataManager>.Instance.gameData.WeaponInven_4[num].Lv;
                break;
        }

        //------------------------------
        if (Num == 0)
        {
            // Weapon id 0 marks an empty slot: no label, no stars, sprite G_0, and no click.
            Label_Plus.text = string.Empty;
            ACTIVE_BUTTON = false;
            StarOb.SetActive(false);
            Sprite_Item.spriteName = "G_0";
        }
        else
        {
            // Example: category 1 with weapon id 7 gives the sprite G_1_7.
            Sprite_Item.spriteName = "G_" + Equipment_Script.instance.S_State + "_" + Num;
            Label_Plus.text = "+" + Lv;
            ACTIVE_BUTTON = true;
            StarOb.SetActive(true);
            int Rarity = 0;
            switch (Equipment_Script.instance.S_State)
            {
                case 0:
                    // Rarity is read from the reference table of the same category, indexed by
                    // weapon id rather than by slot.
                    Rarity = DataTableManager.Instance.refWeapon_1[Num].ITEM_RARITY;
                    break;
                case 1:
                    Rarity = DataTableManager.Instance.refWeapon_2[Num].ITEM_RARITY;
                    break;
                case 2:
                    Rarity = DataTableManager.Instance.refWeapon_3[Num].ITEM_RARITY;
                    break;
                case 3:
                    Rarity = DataTableManager.Instance.refWeapon_4[Num].ITEM_RARITY;
                    break;
            }
            // SendMessage without options requires a SetStar receiver on StarOb; otherwise Unity
            // logs an error.
            StarOb.SendMessage("SetStar", Rarity);
        }
        //------------------------------
        if (Equipment_Script.instance.NowSelectedNum == num)
        {
            Sprite_Color.color = Color.green;
        }
        else
        {
            Sprite_Color.color = Color.white;
        }
    }

    /// <summary>
    /// OnEnable runs before Start on first activation, so the first refresh happens here, and
    /// FirstRun then lets later enables refresh.
    /// </summary>
    void Start()
    {
        mStarted = true;
        SETUI();
        FirstRun = true;
    }
    void OnEnable()
    {
        if (FirstRun)
            SETUI();

        // Replays the current highlight through OnHover, but only after Start has set mStarted.
        if(mStarted){OnHover(UICamera.IsHighlighted(gameObject));}
    }
    void OnHover(bool isOver)
    {
        if (enabled)
        {
            if ((isOver && trigger == Trigger.OnMouseOver) ||
                (!isOver && trigger == Trigger.OnMouseOut))
            {
                Send();
            }
        }
    }

    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            if ((isPressed && trigger == Trigger.OnPress) ||
                (!isPressed && trigger == Trigger.OnRelease))
            {
                Send();
            }
        }
    }

    void OnSelect(bool isSelected)
    {
        // Deselection always counts as a pointer-out; selection counts as a hover only under the
        // controller scheme.
        if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
        {
            OnHover(isSelected);
        }
    }

    void OnClick()
    {
       
        if (enabled && trigger == Trigger.OnClick && ACTIVE_BUTTON)
        {
            Send();
        }
        else
        {
        }
    }

    void OnDoubleClick()
    {
        if (enabled && trigger == Trigger.OnDoubleClick)
        {
            Send();
        }
    }

    public GameObject target;
    public string functionName;
    public Trigger trigger;
    public bool includeChildren = false;
    bool mStarted = false;
    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;

        // The fallback is kept in the field, so later sends use it too.
        if (target == null) target = gameObject;

        if (includeChildren)
        {
            // The list includes the target itself and, by default, only active descendants. Each
            // one gets functionName with num, and objects without a receiver are ignored.
            Transform[] transforms = target.GetComponentsInChildren<Transform>();

            for (int i = 0, imax = transforms.Length; i < imax; ++i)
            {
                Transform trans = transforms[i];
                trans.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
        }
    }
}
