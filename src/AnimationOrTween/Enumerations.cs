/*
 * Plain enums with no logic of their own: trigger kinds, play direction, and enable and disable
 * conditions.
 */
namespace AnimationOrTween
{
	public enum Trigger
	{
		 OnClick,
	     OnHover,
	     OnPress,
	     OnHoverTrue,
	     OnHoverFalse,
	     OnPressTrue,
	     OnPressFalse,
	     OnActivate,
	     OnActivateTrue,
	     OnActivateFalse,
	     OnDoubleClick,
	     OnSelect,
	     OnSelectTrue,
	     OnSelectFalse
	}

	public enum Direction
	{
		/// <summary>
		/// Reverse is -1, so Toggle becomes 0 and Forward 1 by sequence.
		/// </summary>
		Reverse = -1,
		Toggle,
		Forward,
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// The signs follow Direction: -1 reverse, 1 forward.
		/// </summary>
		DisableAfterReverse  = -1,
		DoNotDisable         =  0,
		DisableAfterForward  =  1,
	}
}
