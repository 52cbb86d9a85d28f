/*
 * Builds the "JoinGameServerItem" smart object (iGUISmartPrefab_JoinGameServerItem): one row of
 * the join window's list, a clickable panel with the game's host and scenario.
 */
using UnityEngine;
using iGUI;

public static class JoinGameServerItemView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIPanelClickable row = parent.addElement<iGUIPanelClickable>(new Rect(0, 0, 1, 40));
        row.variableName = "rootPnl";
        ViewHelper.Add<iGUILabel>(row, "serverNameLbl", 4, 4, 150, 30);
        ViewHelper.Add<iGUILabel>(row, "serverScenarioLbl", 160, 4, 140, 30);
    }
}
