/*
 * Builds the order panels of the Game scene under iGUICode_Game's root: the action bar over the
 * centre of the bottom panel holds the panel of each order mode (move, attack, flight deck,
 * sensors, special orders, formation), one of which shows while its mode is on; the launch
 * queues show over the map.
 */
using UnityEngine;
using iGUI;

public static class GameOrderPanelsView
{
    public static void Build(iGUIRoot root)
    {
        ViewHelper.Add<iGUIScrollView>(root, "flightDeckLaunchQueuesScrollView", 430, 44, 300, 150);

        iGUIPanel bar = ViewHelper.Add<iGUIPanel>(root, "actionBarPanel", 280, 376, 710, 224);
        BuildMovementPanel(bar);
        BuildBattlePanel(bar);
        BuildFlightDeck(bar);
        BuildSensorsPanel(bar);
        BuildSpecialOrdersPanel(bar);
        BuildFormationPanel(bar);
    }

    /// <summary>
    /// Heights (six) or depths (seven) on the left, speeds (stopped and five more) in the middle,
    /// the route options on the right.
    /// </summary>
    private static void BuildMovementPanel(iGUIPanel bar)
    {
        iGUIPanel panel = ViewHelper.Add<iGUIPanel>(bar, "movementPanel", 0, 0, 710, 224);
        ViewHelper.Add<iGUIButton>(panel, "moveCloseBtn", 676, 4, 30, 26, "X");
        iGUIContainer planner = ViewHelper.Add<iGUIContainer>(panel, "movePlannerContainer", 4, 4, 660, 216);

        ViewHelper.Add<iGUIPanel>(planner, "moveHeightBackgroundPnl", 0, 0, 80, 216);
        iGUIStyleContainer heights = ViewHelper.Add<iGUIStyleContainer>(planner, "moveHeightContainer", 0, 0, 80, 216);
        for (int i = 0; i < 6; i++)
        {
            ViewHelper.Add<iGUIToggleButton>(heights, "moveHeightTglBtn", 0, i * 36, 80, 34);
        }
        ViewHelper.Add<iGUIPanel>(planner, "moveDepthBackgroundPnl", 0, 0, 80, 216);
        iGUIStyleContainer depths = ViewHelper.Add<iGUIStyleContainer>(planner, "moveDepthContainer", 0, 0, 80, 216);
        for (int i = 0; i < 7; i++)
        {
            ViewHelper.Add<iGUIToggleButton>(depths, "moveHeightTglBtn", 0, i * 30, 80, 28);
        }
        iGUIContainer altitude = ViewHelper.Add<iGUIContainer>(planner, "moveAltitudeContainer", 84, 0, 80, 216);
        ViewHelper.Add<iGUILabel>(altitude, "moveAltitudeLbl", 0, 0, 80, 24);

        // The six speed toggles come first: the code reads them as the panel's first items.
        iGUIPanel speeds = ViewHelper.Add<iGUIPanel>(planner, "moveSpeedPanel", 180, 0, 300, 216);
        for (int i = 0; i < 6; i++)
        {
            ViewHelper.Add<iGUIToggleButton>(speeds, "moveSpeedTglBtn", 4 + i * 49, 4, 45, 34);
        }
        ViewHelper.Add<iGUIImage>(speeds, "moveSpeedIndicatorImg", 100, 60, 100, 100);
        ViewHelper.Add<iGUILabel>(speeds, "moveSpeedLbl", 50, 170, 200, 20);
        ViewHelper.Add<iGUILabel>(speeds, "moveSpeedTypeLbl", 50, 192, 200, 20);

        ViewHelper.Add<iGUIToggleButton>(planner, "moveWaypointToggleBtn", 490, 0, 170, 30, "Waypoints");
        ViewHelper.Add<iGUIButton>(planner, "moveReturnToBaseBtn", 490, 36, 170, 30, "Return to base");
        ViewHelper.Add<iGUIButton>(planner, "moveReturnToFormationBtn", 490, 72, 170, 30, "Return to formation");
        ViewHelper.Add<iGUIToggleButton>(planner, "moveShowAllWaypointsTglBtn", 490, 108, 170, 30, "Show waypoints");
        ViewHelper.Add<iGUIToggleButton>(planner, "moveShowRangesTglBtn", 490, 144, 170, 30, "Show ranges");
    }

