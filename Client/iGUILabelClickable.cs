/*
 * Adds a left-click event to a label. A click needs a left-button press and a left-button release,
 * both while the mouse is over the label. It is then reported as the "Click" event and through an
 * optional callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public class iGUILabelClickable : iGUILabel
{
    [NonSerialized]
    [HideInInspector]
    public iGUIEventCallback clickCallback;

    [HideInInspector]
    public bool highlighted;

    private bool mousePressed;

    public iGUIAction[] onClick = new iGUIAction[0];

    /// <summary>
    /// The base call fills eventNames before "Click" is appended, so the list also includes the
    /// base label's events.
    /// </summary>
    public override List<string> getEventNames()
    {
        base.getEventNames();
        this.eventNames.Add("Click");
        return this.eventNames;
    }

    protected override void afterDraw()
    {
        base.afterDraw();

        Event e = Event.current;

        if (isMouseOver)
        {
            // Only records the press; the click itself fires on the matching release below.
            if (e.type == EventType.mouseDown && e.button == 0) //left click
            {
                mousePressed = true;
            }
        }

        if (mousePressed == true && isMouseOver)
        {
            if (e.type == EventType.mouseUp && e.button == 0)
            {
                triggerEvent("Click");

                if (clickCallback != null)
                {
                    clickCallback(this);
                }

                // Cleared after firing, so the next click needs a fresh press.
                mousePressed = false;
            }
        }

        if (e.type == EventType.mouseUp && e.button == 0)
        {
            mousePressed = false;
        }
    }    
}
