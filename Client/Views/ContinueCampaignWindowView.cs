/*
 * Builds the "ContinueCampaignWindow" smart object (iGUISmartPrefab_ContinueCampaignWindow): the
 * campaigns played so far and below them their missions; on the right the chosen mission's name
 * and picture, the difficulty choice, its description and objectives; the play and close buttons.
 */
using UnityEngine;
using iGUI;

public static class ContinueCampaignWindowView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.AddMenuWindow(parent);
        ViewHelper.Add<iGUILabel>(window, "headerLbl", 10, 0, 600, 30);

        iGUIPanel campaigns = ViewHelper.Add<iGUIPanel>(window, "campaignsPnl", 10, 40, 250, 270);
        ViewHelper.Add<iGUIStyleScrollview>(campaigns, "campaignsScrollView", 5, 5, 238, 258).layout = iGUILayout.Vertical;
        iGUIPanel scenarios = ViewHelper.Add<iGUIPanel>(window, "scenariosPnl", 10, 320, 250, 280);
        ViewHelper.Add<iGUIStyleScrollview>(scenarios, "scenariosScrollView", 5, 5, 238, 268).layout = iGUILayout.Vertical;

        ViewHelper.Add<iGUILabel>(window, "scenarioNameLbl", 270, 40, 386, 28);
        ViewHelper.Add<iGUIImage>(window, "scenarioPreviewImg", 270, 72, 386, 110);

        iGUIPanel skill = ViewHelper.Add<iGUIPanel>(window, "sideAndSkillPanel", 270, 188, 386, 110);
        ViewHelper.Add<iGUILabel>(skill, "skillHeaderLbl", 5, 5, 180, 22);
        ViewHelper.AddChoice(skill, "skillLevelChkBxGrp", 5, 30, 180, 74, ViewHelper.Skills);

        iGUIPanel desc = ViewHelper.Add<iGUIPanel>(window, "descPanel", 270, 304, 386, 296);
        ViewHelper.AddText(desc, "descHeaderLbl", "descTextArea", 0, 150);
        ViewHelper.AddText(desc, "objHeaderLbl", "objTextArea", 155, 130);

        ViewHelper.Add<iGUIButton>(window, "playBtn", 270, 610, 180, 36);
    }
}
