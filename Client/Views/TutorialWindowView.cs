/*
 * Builds the "TutorialWindow" smart object (iGUISmartPrefab_TutorialWindow): the list of tutorials
 * on the left; on the right the chosen one's name, picture, description and objectives; the play
 * and close buttons at the bottom.
 */
using UnityEngine;
using iGUI;

public static class TutorialWindowView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.AddMenuWindow(parent);
        ViewHelper.Add<iGUILabel>(window, "headerLbl", 10, 0, 600, 30);

        iGUIPanel scenarios = ViewHelper.Add<iGUIPanel>(window, "scenariosPnl", 10, 40, 250, 560);
        ViewHelper.Add<iGUIStyleScrollview>(scenarios, "scenariosScrollView", 5, 5, 238, 548).layout = iGUILayout.Vertical;

        ViewHelper.Add<iGUILabel>(window, "scenarioNameLbl", 270, 40, 386, 28);
        ViewHelper.Add<iGUIImage>(window, "scenarioPreviewImg", 270, 72, 386, 110);

        iGUIPanel desc = ViewHelper.Add<iGUIPanel>(window, "descPanel", 270, 188, 386, 412);
        ViewHelper.AddText(desc, "descHeaderLbl", "descTextArea", 0, 200);
        ViewHelper.AddText(desc, "objHeaderLbl", "objTextArea", 205, 190);

        ViewHelper.Add<iGUIButton>(window, "playBtn", 270, 610, 180, 36);
    }
}
