/*
 * Builds the "SingleMissionWindow" smart object (iGUISmartPrefab_SingleMissionWindow): the list of
 * scenarios on the left; on the right the chosen scenario's name and picture, the side and
 * difficulty choice and its description and objectives; the play and close buttons at the bottom.
 */
using UnityEngine;
using iGUI;

public static class SingleMissionWindowView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.AddMenuWindow(parent);
        ViewHelper.Add<iGUILabel>(window, "headerLbl", 10, 0, 600, 30);

        iGUIPanel scenarios = ViewHelper.Add<iGUIPanel>(window, "scenariosPnl", 10, 40, 250, 560);
        ViewHelper.Add<iGUIStyleScrollview>(scenarios, "scenariosScrollView", 5, 5, 238, 548).layout = iGUILayout.Vertical;

        ViewHelper.Add<iGUILabel>(window, "scenarioNameLbl", 270, 40, 386, 28);
        ViewHelper.Add<iGUIImage>(window, "scenarioPreviewImg", 270, 72, 386, 110);

        iGUIPanel sideAndSkill = ViewHelper.Add<iGUIPanel>(window, "sideAndSkillPanel", 270, 188, 386, 110);
        ViewHelper.Add<iGUILabel>(sideAndSkill, "allianceHeaderLbl", 5, 5, 180, 22);
        iGUIContainer alliances = ViewHelper.Add<iGUIContainer>(sideAndSkill, "alliencesContainer", 5, 30, 180, 74);
        ViewHelper.Add<iGUIToggleButton>(alliances, "allienceNatoBtn", 0, 0, 180, 34, Language.Get("UI_ALLIANCE_NATO"));
        ViewHelper.Add<iGUIToggleButton>(alliances, "allienceRussiaBtn", 0, 38, 180, 34, Language.Get("UI_ALLIANCE_RUSSIA"));
        ViewHelper.Add<iGUILabel>(sideAndSkill, "skillHeaderLbl", 195, 5, 180, 22);
        ViewHelper.AddChoice(sideAndSkill, "skillLevelChkBxGrp", 195, 30, 180, 74, ViewHelper.Skills);

        iGUIPanel desc = ViewHelper.Add<iGUIPanel>(window, "descPanel", 270, 304, 386, 296);
        ViewHelper.AddText(desc, "descHeaderLbl", "descTextArea", 0, 150);
        ViewHelper.AddText(desc, "objHeaderLbl", "objTextArea", 155, 130);

        ViewHelper.Add<iGUIButton>(window, "playBtn", 270, 610, 180, 36);
    }
}
