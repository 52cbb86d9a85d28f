/*
 * Builds the "DialogEntryItem" smart object: one entry of a dialog character's list, a label the
 * character's text is typed into.
 */
using UnityEngine;
using iGUI;

public static class DialogEntryItemView
{
    public static void Build(iGUIContainer parent)
    {
        parent.addElement<iGUILabel>(new Rect(0, 0, 1, 30));
    }
}
