/*
 * Builds the "JoinGameWindow" smart object (iGUISmartPrefab_JoinGameWindow): the filter, the
 * column headers and the list of games found (JoinGameServerItem rows) on the left; on the right
 * the chosen game's scenario, picture, description and sides; the connect-by-address, join and
 * close buttons at the bottom, with the indicator shown while joining.
 */
using UnityEngine;
using iGUI;

public static class JoinGameWindowView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.AddMenuWindow(parent);
        ViewHelper.Add<iGUILabel>(window, "headerLbl", 10, 0, 600, 30);

        iGUIPanel filter = ViewHelper.Add<iGUIPanel>(window, "serverFilterPnl", 10, 40, 320, 40);
        ViewHelper.Add<iGUIDropDownList>(filter, "serverPrivacyFilterDrpDwnLst", 5, 5, 300, 28).labelWidth = 0;
        ViewHelper.Add<iGUILabel>(window, "serverNameLbl", 10, 86, 150, 22, "Host");
        ViewHelper.Add<iGUILabel>(window, "serverScenarioLbl", 170, 86, 160, 22, "Scenario");
        ViewHelper.Add<iGUIStyleScrollview>(window, "scenariosScrollView", 10, 112, 320, 488).layout = iGUILayout.Vertical;

        ViewHelper.Add<iGUILabel>(window, "scenarioNameLbl", 340, 40, 316, 28);
        ViewHelper.Add<iGUIImage>(window, "scenarioPreviewImg", 340, 72, 316, 110);
        ViewHelper.Add<iGUILabel>(window, "descHeaderLbl", 340, 188, 316, 22);
        iGUITextarea desc = ViewHelper.Add<iGUITextarea>(window, "descTextArea", 340, 214, 316, 260);
        desc.readOnly = true;
        desc.labelWidth = 0;
        ViewHelper.Add<iGUILabel>(window, "alliancesHeaderLbl", 340, 480, 316, 22);
        iGUIContainer alliances = ViewHelper.Add<iGUIContainer>(window, "alliancesContainer", 340, 506, 316, 80);
        ViewHelper.Add<iGUIImage>(alliances, "allianceNatoImg", 0, 0, 150, 80, Language.Get("UI_ALLIANCE_NATO")).image = Resources.Load("GUI/Icons/NATO") as Texture;
        ViewHelper.Add<iGUIImage>(alliances, "allianceRussiaImg", 166, 0, 150, 80, Language.Get("UI_ALLIANCE_RUSSIA")).image = Resources.Load("GUI/Icons/RUSSIA") as Texture;

        ViewHelper.Add<iGUIButton>(window, "connectIPBtn", 10, 610, 200, 36, "Connect to address");
        ViewHelper.Add<iGUIButton>(window, "joinGameBtn", 340, 610, 150, 36);
        ViewHelper.Add<iGUILoadingIndicator>(window, "loadingIndicator1", 490, 610, 36, 36);
    }
}
