/*
 * Registers with the engine what the client's code loads by name: every scene (in build order,
 * "Start" first), every smart object passed to addSmartObject (with the type of its code
 * component) and every asset passed to Resources.Load that a view builds or that is loaded without
 * a type (the sounds).
 */
using UnityEngine;
using iGUI;

public static class SceneRegistry
{
    /// <summary>
    /// The model file names of the data's unit classes (BattleSets/NWAC/UnitClasses.xml) and those
    /// DetectedUnit gives a detection not yet classified.
    /// </summary>
    private static readonly string[] UnitModels =
    {
        "airbase", "asm", "astute", "carrier", "fighter", "frigate", "helicopter", "mine", "sam_missile", "sonobuoy", "torpedo",
        "unknown", "unknownSurfaceSmall", "unknownSurfaceMedium", "unknownSurfaceLarge", "unknownFixedWing", "unknownFixedWingLarge",
        "unknownHeli", "unknownMissile", "unknownSubmarine", "unknownSunobuoy", "unknownLandInstallation"
    };

    public static void RegisterAll()
    {
        Engine.RegisterScene("Start", StartSceneView.Build);
        Engine.RegisterScene("Menu", MenuSceneView.Build);
        Engine.RegisterScene("Loading", LoadingSceneView.Build);
        Engine.RegisterScene("News", NewsSceneView.Build);
        Engine.RegisterScene("Dialog", DialogSceneView.Build);
        Engine.RegisterScene("Credits", CreditsSceneView.Build);
        Engine.RegisterScene("DemoEnd", DemoEndSceneView.Build);

        iGUIRoot.registerSmartObject("SingleMissionWindow", typeof(iGUISmartPrefab_SingleMissionWindow), SingleMissionWindowView.Build);
        iGUIRoot.registerSmartObject("NewCampaignWindow", typeof(iGUISmartPrefab_NewCampaignWindow), NewCampaignWindowView.Build);
        iGUIRoot.registerSmartObject("ContinueCampaignWindow", typeof(iGUISmartPrefab_ContinueCampaignWindow), ContinueCampaignWindowView.Build);
        iGUIRoot.registerSmartObject("TutorialWindow", typeof(iGUISmartPrefab_TutorialWindow), TutorialWindowView.Build);
        iGUIRoot.registerSmartObject("CreateGameWindow", typeof(iGUISmartPrefab_CreateGameWindow), CreateGameWindowView.Build);
        iGUIRoot.registerSmartObject("JoinGameWindow", typeof(iGUISmartPrefab_JoinGameWindow), JoinGameWindowView.Build);
        iGUIRoot.registerSmartObject("JoinGameServerItem", typeof(iGUISmartPrefab_JoinGameServerItem), JoinGameServerItemView.Build);
        iGUIRoot.registerSmartObject("GameLobbyWindow", typeof(iGUISmartPrefab_GameLobbyWindow), GameLobbyWindowView.Build);
        iGUIRoot.registerSmartObject("GameLobbyPlayerItem", typeof(iGUISmartPrefab_GameLobbyPlayerItem), GameLobbyPlayerItemView.Build);
        iGUIRoot.registerSmartObject("ConnectIPDialog", typeof(iGUISmartPrefab_ConnectIPDialog), ConnectIPDialogView.Build);
        iGUIRoot.registerSmartObject("OptionsWindow", typeof(iGUISmartPrefab_OptionsWindow), OptionsWindowView.Build);
        iGUIRoot.registerSmartObject("MessageBox", typeof(iGUISmartPrefab_MessageBox), MessageBoxView.Build);
        iGUIRoot.registerSmartObject("DialogCharacterItem", typeof(iGUISmart_DialogCharacterItem), DialogCharacterItemView.Build);
        iGUIRoot.registerSmartObject("DialogEntryItem", null, DialogEntryItemView.Build);

        // Game scene, its windows and prefabs
        Engine.RegisterScene("Game", GameSceneView.Build);

        iGUIRoot.registerSmartObject("QuickMenu", typeof(iGUISmartPrefab_QuickMenu), QuickMenuView.Build);
        iGUIRoot.registerSmartObject("WinLoseScreen", typeof(iGUISmartPrefab_WinLoseScreen), WinLoseScreenView.Build);
        iGUIRoot.registerSmartObject("InfoUnitsGroupPanel", typeof(iGUISmartPrefab_InfoUnitsGroupPanel), InfoUnitsGroupPanelView.Build);
        Engine.RegisterAsset("SmartObjects/BattleReportItemPrefab", BattleReportItemView.Build);
        Engine.RegisterAsset("Prefabs/Satelite/unit_selected", UnitSelectedView.Build);
        Engine.RegisterAsset("Prefabs/Satelite/MapExplosion", MapExplosionView.Build);
        foreach (string model in UnitModels)
        {
            string name = model;
            Engine.RegisterAsset("Prefabs/Satelite/" + name, () => SatMapIconView.Build(name));
            Engine.RegisterAsset("Prefabs/UnitsCoolView/" + name, () => CoolViewUnitView.Build(name));
        }
        foreach (string marker in new string[] { "waypoint", "map_marker" })
        {
            string name = marker;
            Engine.RegisterAsset("Prefabs/Satelite/" + name, () => SatMapIconView.Build(name));
        }

        // The sounds the code loads without a type: blank clips.
        foreach (string sound in new string[] { "Sounds/GUI/MenuHover", "Sounds/GUI/MenuClick", "Sounds/Dialog/bridge" })
        {
            string path = sound;
            Engine.RegisterAsset(path, () => new AudioClip { name = path });
        }
    }
}