    /// <summary>
    /// Weapon orders and engagement strength (three each), the attack options, the weapons to
    /// choose from and the chosen one.
    /// </summary>
    private static void BuildBattlePanel(iGUIPanel bar)
    {
        iGUIPanel panel = ViewHelper.Add<iGUIPanel>(bar, "battlePanel", 0, 0, 710, 224);
        ViewHelper.Add<iGUIButton>(panel, "battleCloseBtn", 676, 4, 30, 26, "X");
        iGUIContainer planner = ViewHelper.Add<iGUIContainer>(panel, "battlePlannerContainer", 4, 4, 660, 216);

        iGUIContainer orders = ViewHelper.Add<iGUIContainer>(planner, "btlPnlWeaponOrdersContainer", 0, 0, 240, 30);
        iGUIContainer strength = ViewHelper.Add<iGUIContainer>(planner, "btlPnlEngagementStrengthContainer", 0, 36, 240, 30);
        string[] orderTexts = { "Free", "Defend", "Hold" };
        string[] strengthTexts = { "Minimal", "Normal", "Overkill" };
        for (int i = 0; i < orderTexts.Length; i++)
        {
            ViewHelper.Add<iGUIToggleButton>(orders, "btlPnlWeaponOrderTglBtn", i * 80, 0, 78, 30, orderTexts[i]);
            ViewHelper.Add<iGUIToggleButton>(strength, "btlPnlEngagementStrengthTglBtn", i * 80, 0, 78, 30, strengthTexts[i]);
        }
        ViewHelper.Add<iGUIToggleButton>(planner, "btlPnlCloseAndEngageTglBtn", 0, 72, 118, 30, "Close in");
        ViewHelper.Add<iGUIToggleButton>(planner, "battleIdentifyToggleBtn", 122, 72, 118, 30, "Identify");
        ViewHelper.Add<iGUIToggleButton>(planner, "battleTargetGroupToggleBtn", 0, 108, 118, 30, "Target group");
        iGUIGridContainer2 abilities = ViewHelper.Add<iGUIGridContainer2>(planner, "btlPnlWeaponAbilitiesGrdContainer", 122, 108, 118, 30);
        ViewHelper.AddChild<iGUIToggleButton>(abilities, "btlPnlWeaponAbilitiesBearingTglBtn", 0, 0, 118, 30, "Bearing");

        iGUIScrollViewAutoSize weapons = ViewHelper.Add<iGUIScrollViewAutoSize>(planner, "btlPnlWeaponsScrollView", 250, 0, 300, 216);
        ViewHelper.Add<iGUIUnitEquipmentContainer>(weapons, "btlPnWeaponsContainer", 0, 0, 280, 216);
        ViewHelper.Add<iGUIButtonWeapon>(planner, "btlPnlSelectedWeaponBtn", 560, 0, 100, 60);
        ViewHelper.Add<iGUIButton>(planner, "btlPnlSelectedWeaponClearBtn", 560, 64, 100, 26, "Clear");
    }

