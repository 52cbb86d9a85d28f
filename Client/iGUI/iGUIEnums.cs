/*
 * Option sets chosen on iGUI elements for layout, image scaling, checkbox, tab, button, panel and
 * cursor styles, plus the loop and state values used by iGUITextureAnimation and the callback
 * delegate types that elements and animations invoke.
 */
using UnityEngine;


namespace iGUI
{
public enum iGUIImageScaleMode
{
	OriginalSize, ScaleAndFit, ScaleAndCrop, StretchToFill
}

public enum iGUICheckboxLayout
{
	Vertical, Horizontal
}

public enum iGUICheckboxType
{
	Toggle, Radio, BigCheck
}

public enum iGUITabType
{
	Black, Button
}


public enum iGUIDropDownListDirection
{
	Down, Up
}

public enum iGUIListDirection
{
	TopToBottom, BottomToTop, LeftToRight, RightToLeft
}

public enum iGUIPanelType
{
	GlassPanelBlack,
	GlassPanelBlue,
	Box,
	StaticSizeOnScreen
}

public enum iGUILoadingType
{
	Smooth, Stepped, Custom
}

public enum iGUIRotateDirection
{
	ClockWise, CounterClockWise
}

public enum iGUIMouseCursor
{
	Arrow,
	Text,
	ResizeVertical,
	ResizeHorizontal,
	Link,
	SlideArrow,
	ResizeUpRight,
	ResizeUpLeft,
	MoveArrow,
	RotateArrow,
	ScaleArrow
}


public enum iGUILayout
{
	Free, Vertical, Horizontal, 
	VerticalDense, HorizontalDense, VerticalDenseFromBottom, HorizontalDenseFromRight
}


public enum iGUIButtonType
{
	Button, 
	ButtonBigBlack, 
	ButtonBigGreen, 
	ButtonBigRed, 
	ButtonBigSilver, 
	ButtonBigYellow, 
	ButtonSmallBlack, 
	ButtonSmallBlue, 
	ButtonSmallLightBlue, 
	ButtonSmallRed, 
	ButtonSmallSilver,  
	ButtonSmallForward,
	ButtonSmallBack,
	ListItem,
	Filler
}


public enum iGUITabAlignment
{
	Left, Center, Right
}

public enum iGUITabVerticalAlignment
{
	Up, Middle, Down
}

public enum iGUITabPosition
{
	Up, Down
}


/// <summary>
/// Selects one of the four components of a Rect.
/// </summary>
public enum RectEnum
{
	Width, Height, Left, Top
}


public enum iGUIKnobControlType
{
	PointAt, PhysicalRotate, VerticalSlider, HorizontalSlider
}

/// <summary>
/// In iGUITextureAnimation, Stop also puts back the texture the animation replaced; in forward
/// (non-ping-pong) playback Pause keeps the last image showing, while RewindAndPause shows frame 0
/// before pausing.
/// </summary>
public enum iGUITextureAnimationLoopType
{
	Stop, // stop animation the first time it completes one full cycle
	Pause, // stop animation at last frame
	RewindAndPause, // rewind animation and pause at first frame (rewound frame 0)
	Loop // loop animation
}

public enum iGUITextureAnimationState
{
	/// <summary>
	/// Read through iGUITextureAnimation.state; play, pause and stop set it.
	/// </summary>
	Stopped, Paused, Playing
}


public enum AspectRatioFitStrategy
{
	ScaleUp,
	ScaleDown
}

public enum TooltipRenderStrategy
{
	Window,
	Plain
}


// delegates

public delegate UnityEngine.GUIContent iGUICustomContent( iGUIElement caller );

public delegate void iGUIEventCallback ( iGUIElement caller );

/// <summary>
/// Signature of the six callback fields on iGUITextureAnimation, each called with the animation
/// that raised it.
/// </summary>
public delegate void iGUIAnimationEventCallback( iGUITextureAnimation caller );

}
