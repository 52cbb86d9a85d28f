/*
 * A checkbox group that switches to semiStyle while more than one index is selected, and back to a
 * saved copy of its style otherwise.
 */
using iGUI;
using UnityEngine;

public class iGUISemiCheckboxGroup : iGUICheckboxGroup
{
    public GUIStyle semiStyle;
    private GUIStyle originalStyle;
    private bool usingSemiStyle;

    public override void refreshRect()
    {
        base.refreshRect();
        // The copy is only refreshed while the semi style is off, so semiStyle is never saved as
        // the original.
        if (!usingSemiStyle)
        {
            originalStyle = new GUIStyle(style);
        }
    }

    protected override void beforeDraw()
    {
        base.beforeDraw();
        if (selectedIndexes.Count > 1)
        {
            usingSemiStyle = true;
            style = semiStyle;
        }
        else
        {
            usingSemiStyle = false;
            style = originalStyle;
        }
    }
}