    /// <summary>
    /// The hangar with its filters, the chosen aircraft's data and loads, the launch queue with
    /// the launch speed and height.
    /// </summary>
    private static void BuildFlightDeck(iGUIPanel bar)
    {
        iGUIContainer container = ViewHelper.Add<iGUIContainer>(bar, "flightDeckContainer", 0, 0, 710, 224);
        iGUIContainer panel = ViewHelper.Add<iGUIContainer>(container, "flightDeckPanel", 0, 0, 710, 224);
        ViewHelper.Add<iGUIButton>(panel, "flightDeckCloseBtn", 676, 4, 30, 26, "X");

        ViewHelper.Add<iGUIDropDownList>(panel, "flightDeckFilterTypeDrpDwnLst", 4, 4, 90, 26);
        ViewHelper.Add<iGUIDropDownList>(panel, "flightDeckFilterRoleDrpDwnLst", 98, 4, 90, 26);
        ViewHelper.Add<iGUIToggleButton>(panel, "flightDeckFilterReadyTglBtn", 192, 4, 26, 26);
        iGUIScrollView hangar = ViewHelper.Add<iGUIScrollView>(panel, "flightDeckHangarScrollView", 4, 34, 214, 186);
        ViewHelper.Add<iGUIHangarContainer>(hangar, "flightDeckHangarContainer", 0, 0, 194, 186);

        string[] data = { "flightDeckCarriedUnitName", "flightDeckCarriedUnitHealth", "flightDeckCarriedUnitTimeUntilReady", "flightDeckCarriedUnitRange" };
        for (int i = 0; i < data.Length; i++)
        {
            ViewHelper.Add<iGUIButtonData>(panel, data[i], 224, 4 + i * 28, 200, 26);
        }
        iGUIScrollView loads = ViewHelper.Add<iGUIScrollView>(panel, "flightDeckWeaponLoadsScrollView", 224, 118, 200, 70);
        ViewHelper.Add<iGUICheckboxGroup>(loads, "flightDeckWeaponLoadsCheckboxGrp", 0, 0, 30, 70).isSingleSelect = true;
        ViewHelper.Add<iGUICheckboxGroup>(loads, "flightDeckWeaponLoadsChkGrp", 30, 0, 150, 70).isSingleSelect = true;
        ViewHelper.Add<iGUIScrollView>(panel, "flightDeckWeaponLoadWeapons", 224, 190, 200, 30).layout = iGUILayout.Vertical;
        ViewHelper.Add<iGUIButton>(panel, "flightDeckWeaponLoadRange", 428, 118, 60, 26);
        ViewHelper.Add<iGUIButton>(panel, "flightDeckWeaponLoadStealth", 428, 148, 60, 26);
        ViewHelper.Add<iGUIButton>(panel, "flightDeckWeaponLoadTime", 428, 178, 60, 26);

        ViewHelper.Add<iGUIButton>(panel, "flightDeckQueueBtn", 428, 4, 60, 50, "Queue");
        iGUIScrollView queue = ViewHelper.Add<iGUIScrollView>(panel, "flightDeckLaunchQueueScrollView", 492, 34, 180, 110);
        ViewHelper.Add<iGUIGridContainer2>(queue, "flightDeckLaunchQueueContainer", 0, 0, 160, 110);
        iGUIPanel speed = ViewHelper.Add<iGUIPanel>(panel, "flightDeckSpeedPanel", 492, 148, 214, 34);
        ViewHelper.Add<iGUIIntHorizontalSlider>(speed, "flightDeckSpeedSlider", 0, 0, 140, 34);
        ViewHelper.Add<iGUILabel>(speed, "flightDeckSpeedLabel", 144, 0, 70, 34);
        iGUIPanel elevation = ViewHelper.Add<iGUIPanel>(panel, "flightDeckElevationPanel", 492, 186, 214, 34);
        ViewHelper.Add<iGUIIntHorizontalSlider>(elevation, "flightDeckElevationSlider", 0, 0, 140, 34);
        ViewHelper.Add<iGUILabel>(elevation, "flightDeckElevationLabel", 144, 0, 70, 34);
    }

