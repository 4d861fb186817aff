using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the target if it's disabled when the tween is triggered
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// When to disable the target after the tween has played
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The -1 and 1 values mirror Direction.Reverse and Direction.Forward, so the two enums
		/// agree by integer value.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Which way should the tween animation play?
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Different types of actions that can trigger the tween event
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Members are numbered implicitly, so inserting one renumbers every later member.
		/// </summary>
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
		OnSelectFalse,
	}
}
