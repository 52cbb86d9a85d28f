/*
 * Draws a row of equal buttons, one per time compression factor, and lets the player pick one.
 * Buttons up to and including the selected one take their own color, and the rest take the
 * disabled color. refreshRect sizes the buttons and customDraw lays them out on each GUI pass.
 * Every change of selection, by a click or by the set, increase and decrease methods, goes through
 * setSelectedTimeCompressionIndex, which fires the TimeCompressionChange event and then the
 * optional callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using iGUI;

public class iGUIGameSpeed : iGUICustomElement
{
    /// <summary>
    /// -1 means nothing is selected; selectedTimeCompression then returns 0, as it does for any
    /// index outside the list.
    /// </summary>
    public int selectedTimeCompressionIndex = -1;
    public List<int> TimeCompressionFactors;
    public List<Color> TimeCompressionColors;
    // The color of the currently not selected compression steps
    public Color disabledTimeCompressionColor;
    public iGUIAction[] onTimeCompressionChange = new iGUIAction[0];
    
    public RectOffset itemsMargin;
    public GUIStyle itemsStyle;

    private Rect itemRect;

    /// <summary>
    /// Set from code only; called after the TimeCompressionChange event on each change of
    /// selection.
    /// </summary>
    [NonSerialized, HideInInspector]
    public iGUIEventCallback timeCompressionChangeCallback;
  
    public int selectedTimeCompression
    {
        get
        {
            if (selectedTimeCompressionIndex >= 0 &&
                selectedTimeCompressionIndex < TimeCompressionFactors.Count)
            {
                return TimeCompressionFactors[selectedTimeCompressionIndex];
            }
            else
            {
                return 0;
            }
        }
    }

    public override List<string> getEventNames()
    {
        base.getEventNames();
        eventNames.Add("TimeCompressionChange");
        return eventNames;
    }

    public override void refreshRect()
    {
        base.refreshRect();
        if (TimeCompressionFactors == null)
            return;
        int nrfactors = TimeCompressionFactors.Count;
        // Colors are padded with white so customDraw finds a color for every factor.
        while (TimeCompressionColors.Count < nrfactors)
            TimeCompressionColors.Add(Color.white);

        // Example: a rect 200 wide with 4 factors and margins of 2 and 2 gives 50 − 4 = 46 per
        // button, so each slot still takes 50 with its margins.
        itemRect = rect;
        itemRect.width /= nrfactors;
        itemRect.width -= itemsMargin.left + itemsMargin.right;
    }

    protected override void customDraw()
    {
        itemRect.x = rect.x;
		for (int i = 0; i < TimeCompressionFactors.Count; i++)
		{
			itemRect.x += itemsMargin.left;
		    if (i <= selectedTimeCompressionIndex)
		        GUI.color = TimeCompressionColors[i];
		    else
                GUI.color = disabledTimeCompressionColor;

            // label.tooltip serves as a format string, with the factor as {0}.
            string tooltip = string.Format(label.tooltip, TimeCompressionFactors[i]);
		    if (GUI.Button(itemRect, new GUIContent(string.Empty, tooltip), itemsStyle))
		    {
                setSelectedTimeCompressionIndex(i);
		    }
			itemRect.x += itemRect.width + itemsMargin.right;
		}
    }

    public void setSelectedTimeCompressionIndex(int i)
    {
        // Choosing the already selected index does nothing and raises no event.
        if (selectedTimeCompressionIndex != i)
        {
            selectedTimeCompressionIndex = i;
            triggerEvent("TimeCompressionChange");
            if (timeCompressionChangeCallback != null)
            {
                timeCompressionChangeCallback(this);
            }
        }
    }

    public void setSelectedTimeCompression(int compression)
    {
        for (int i = 0; i < TimeCompressionFactors.Count; i++)
        {
            if (TimeCompressionFactors[i] == compression)
            {
                setSelectedTimeCompressionIndex(i);
                return;
            }
        }
        // A compression of 0 that isn't in the list is accepted silently; any other missing value
        // is logged.
        if (compression != 0)
        {
            Debug.LogError("Unable to find index for time compression: " + compression);
        }
    }

    /// <summary>
    /// Stays at the last factor; from -1 it selects the first one, and decrease does nothing below
    /// index 1.
    /// </summary>
    public void increaseTimeCompression()
    {
        if (selectedTimeCompressionIndex < TimeCompressionFactors.Count - 1)
        {
            setSelectedTimeCompressionIndex(selectedTimeCompressionIndex + 1);
        }
    }

    public void decreaseTimeCompression()
    {
        if (selectedTimeCompressionIndex > 0)
        {
            setSelectedTimeCompressionIndex(selectedTimeCompressionIndex - 1);
        }
    }
}
