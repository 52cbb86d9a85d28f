/*
 * Builds the "GameLobbyPlayerItem" smart object (iGUISmartPrefab_GameLobbyPlayerItem): one row of
 * the lobby's player list, a panel with the player's picture, name and side choice (the list sits
 * right in the panel, which holds the row's code component).
 */
using UnityEngine;
using iGUI;

public static class GameLobbyPlayerItemView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIPanelClickable row = parent.addElement<iGUIPanelClickable>(new Rect(0, 0, 1, 40));
        row.variableName = "rootPanel";
        ViewHelper.Add<iGUIImage>(row, "playerImage", 4, 4, 32, 32);
        ViewHelper.Add<iGUILabel>(row, "playerNameLbl", 40, 4, 150, 32);
        ViewHelper.Add<iGUIDropDownList>(row, "allianceSelectDrpDwnLst", 195, 6, 115, 28).labelWidth = 0;
    }
}
