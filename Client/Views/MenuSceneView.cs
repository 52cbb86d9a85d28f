/*
 * Builds the "Menu" scene: an iGUI root run by iGUICode_Menu. Left, the main buttons in the order
 * the code's pages follow (three page toggles, credits, quit); beside them the submenus, of which
 * one shows at a time; the version label at the bottom. The windows come as smart objects.
 */
using UnityEngine;
using iGUI;

public static class MenuSceneView
{
    public static void Build()
    {
        GameObject rootObject = new GameObject("MenuGUI");
        iGUIRoot root = rootObject.AddComponent<iGUIRoot>();
        root.codeTypeName = typeof(iGUICode_Menu).FullName;
        root.variableName = "menuRoot";

        iGUIContainer mainButtons = ViewHelper.Add<iGUIContainer>(root, "mainButtonsContainer", 40, 200, 240, 300);
        for (int i = 0; i < 3; i++)
        {
            ViewHelper.Add<iGUIToggleButton>(mainButtons, "mainButton", 0, i * 60, 240, 50);
        }
        ViewHelper.Add<iGUIButton>(mainButtons, "creditsButton", 0, 180, 240, 50);
        ViewHelper.Add<iGUIButton>(mainButtons, "quitButton", 0, 240, 240, 50);

        iGUIContainer subMenu = ViewHelper.Add<iGUIContainer>(root, "subMenuContainer", 300, 200, 240, 300);
        AddSubMenu(subMenu, "subMenuSingleplayerContainer", "spContinueCampaignBtn", "spNewCampaignBtn", "spSingleMissionBtn", "spLoadGameBtn", "spTutorialBtn");
        AddSubMenu(subMenu, "subMenuMultiplayerContainer", "mpCreateGameBtn", "mpJoinGameBtn");
        AddSubMenu(subMenu, "subMenuEncyclopediaContainer", "encUnitsBtn", "encWeaponsBtn", "encSensorsBtn", "encOtherBtn");
        AddSubMenu(subMenu, "subMenuContentContainer", "contentDLCBtn", "contentBattleSetsBtn");
        AddSubMenu(subMenu, "subMenuOptionsContainer", "optGraphicsBtn", "optAudioBtn", "optGameBtn", "optInputBtn");

        ViewHelper.Add<iGUILabel>(root, "versionLbl", 40, 760, 240, 24);
    }

    /// <summary>
    /// A submenu: its buttons one under another.
    /// </summary>
    private static void AddSubMenu(iGUIContainer subMenu, string variableName, params string[] buttons)
    {
        iGUIContainer container = ViewHelper.Add<iGUIContainer>(subMenu, variableName, 0, 0, 240, 300);
        for (int i = 0; i < buttons.Length; i++)
        {
            ViewHelper.Add<iGUIButton>(container, buttons[i], 0, i * 60, 240, 50);
        }
    }
}
