/*
 * A panel that fires a "Click" event and an optional callback when the left button is pressed and
 * released over it, and that can toggle a highlighted look by swapping its normal and on style
 * states.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using iGUI;


public class iGUIPanelClickable : iGUIPanel
{
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback clickCallback;

	[HideInInspector]
	public bool highlighted;

	public bool highlightWhenClicked;

	public iGUIAction[] onClick = new iGUIAction[0];

	private bool mousePressed;


	public override List<string> getEventNames()
	{
		// The base call fills eventNames, then "Click" is added so it can be bound like the
		// built-in events.
		base.getEventNames();
		eventNames.Add( "Click" );
		return eventNames;
	}

	protected override void afterDraw()
	{
		base.afterDraw();
		Event e = Event.current;

		if( isMouseOver && e.type == EventType.MouseDown && e.button == 0 )
		{
			mousePressed = true;
		}

		// A click needs both the press and the release over the panel; a press alone only sets
		// mousePressed.
		if( mousePressed && isMouseOver && e.type == EventType.MouseUp && e.button == 0)
		{
			triggerEvent( "Click" );
			if( clickCallback != null )
			{
				clickCallback( this );
			}
			mousePressed = false;
			if( highlightWhenClicked )
			{
				setHightlighted( !highlighted );
			}
		}
		else if( e.type == EventType.MouseUp && e.button == 0 )
		{
			mousePressed = false;
		}
	}

	public void setStyle( String styleName )
	{
		style = getCopyStyle( styleName );
	}

	public void setHightlighted( bool highlight )
	{
		if( highlighted == highlight )
			return;			
		highlighted = highlight;

		// The current states are copied first because the next three assignments overwrite them;
		// swapping a second time restores the original look.
		var normal = new GUIStyleState { background = style.normal.background, textColor = style.normal.textColor };
		var hover = new GUIStyleState { background = style.hover.background, textColor = style.hover.textColor };
		var active = new GUIStyleState { background = style.active.background, textColor = style.active.textColor };

		style.normal = style.onNormal;
		style.hover = style.onHover;
		style.active = style.onActive;

		style.onNormal = normal;
		style.onHover = hover;
		style.onActive = active;
	}

	public override void refreshStyle()
	{
		base.refreshStyle();
		// The base refresh resets the style, so the flag is cleared and the swap is applied again
		// to the fresh style.
		if( highlighted )
		{
			highlighted = false;
			setHightlighted( true );
		}
	}
}
