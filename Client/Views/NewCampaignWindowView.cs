/*
 * Builds the "NewCampaignWindow" smart object (iGUISmartPrefab_NewCampaignWindow): the list of
 * campaigns on the left; on the right the chosen campaign's name and picture, the difficulty
 * choice and its description; the play and close buttons at the bottom.
 */
using UnityEngine;
using iGUI;

public static class NewCampaignWindowView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.AddMenuWindow(parent);
        ViewHelper.Add<iGUILabel>(window, "headerLbl", 10, 0, 600, 30);

        iGUIPanel campaigns = ViewHelper.Add<iGUIPanel>(window, "campaignsPnl", 10, 40, 250, 560);
        ViewHelper.Add<iGUIStyleScrollview>(campaigns, "campaignsScrollView", 5, 5, 238, 548).layout = iGUILayout.Vertical;

        ViewHelper.Add<iGUILabel>(window, "campaignNameLbl", 270, 40, 386, 28);
        ViewHelper.Add<iGUIImage>(window, "campaignPreviewImg", 270, 72, 386, 110);

        iGUIPanel skill = ViewHelper.Add<iGUIPanel>(window, "sideAndSkillPanel", 270, 188, 386, 110);
        ViewHelper.Add<iGUILabel>(skill, "skillHeaderLbl", 5, 5, 180, 22);
        ViewHelper.AddChoice(skill, "skillLevelChkBxGrp", 5, 30, 180, 74, ViewHelper.Skills);

        iGUIPanel desc = ViewHelper.Add<iGUIPanel>(window, "descPanel", 270, 304, 386, 296);
        ViewHelper.AddText(desc, "descHeaderLbl", "descTextArea", 0, 260);

        ViewHelper.Add<iGUIButton>(window, "playBtn", 270, 610, 180, 36);
    }
}
