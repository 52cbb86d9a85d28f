/*
 * Builds the "InfoUnitsGroupPanel" smart object (iGUISmartPrefab_InfoUnitsGroupPanel): one group of
 * the force lists, a panel as wide as the list with the group's select button on the left and the
 * grid its code fills with the group's unit buttons on the right.
 */
using UnityEngine;
using iGUI;

public static class InfoUnitsGroupPanelView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIAutoSizePanel panel = parent.addElement<iGUIAutoSizePanel>(new Rect(0, 0, 1, 44));
        panel.variableName = "rootPanel";
        ViewHelper.Add<iGUIToggleButton>(panel, "groupSelectBtn", 0, 0, 24, 44);
        // Right-aligned over the rest of the width (shares of the panel).
        iGUISelectedUnitsContainer units = panel.addElement<iGUISelectedUnitsContainer>(new Rect(1, 0, 0.88f, 44));
        units.variableName = "unitsContainer";
        units.itemsCount = new Vector2(6, 1);
    }
}