    /// <summary>
    /// The selected units' sensors, and the chosen sensor's data and switches.
    /// </summary>
    private static void BuildSensorsPanel(iGUIPanel bar)
    {
        iGUIPanel panel = ViewHelper.Add<iGUIPanel>(bar, "sensorsPanel", 0, 0, 710, 224);
        ViewHelper.Add<iGUIButton>(panel, "sensorsPanelCloseBtn", 676, 4, 30, 26, "X");
        iGUIScrollView sensors = ViewHelper.Add<iGUIScrollView>(panel, "sensorsPanelScrollView", 4, 4, 300, 216);
        ViewHelper.Add<iGUIGridContainer>(sensors, "sensorsPanelSensorsGridContainer", 0, 0, 280, 216);

        iGUIContainer info = ViewHelper.Add<iGUIContainer>(panel, "sensorsPanelInfoContainer", 310, 4, 360, 216);
        ViewHelper.Add<iGUIButton>(info, "sensorsPanelSensorNameBtn", 0, 0, 360, 26);
        ViewHelper.Add<iGUIButtonData>(info, "sensorsPanelSensorHealthBtn", 0, 30, 118, 26);
        ViewHelper.Add<iGUILabelData>(info, "sensorsPanelReadyTimeLbl", 121, 30, 118, 26);
        ViewHelper.Add<iGUIButtonData>(info, "sensorsPanelMaxRangeBtn", 242, 30, 118, 26);
        iGUIPanel detect = ViewHelper.Add<iGUIPanel>(info, "sensorPanelDetectContainer", 0, 60, 360, 26);
        ViewHelper.Add<iGUILabel>(detect, "sensorsPanelDetectAircraftLbl", 0, 0, 118, 26);
        ViewHelper.Add<iGUILabel>(detect, "sensorsPanelDetectShipLbl", 121, 0, 118, 26);
        ViewHelper.Add<iGUILabel>(detect, "sensorsPanelDetectSubmarineLbl", 242, 0, 118, 26);
        string[] switches = { "Active", "Deployed", "DeployedDeep" };
        string[] buttons = { "sensorsPanelActivateBtn", "sensorsPanelDeployBtn", "sensorsPanelDeployDeepBtn" };
        string[] texts = { "Activate", "Deploy", "Deploy deep" };
        for (int i = 0; i < switches.Length; i++)
        {
            iGUIContainer row = ViewHelper.Add<iGUIContainer>(info, "sensorsPanel" + switches[i] + "Container", 0, 92 + i * 32, 360, 30);
            ViewHelper.Add<iGUIToggleButton>(row, "sensorsPanel" + switches[i] + "ToggleBtn", 0, 0, 30, 30);
            ViewHelper.Add<iGUIButton>(row, buttons[i], 34, 0, 160, 30, texts[i]);
        }
    }

    /// <summary>
    /// The special weapons to choose from, and a tab each for mines, sonobuoys and jamming.
    /// </summary>
    private static void BuildSpecialOrdersPanel(iGUIPanel bar)
    {
        iGUIPanel panel = ViewHelper.Add<iGUIPanel>(bar, "specialOrdersPanel", 0, 0, 710, 224);
        ViewHelper.Add<iGUIButton>(panel, "specialOrdersCloseBtn", 676, 4, 30, 26, "X");
        iGUIContainer weapons = ViewHelper.Add<iGUIContainer>(panel, "specialOrdersBarContainer", 4, 4, 300, 216);
        ViewHelper.Add<iGUIGridContainer>(weapons, "specialOrdersGridContainer", 0, 0, 300, 216);

        iGUITabPanel tabs = ViewHelper.Add<iGUITabPanel>(panel, "specialOrdersTabGroup", 310, 4, 360, 216);
        // A new tab panel holds two sample tabs; the special orders have their own three, in the order the code counts them.
        while (tabs.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(tabs.transform.GetChild(0).gameObject);
        }
        tabs.titles.Clear();
        iGUIContainer mines = ViewHelper.AddChild<iGUIContainer>(tabs, "specialOrdersMineTab", 0, 30, 360, 186, "Mines");
        AddChoice(mines, "specialOrdersMineDropAllCheckboxGrp", 0, "Single mine", "Minefield");
        iGUIContainer sonobuoys = ViewHelper.AddChild<iGUIContainer>(tabs, "specialOrdersSonobuoyTab", 0, 30, 360, 186, "Sonobuoys");
        AddChoice(sonobuoys, "specialOrdersActivateOnDeployCheckboxGrp", 0, "Active", "Passive");
        AddChoice(sonobuoys, "specialOrdersDeployDepthCheckboxGrp", 70, "Deep", "Shallow");
        iGUIContainer jamming = ViewHelper.AddChild<iGUIContainer>(tabs, "specialOrdersJammingTab", 0, 30, 360, 186, "Jamming");
        iGUIContainer jammers = ViewHelper.Add<iGUIContainer>(jamming, "specialOrdersJammingContainer", 0, 0, 360, 110);
        ViewHelper.Add<iGUIToggleButton>(jammers, "specialOrdersRadarDegradationToggleBtn", 0, 0, 200, 30, "Radar degradation");
        ViewHelper.Add<iGUIToggleButton>(jammers, "specialOrdersCommunicationDegradationToggleBtn", 0, 36, 200, 30, "Communication degradation");
        ViewHelper.Add<iGUIToggleButton>(jammers, "specialOrdersRadarDistortionToggleBtn", 0, 72, 200, 30, "Radar distortion");
        // The jammers' container opens and closes with its tab, so its Enable comes each time the tab opens.
        jammers.enabled = false;
        iGUIEnableAction open = jamming.gameObject.AddComponent<iGUIEnableAction>();
        open.targets = new iGUIElement[] { jammers };
        jamming.onEnable = new iGUIAction[] { open };
        iGUIDisableAction close = jamming.gameObject.AddComponent<iGUIDisableAction>();
        close.targets = new iGUIElement[] { jammers };
        jamming.onDisable = new iGUIAction[] { close };
    }

