namespace AnimationOrTween
{
	/// <summary>
	/// Direction that Tween or Animation will be played
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// The values are signed so that Reverse and Forward are opposite numbers.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction: -1 means reverse and 1 means forward.
		/// </summary>
		DisableAfterReverse = -1,	// Object will be disabled if it's being played in reverse and finishes
		DoNotDisable = 0,			// Don't disable the game object
		DisableAfterForward = 1,	// Disable this if being played forwards and gets to the end
	}

	public enum EnableCondition
	{
		DoNothing = 0,			// Don't enable the object
		EnableThenPlay = 1,		// Enable the object and then play
	}

	/// <summary>
	/// Various trigger conditions that can be used in event functions
	/// </summary>
	public enum Trigger
	{
		OnClick			= 0,	// OnClick event
		OnHover			= 1,	// OnHover event (true, false) = (OnHoverTrue, OnHoverFalse)
		OnPress			= 2,	// OnPress event (true, false) = (OnPressTrue, OnPressFalse)
		OnHoverTrue		= 3,	// OnHover event (true only)
		OnHoverFalse	= 4,	// OnHover event (false only)
		OnPressTrue		= 5,	// OnPress event (true only)
		OnPressFalse	= 6,	// OnPress event (false only)
		OnActivate		= 7,	// OnActivate event (true, false) = (OnActivateTrue, OnActivateFalse)
		OnActivateTrue	= 8,	// OnActivate event (true only)
		OnActivateFalse	= 9,	// OnActivate event (false only)
		OnDoubleClick	= 10,	// OnDoubleClick event
		OnSelect		= 11,	// OnSelect event (true, false) = (OnSelectTrue, OnSelectFalse)
		OnSelectTrue	= 12,	// OnSelect event (true only)
		OnSelectFalse	= 13,	// OnSelect event (false only)
	};
}
