/*
 * Restyles hangar unit buttons as the grid lays them out, giving each child the container's
 * background colour and giving carried-unit buttons the grid's overlay rect for their role
 * overlay, with their own overlay hidden.
 */
using UnityEngine;
using iGUI;

public class iGUIHangarContainer : iGUIGridContainer2
{
    public Color AircraftReadyColor = Color.green;
    public Color AircraftNotReadyColor = Color.red;

    protected override void overrideItemStyle(iGUIElement item)
    {
        if (overrideItemsStyle)
        {
            base.overrideItemStyle(item);

            item.backgroundColor = backgroundColor;

            if (item is iGUIButtonCarriedUnit)
            {
                iGUIButtonCarriedUnit it = item as iGUIButtonCarriedUnit;
                it.showOverlay = false;
                it.RoleOverlayRect = overlayRect;
            }
        }
    }
}
