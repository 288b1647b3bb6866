/*
 * Shows one skin slot of an equipment grid and forwards its clicks. SETUI reads the category from
 * Equipment_Script.instance.S_State, takes slot num's level and ownership from the saved game
 * data, and sets the frame, tint, sprite, lock and level label. Start runs it first, and each
 * later enable runs it again. Events that match the chosen trigger reach Send, which passes num by
 * SendMessage; clicks also need ACTIVE_BUTTON.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_Skin : MonoBehaviour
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
    public GameObject LockOb;

    public UISprite Sprite_Item;
    public UISprite Sprite_Color;
    public UILabel Label_Plus;

    /// <summary>
    /// Recomputed by each SETUI run; only OnClick checks it, so hover, press and double-click
    /// triggers fire regardless of its value.
    /// </summary>
    public bool ACTIVE_BUTTON = false;
    bool FirstRun = false;
    /// <summary>
    /// A field, so a category that matches no case leaves it at its previous value.
    /// </summary>
    bool Haveit = false;

    void SETUI()
    {
        // Lv acts as the category's slot count: only slots with num below it get a sprite. Outside
        // categories 0 to 4 it stays 0, which blanks every slot.
        int Lv = 0;
        int Plus = 0;
        string str = string.Empty;
        switch (Equipment_Script.instance.S_State)
        {
            case 0:
                Lv = 35;
                str = "C_S_" + num;
                Plus = Singleton<DataManager>.Instance.gameData.SkinLv_1[num];
                if (Singleton<DataManager>.Instance.gameData.SkinHave_1[num])
                {
                    Haveit = true;
                }
                else
                {
                    Haveit = false;
                }
                break;
            case 1:
                Lv = 53;
                str = "C_H_" + num;
                Plus = Singleton<DataManager>.Instance.gameData.SkinLv_2[num];
                if (Singleton<DataManager>.Instance.gameData.SkinHave_2[num])
                {
                    Haveit = true;
                }
                else
                {
                    Haveit = false;
                }
                break;
            // Example: Lv is 1 here, so slot 0 shows C_FA_0, while slot 1 shows None and cannot be
            // clicked.
            case 2:
                Lv = 1;
                str = "C_FA_" + num;
                Plus = Singleton<DataManager>.Instance.gameData.SkinLv_3[num];
                if (Singleton<DataManager>.Instance.gameData.SkinHave_3[num])
                {
                    Haveit = true;
                }
                else
                {
                    Haveit = false;
                }
                break;
            case 3:
                Lv = 5;
                str = "C_B_" + num;
                Plus = Singleton<DataManager>.Instance.gameData.SkinLv_4[num];
                if (Singleton<DataManager>.Instance.gameData.SkinHave_4[num])
                {
                    Haveit = true;
                }
                else
                {
                    Haveit = false;
                }
                break;
            case 4:
                Lv = 1;
                str = "C_F_" + num;
                Plus = Singleton<DataManager>.Instance.gameData.SkinLv_5[num];
                if (Singleton<DataManager>.Instance.gameData.SkinHave_5[num])
                {
                    Haveit = true;
                }
                else
                {
                    Haveit = false;
                }
                break;
        }
        //----------------------------------
        if (num == Singleton<DataManager>.Instance.gameData.SelectedSkin[Equipment_Script.instance.S_State])
        {
            // The frame marks the skin saved as chosen for this category, separate from the green
            // in-menu pick.
            FrameOb.SetActive(true);
        }
        else
        {
            FrameOb.SetActive(false);
        }
   
     //----------------------------------
        if(num == Equipment_Script.instance.NowSelectedNum)
        {
            // The slot picked in Equipment_Script turns green and cannot be clicked, so clicking
            // it again sends nothing.
            Sprite_Color.color = Color.green;
            ACTIVE_BUTTON = false;
        }
        else
        {
            Sprite_Color.color = Color.white;
            ACTIVE_BUTTON = true;
        }

        //------------------------------------
        if(Lv > num)
        {
            Sprite_Item.spriteName = str;
        }
        else
        {
            // This step comes after the tint step, so it overrides that step's ACTIVE_BUTTON for
            // out-of-range slots.
            Sprite_Item.spriteName = "None";
            ACTIVE_BUTTON = false;
        }

        //--------------------------------------------
        if(Haveit)
        {
            // Ownership drives only the lock and the label, not ACTIVE_BUTTON, so a locked
            // in-range slot can still be clicked.
            Label_Plus.gameObject.SetActive(true);
            Label_Plus.text = "+" + Plus;
            LockOb.SetActive(false);
        }
        else
        {
            Label_Plus.gameObject.SetActive(false);
            LockOb.SetActive(true);
        }
    }


	/// <summary>
	/// Unity runs OnEnable before Start on first activation, so the first refresh happens here.
	/// FirstRun then lets later enables refresh.
	/// </summary>
	void Start () {
        mStarted = true;
        SETUI();
        FirstRun = true;
    }
    void OnEnable()
    {
        if (FirstRun)
            SETUI();
        // After Start, re-enabling replays the current highlight through OnHover.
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
            // The list includes the target itself and, by default, only active descendants.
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