    private static void AddChoice(iGUIContainer tab, string variableName, float y, params string[] options)
    {
        iGUICheckboxGroup group = ViewHelper.Add<iGUICheckboxGroup>(tab, variableName, 0, y, 360, 60);
        group.isSingleSelect = true;
        for (int i = 0; i < options.Length; i++)
        {
            group.addOption(options[i], i == 0);
        }
    }

    /// <summary>
    /// The formation editor: its formations, the picture of the chosen one with grid and zoom, the
    /// chosen position's unit, role, type and offsets, revert and apply.
    /// </summary>
    private static void BuildFormationPanel(iGUIPanel bar)
    {
        iGUIPanel panel = ViewHelper.Add<iGUIPanel>(bar, "formationPanel", 0, 0, 710, 224);
        ViewHelper.Add<iGUIButton>(panel, "formationCloseBtn", 676, 4, 30, 26, "X");
        ViewHelper.Add<iGUILabel>(panel, "formationPanelGroupNameLbl", 4, 4, 200, 26);
        ViewHelper.Add<iGUIDropDownList>(panel, "formationPanelDropDownList", 208, 4, 200, 26);
        ViewHelper.Add<iGUIButton>(panel, "formationPanelNewBtn", 412, 4, 60, 26, "New");
        ViewHelper.Add<iGUIButton>(panel, "formationPanelSaveBtn", 476, 4, 60, 26, "Save");
        ViewHelper.Add<iGUIButton>(panel, "formationPanelDeleteBtn", 540, 4, 60, 26, "Delete");
        ViewHelper.Add<iGUIImage>(panel, "formationGridImg", 4, 34, 300, 186);
        ViewHelper.Add<iGUIToggleButton>(panel, "formationPanelGridTglBtn", 308, 34, 30, 26);
        ViewHelper.Add<iGUIIntHorizontalSlider>(panel, "formationPanelZoomSlider", 308, 64, 30, 150);
        ViewHelper.Add<iGUIDropDownList>(panel, "formationPanelPositionDrpDwnLst", 344, 34, 200, 26);
        ViewHelper.Add<iGUIDropDownList>(panel, "formationPanelUnitDrpDwnLst", 344, 64, 200, 26);
        ViewHelper.Add<iGUIDropDownList>(panel, "formationPanelRoleDrpDwnLst", 344, 94, 200, 26);
        ViewHelper.Add<iGUIDropDownList>(panel, "formationPanelTypeDrpDwnLst", 344, 124, 200, 26);
        ViewHelper.Add<iGUILabel>(panel, "formationPanelOffsetLbl", 344, 154, 120, 26);
        ViewHelper.Add<iGUINumberField>(panel, "formationPanelOffsetRightTxtField", 468, 154, 80, 26);
        ViewHelper.Add<iGUINumberField>(panel, "formationPanelOffsetForwardTxtField", 552, 154, 80, 26);
        iGUIContainer revertApply = ViewHelper.Add<iGUIContainer>(panel, "formationPanelRevertApplyContainer", 344, 186, 200, 30);
        ViewHelper.Add<iGUIButton>(revertApply, "formationPanelRevertBtn", 0, 0, 96, 30, "Revert");
        ViewHelper.Add<iGUIButton>(revertApply, "formationPanelApplyBtn", 100, 0, 96, 30, "Apply");
    }
}
