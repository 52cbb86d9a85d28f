/*
 * Builds the "CreateGameWindow" smart object (iGUISmartPrefab_CreateGameWindow): the multiplayer
 * scenarios on the left; on the right the chosen one's name, picture, description and the sides it
 * has; the create and close buttons at the bottom, with the indicator shown while a lobby is made.
 */
using UnityEngine;
using iGUI;

public static class CreateGameWindowView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIWindow window = ViewHelper.AddMenuWindow(parent);
        ViewHelper.Add<iGUILabel>(window, "headerLbl", 10, 0, 290, 30, Language.Get("MAIN_MULTIPLAYER"));
        ViewHelper.Add<iGUILabel>(window, "pg1HeaderLbl", 310, 0, 300, 30);

        iGUIPanel scenarios = ViewHelper.Add<iGUIPanel>(window, "scenariosPnl", 10, 40, 250, 560);
        ViewHelper.Add<iGUIStyleScrollview>(scenarios, "scenariosScrollView", 5, 5, 238, 548).layout = iGUILayout.Vertical;

        ViewHelper.Add<iGUILabel>(window, "scenarioNameLbl", 270, 40, 386, 28);
        ViewHelper.Add<iGUIImage>(window, "scenarioPreviewImg", 270, 72, 386, 110);

        iGUIPanel desc = ViewHelper.Add<iGUIPanel>(window, "descPanel", 270, 188, 386, 300);
        ViewHelper.AddText(desc, "descHeaderLbl", "descTextArea", 0, 290);

        ViewHelper.Add<iGUILabel>(window, "alliancesHeaderLbl", 270, 494, 386, 22);
        iGUIContainer alliances = ViewHelper.Add<iGUIContainer>(window, "alliancesContainer", 270, 520, 386, 80);
        ViewHelper.Add<iGUIImage>(alliances, "allianceNatoImg", 0, 0, 180, 80, Language.Get("UI_ALLIANCE_NATO")).image = Resources.Load("GUI/Icons/NATO") as Texture;
        ViewHelper.Add<iGUIImage>(alliances, "allianceRussiaImg", 200, 0, 180, 80, Language.Get("UI_ALLIANCE_RUSSIA")).image = Resources.Load("GUI/Icons/RUSSIA") as Texture;

        ViewHelper.Add<iGUIButton>(window, "createGameBtn", 270, 610, 180, 36);
        ViewHelper.Add<iGUILoadingIndicator>(window, "loadingIndicator", 470, 610, 40, 36);
    }
}
