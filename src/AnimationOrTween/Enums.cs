using UnityEngine;


public enum Binalar
{
   None,
   Kale,
   Balon,
   Okcu,
   Havan,
   Isinlama,
   Dondurucu
}

public enum Kaynak
{
    Altin,
    Kristal
}


namespace AnimationOrTween
{
	/// <summary>
	/// Which AnimationOrTween function to trigger when something happens.
	/// </summary>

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
		OnSelectFalse,
	}

	/// <summary>
	/// In which direction to play the animation on activation.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Values are signed so they can serve as a play direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to determine the state on.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Matches Direction: -1 disables after reverse play, 1 after forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do if the target game object is currently disabled.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		/// <summary>
		/// EnableThenPlay activates a disabled target before playing; DoNothing leaves it as is.
		/// </summary>
		EnableThenPlay,
	}
}


public enum AlertType
{
	None,
	Info,
	Question,
	Warning,
	Stars,
	Coin,
	Cristal,
	Archer
	
	
}

public enum MessageBoxType
{
	None,
	OkCancel,
	YesNo,
	OnlyOk,
	OnlyCancel, 
	Wait
	
	
}
