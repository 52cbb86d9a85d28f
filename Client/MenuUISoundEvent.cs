using System;

/// <summary>
/// Contains the possible Sound events in any given UI element. 
/// </summary>
[Flags]
public enum MenuUISoundEvent {
	/// <summary>
	/// No sound will play.
	/// </summary>
	None	= 0x00,
	/// <summary>
	/// Sound is played when the mouse cursor is hovering over an valid element.
	/// </summary>
	Hover	= 0x01,
    /// <summary>
    /// Sound is played when the mouse cursor clicks on a valid element.
    /// </summary>
	Click	= 0x02
};
