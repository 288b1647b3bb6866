/*
 * Shows one world-map node as current, cleared or locked by comparing num with the map reached
 * from Maxstageclear, and relays NGUI input events by SendMessage, passing num to functionName on
 * target. Start builds the display once, and OnEnable rebuilds it on later activations. Only the
 * click path also requires ACTIVE_BUTTON, which SETUI sets true for current and cleared nodes.
 */
using UnityEngine;


[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_Worldmap : MonoBehaviour
{
	/// <summary>
	/// Selects the single input event that calls Send; the trigger field defaults to OnClick.
	/// </summary>
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
    }

    /// <summary>
    /// Map index: it is compared with the cleared map, used to index MapData_Manager, and passed as
    /// the SendMessage argument.
    /// </summary>
    public int num;
    public GameObject UnLockOb;
    public GameObject LockOb;
    public GameObject NameOb;
    public GameObject LineOb;
    public GameObject Rippleob;
    public UISprite[] Sprite_Star;
    public UISprite Sprite_Circle;
    public UISprite[] Sprite_Line;
    public UILabel Label_MapName;
    public bool ACTIVE_BUTTON = false;
    bool FirstRun = false;




    

    void SETUI()
    {

        int Stage = DataManager.Instance.gameData.Maxstageclear;
        // Integer division groups ten stages per map. For example, Maxstageclear 25 gives 2, so
        // node 2 is current, nodes 0 and 1 are cleared, and node 3 and up are locked.
        int StagetoMap = Stage / 10;

        if (num == StagetoMap)
        {            
            Sprite_Circle.color = Color.green;
            UnLockOb.SetActive(true);
            LockOb.SetActive(false);
            NameOb.SetActive(true);
            LineOb.SetActive(false);
            Rippleob.SetActive(true);
            ACTIVE_BUTTON = true;
            // num must be a valid index into MapData_Manager whenever the node is current or
            // cleared.
            Label_MapName.text = "" + Map_Manager.instance.MapData_Manager[num].MAPNAME;

        }
        else if (num < StagetoMap)
        {
            Sprite_Circle.color = Color.white;
            UnLockOb.SetActive(true);
            LockOb.SetActive(false);
            NameOb.SetActive(true);
            LineOb.SetActive(true);
            Rippleob.SetActive(false);
            ACTIVE_BUTTON = true;
            Label_MapName.text = "" + Map_Manager.instance.MapData_Manager[num].MAPNAME;

        }
        else
        {


            Sprite_Circle.color = Color.red;
            UnLockOb.SetActive(false);
            LockOb.SetActive(true);
            NameOb.SetActive(false);
            LineOb.SetActive(false);
            Rippleob.SetActive(false);

            // Locked nodes leave the label text as it was and ignore clicks.
            ACTIVE_BUTTON = false;
        }

    }
    void Start()
	{
        mStarted = true;

        SETUI();
        FirstRun = true;

    }

    void OnEnable()
	{
        // Unity calls OnEnable before Start on first activation, so FirstRun skips a duplicate
        // build there and lets only later re-enables refresh the node.
        if(FirstRun)
        {
            SETUI();
        }

        if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
	}


	/// <summary>
	/// Call the receiver's function.
	/// </summary>

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut))
			{
				Send();
			}
		}
	}

	/// <summary>
	/// Call the receiver's function.
	/// </summary>

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))
			{
				Send();
			}
		}
	}

	/// <summary>
	/// Call the receiver's function.
	/// </summary>

	void OnSelect (bool isSelected)
	{
		// Deselection always clears hover, while selection counts as hover only under the
		// controller scheme.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	/// <summary>
	/// Call the receiver's function.
	/// </summary>

	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick && ACTIVE_BUTTON)
		{
            
            Send();
		}
	}

    /// <summary>
    /// Call the receiver's function.
    /// </summary>

    void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
		{
			Send();
		}
	}

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren = false;
    bool mStarted = false;

    void Send ()
	{
		if (string.IsNullOrEmpty(functionName)) return;

		// A missing target falls back to this object and stays assigned for later sends.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// The result includes target itself, so its own receiver is called as well as its
			// children's.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
