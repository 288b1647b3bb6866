/*
 * A stage-select button. Each time it is enabled, it labels itself with Stage_Num and locks or
 * unlocks based on the highest stage cleared at the current difficulty. Pointer, touch and
 * keyboard events are matched against the chosen trigger. On a match, Send passes Stage_Num
 * through SendMessage to the target or to the target's whole hierarchy. Clicking a locked stage
 * plays sound 2 instead of sending.
 */
using UnityEngine;
[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonMessageStage : MonoBehaviour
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
	
	/// <summary>
	/// The stage this button stands for; it is also the argument sent with every message.
	/// </summary>
	public int Stage_Num;
	public UILabel Label_Stage;
	public GameObject BTN_GO;
	public GameObject BTN_LOCK;
	/// <summary>
	/// Set by SetButtonStage; only the OnClick path checks it.
	/// </summary>
	private bool ActiveStage = false;
	
	public UISprite[] Sprite_Mat;
	
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;
	
	/// <summary>
	/// Set in Start, so OnEnable skips the hover refresh on the first enable, which happens before
	/// Start runs.
	/// </summary>
	private bool mStarted = false;
	
	private void SetButtonStage()
	{
		Label_Stage.text = "" + Stage_Num;
		
		int ClearStage = 0;
		// Difficulty 0 to 4 picks which saved max-cleared value to use. Any other value leaves
		// ClearStage at 0, which unlocks only stage 1.
		switch(Select_Script.Difficult_Int)
		{
		case 0:
			ClearStage = Singleton<DataManager>.Instance.gameData.Maxstageclear;
			break;
		case 1:
			ClearStage = Singleton<DataManager>.Instance.gameData.Maxstageclear_normal;
			break;
		case 2:
			ClearStage = Singleton<DataManager>.Instance.gameData.Maxstageclear_hard;
			break;
		case 3:
			ClearStage = Singleton<DataManager>.Instance.gameData.Maxstageclear_hell;
			break;
		case 4:
			ClearStage = Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell;
			break;
		}
		
		
		// Stage n opens once stage n-1 is cleared. With ClearStage 4, stages 1 to 5 are open and
		// stage 6 is locked.
		if(ClearStage >= (Stage_Num -1))
		{
			BTN_GO.SetActive(true);
			BTN_LOCK.SetActive(false);
			ActiveStage = true;
		}
		else
		{
			BTN_GO.SetActive(false);
			BTN_LOCK.SetActive(true);
			ActiveStage = false;
		}
		
		
		// Every Sprite_Mat sprite is hidden each time the button is set up.
		for(int i = 0; i < Sprite_Mat.Length; i++)
		{
			Sprite_Mat[i].gameObject.SetActive(false);
		}
	}
	
	
	
	void Start () { mStarted = true; }
	/// <summary>
	/// The lock state is worked out again on every enable, so a change of difficulty or a newly
	/// cleared stage shows up when the menu is shown again.
	/// </summary>
	void OnEnable () { if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));  SetButtonStage(); }

	void OnHover (bool isOver)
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

	/// <summary>
	/// Mouse or touch events.
	/// </summary>

	void OnPress (bool isPressed)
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

	/// <summary>
	/// Keyboard and controller support.
	/// </summary>

	void OnSelect (bool isSelected)
	{
		// Deselection always counts as hover-out. Selection counts as hover-in only under the
		// controller scheme.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	/// <summary>
	/// When the click happens, figure out what the message should be.
	/// </summary>

	void OnClick ()
	{
		// Only this trigger is gated by ActiveStage; a locked stage plays sound 2 and sends
		// nothing.
		if (enabled && trigger == Trigger.OnClick) 
		{
			if(ActiveStage)
			{
				Send();
			}
			else
			{
				EffectManager.instance.AudioPlay(2);
			}
			return;
		}
	}

	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	/// <summary>
	/// Send a message to whatever objects are present.
	/// </summary>

	void Send ()
	{
		if (string.IsNullOrEmpty(functionName)) return;

		// With no target set, the message goes to this button's own object, and that object is
		// kept in target for later sends.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// GetComponentsInChildren includes the target itself, so the root object receives the
			// message too.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
 
			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				// With DontRequireReceiver, objects that lack a matching method are passed over
				// without an error.
				t.gameObject.SendMessage(functionName, Stage_Num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else 
		{
			target.SendMessage(functionName, Stage_Num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
