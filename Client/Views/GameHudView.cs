/*
 * Builds the HUD of the Game scene under iGUICode_Game's root: first the mouse handlers of the
 * satellite map and the small view under everything else; along the top the clock, the game speed,
 * the weather of the selected unit and the map's scale; down the left the objectives, the unit
 * messages and the chat; the event ticker on the right; along the bottom the minimap, the selection
 * with the selected unit's or detection's information and the action buttons, the small view and
 * the toolbox of the info panel; the info panel itself (own forces, detections, game log, settings)
 * on the right.
 */
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public static class GameHudView
{
    public static void Build(iGUIRoot root)
    {
        iGUIContainer satelliteMap = ViewHelper.Add<iGUIContainer>(root, "satelliteMapMouseHandler", 0, 0, 1280, 800);
        // The small view's handler, over the bottom right panel's small view; the two swap their rects when the views swap.
        ViewHelper.Add<iGUIContainer>(root, "smallGameViewMouseHandler", 1000, 610, 270, 150);

        iGUIPanel top = ViewHelper.Add<iGUIPanel>(root, "topPanel", 0, 0, 1280, 36);
        ViewHelper.Add<iGUIGameClock>(top, "gameClock1", 10, 4, 220, 28);
        iGUIGameSpeed speed = ViewHelper.Add<iGUIGameSpeed>(top, "gameSpeed", 240, 4, 300, 28);
        speed.TimeCompressionFactors = new List<int> { 1, 5, 10, 20, 60 };
        speed.TimeCompressionColors = new List<Color> { Color.white, Color.white, Color.white, Color.white, Color.white };
        speed.disabledTimeCompressionColor = Color.gray;
        string[] weather = { "temperature", "wind", "seaState", "cloud", "light" };
        for (int i = 0; i < weather.Length; i++)
        {
            iGUIPanel panel = ViewHelper.Add<iGUIPanel>(top, weather[i] + "Panel", 560 + i * 100, 4, 96, 28);
            ViewHelper.Add<iGUILabelData>(panel, weather[i] + "Lbl", 0, 0, 96, 28);
        }
        // The map's scale: the length on the map of the image's width, in km over nm right of it.
        // It sits in the bottom left corner of the map's view, in shares of it (iGUI places an
        // element at its share of the room its container leaves), where the code puts it when the
        // views swap.
        iGUIContainer measurer = ViewHelper.Add<iGUIContainer>(satelliteMap, "measurerContainer", 0.01f, 0.97f, 0.1f, 0.05f);
        CalculateDistanceFromScreen scale = new GameObject("CalculateDistanceFromScreen").AddComponent<CalculateDistanceFromScreen>();
        scale.Mask = 1 << LayerMask.NameToLayer("SatelliteMap");
        scale.Image = ViewHelper.Add<iGUIImage>(measurer, "measurerImg", 0, 0, 0.5f, 1);
        scale.LabelKm = ViewHelper.Add<iGUILabel>(measurer, "measurerKMLbl", 1, 0, 0.5f, 0.5f);
        scale.LabelNm = ViewHelper.Add<iGUILabel>(measurer, "measurerNmLbl", 1, 1, 0.5f, 0.5f);

        // The rows of the tickers and lists lie one under another; hidden ones take no place.
        ViewHelper.Add<iGUIObjectivesTicker>(root, "objectivesTicker", 10, 44, 400, 120).layout = iGUILayout.VerticalDense;
        ViewHelper.Add<iGUIUnitMessageListBox>(root, "unitMessagesLstBx", 10, 170, 400, 180);
        // The chat, taken as part of the map, stays left of the order panels.
        iGUIContainer chat = ViewHelper.Add<iGUIContainer>(root, "chatContainer", 10, 360, 260, 200);
        ViewHelper.Add<iGUIChatListBox>(chat, "chatListBox", 0, 0, 260, 166);
        ViewHelper.Add<iGUITextfield>(chat, "chatTextField", 0, 170, 260, 30);
        ViewHelper.Add<iGUIEventTicker>(root, "eventTicker", 870, 44, 400, 200).layout = iGUILayout.Vertical;

        BuildBottomPanel(root);
        BuildInfoPanel(root);
    }

    /// <summary>
    /// The bottom panel: minimap left; in the centre the selection and what is selected, the
    /// group panel of the formation mode and the action buttons; the small view and the toolbox
    /// right.
    /// </summary>
    private static void BuildBottomPanel(iGUIRoot root)
    {
        iGUIContainer bottom = ViewHelper.Add<iGUIContainer>(root, "bottomPanel", 0, 600, 1280, 200);

        iGUIContainer left = ViewHelper.Add<iGUIContainer>(bottom, "bottomPanelLeftMouseHandler", 0, 0, 280, 200);
        iGUIContainer minimap = ViewHelper.Add<iGUIContainer>(left, "minimapPanel", 10, 10, 260, 180);
        ViewHelper.Add<iGUIMiniMap>(minimap, "miniMap1", 0, 0, 260, 180).EventIcon = Resources.Load("GUI/Icons/MinimapEvent", typeof(Texture2D)) as Texture2D;

        iGUIContainer center = ViewHelper.Add<iGUIContainer>(bottom, "bottomPanelCenterMouseHandler", 280, 0, 710, 200);
        iGUIPanel centerPanel = ViewHelper.Add<iGUIPanel>(center, "centerPanel", 0, 0, 710, 200);

        iGUIContainer selection = ViewHelper.Add<iGUIContainer>(centerPanel, "selectedUnitsPanel", 5, 5, 250, 150);
        ViewHelper.Add<iGUIContainer>(selection, "selectedGroupsContainer", 0, 0, 250, 30).layout = iGUILayout.Vertical;
        iGUIScrollView selectionScroll = ViewHelper.Add<iGUIScrollView>(selection, "selectedUnitsScrollView", 0, 32, 250, 118);
        ViewHelper.Add<iGUISelectedUnitsContainer>(selectionScroll, "selectedUnitsContainer", 0, 0, 230, 118);

        BuildUnitInfo(centerPanel);
        BuildDetectedUnitInfo(centerPanel);

        iGUIContainer group = ViewHelper.Add<iGUIContainer>(centerPanel, "unitGroupContainer", 5, 5, 700, 150);
        ViewHelper.Add<iGUIScrollView>(group, "unitGroupScrollView", 0, 0, 600, 150).layout = iGUILayout.Vertical;
        ViewHelper.Add<iGUIButton>(group, "groupPanelJoinGroupBtn", 610, 0, 90, 30, "Join");
        ViewHelper.Add<iGUIButton>(group, "groupPanelSplitGroupBtn", 610, 40, 90, 30, "Split");

        iGUIPanel actionPanel = ViewHelper.Add<iGUIPanel>(centerPanel, "actionPanel", 5, 160, 700, 36);
        iGUIGridContainer actions = ViewHelper.Add<iGUIGridContainer>(actionPanel, "actionButtonsContainer", 0, 0, 700, 36);
        actions.itemsSize = new Vector2(1f / 6, 1f);
        string[] buttons = { "movePlannerBtn", "battlePlannerBtn", "sensorsBtn", "flightDeckBtn", "specialOrdersBtn", "formationBtn" };
        string[] texts = { "Move", "Attack", "Sensors", "Flight deck", "Special", "Formation" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // The grid lays out its cells itself.
            ViewHelper.AddChild<iGUIButtonHighlight>(actions, buttons[i], 0, 0, 1, 1, texts[i]);
        }

        iGUIContainer right = ViewHelper.Add<iGUIContainer>(bottom, "bottomPanelRightMouseHandler", 990, 0, 290, 200);
        iGUIPanel maximize = ViewHelper.Add<iGUIPanel>(right, "maximizePanel", 10, 10, 270, 150);
        ViewHelper.Add<iGUICompass>(maximize, "coolViewCompass", 230, 4, 36, 36);
        ViewHelper.Add<iGUIButton>(maximize, "maximizeSmallViewBtn", 4, 4, 30, 30, "+");
        iGUIPanel toolbox = ViewHelper.Add<iGUIPanel>(right, "toolboxPanel", 10, 164, 270, 32);
        string[] infoButtons = { "infoBtnUnits", "infoBtnDetections", "infoBtnLog", "infoBtnSettings" };
        string[] infoTexts = { "Units", "Detections", "Log", "Settings" };
        for (int i = 0; i < infoButtons.Length; i++)
        {
            ViewHelper.Add<iGUIToggleButton>(toolbox, infoButtons[i], i * 68, 0, 66, 32, infoTexts[i]);
        }
    }

    /// <summary>
    /// The selected own unit or group: its data buttons and its weapons, special weapons and
    /// sensors, one list at a time.
    /// </summary>
    private static void BuildUnitInfo(iGUIContainer parent)
    {
        iGUIContainer info = ViewHelper.Add<iGUIContainer>(parent, "unitInfoContainer", 260, 5, 445, 150);
        string[] data = { "unitNameBtn", "unitHealthBtn", "unitBingoFuelBtn", "unitSpeedBtn", "unitMissionTypeBtn", "unitETABtn", "unitCUHeightDepthBtn" };
        for (int i = 0; i < data.Length; i++)
        {
            ViewHelper.Add<iGUIButtonData>(info, data[i], (i % 4) * 111, (i / 4) * 30, 109, 28);
        }
        ViewHelper.Add<iGUIButtonUnitSensors>(info, "unitRadarBtn", 333, 30, 54, 28);
        ViewHelper.Add<iGUIButtonUnitSensors>(info, "unitSonarBtn", 389, 30, 54, 28);
        string[] lists = { "unitWeapons", "unitSpecials", "unitSensors" };
        string[] texts = { "Weapons", "Specials", "Sensors" };
        for (int i = 0; i < lists.Length; i++)
        {
            ViewHelper.Add<iGUIToggleButton>(info, lists[i] + "Btn", i * 111, 62, 109, 26, texts[i]);
            iGUIScrollView scroll = ViewHelper.Add<iGUIScrollView>(info, lists[i] + "ScrollView", 0, 90, 445, 60);
            ViewHelper.Add<iGUIUnitEquipmentContainer>(scroll, lists[i] + "Container", 0, 0, 425, 60);
        }
    }

    /// <summary>
    /// The selected detection: its data, the friend or foe choice and the own sensors that see it.
    /// </summary>
    private static void BuildDetectedUnitInfo(iGUIContainer parent)
    {
        iGUIContainer info = ViewHelper.Add<iGUIContainer>(parent, "detectedUnitInfoContainer", 260, 5, 445, 150);
        string[] data = { "detectedUnitNameBtn", "detectedUnitHealthBtn", "detectedUnitSpeedBtn", "detectedUnitElevationBtn" };
        for (int i = 0; i < data.Length; i++)
        {
            ViewHelper.Add<iGUIButtonData>(info, data[i], i * 111, 0, 109, 28);
        }
        ViewHelper.Add<iGUIButtonHighlight>(info, "detectedUnitRadarBtn", 0, 30, 54, 28);
        ViewHelper.Add<iGUIButtonHighlight>(info, "detectedUnitSonarBtn", 56, 30, 54, 28);
        // The designations in the order of FriendOrFoe, as the list's handler reads them.
        iGUIDropDownList fof = ViewHelper.Add<iGUIDropDownList>(info, "detectedUnitFoFDrpDwnLst", 222, 30, 220, 28);
        foreach (string designation in System.Enum.GetNames(typeof(GameConstants.FriendOrFoe)))
        {
            fof.addOption(Language.Get("E_FriendOrFoe_" + designation));
        }
        iGUIScrollView scroll = ViewHelper.Add<iGUIScrollView>(info, "detectedUnitSensorsScrollView", 0, 62, 445, 88);
        // The sensors' rows lie one under another, each an even part of the height the code gives the list.
        iGUIStyleContainer sensors = ViewHelper.Add<iGUIStyleContainer>(scroll, "detectedUnitSensorsContainer", 0, 0, 425, 88);
        sensors.layout = iGUILayout.Vertical;
        sensors.shareRoomEvenly = true;
    }

    /// <summary>
    /// The info panel, right of the screen, shows one of its four pages at a time.
    /// </summary>
    private static void BuildInfoPanel(iGUIRoot root)
    {
        iGUIPanel info = ViewHelper.Add<iGUIPanel>(root, "infoPanel", 880, 250, 390, 345);
        ViewHelper.Add<iGUIButton>(info, "infoCloseBtn", 356, 2, 30, 26, "X");

        iGUIContainer units = ViewHelper.Add<iGUIContainer>(info, "infoUnitsContainer", 5, 30, 380, 310);
        ViewHelper.Add<iGUILabel>(units, "infoUnitsHeaderLbl", 0, 0, 380, 24);
        iGUIScrollViewAutoSize unitsScroll = ViewHelper.Add<iGUIScrollViewAutoSize>(units, "infoUnitsScrollView", 0, 26, 380, 284);
        AddForceList(unitsScroll, "infoUnits", "infoUnitsGroupsPnl");

        iGUIContainer detections = ViewHelper.Add<iGUIContainer>(info, "infoDetectionsContainer", 5, 30, 380, 310);
        ViewHelper.Add<iGUILabel>(detections, "infoDetectionsHeaderLbl", 0, 0, 380, 24);
        iGUIScrollView detectionsScroll = ViewHelper.Add<iGUIScrollView>(detections, "infoDetectionsScrollView", 0, 26, 380, 284);
        AddForceList(detectionsScroll, "infoDetections", "infoDetectionsGroupsPnl");

        BuildGameLog(info);
        BuildSettings(info);
    }

    /// <summary>
    /// The three collapsible lists of a side's forces: bases, single units and groups.
    /// </summary>
    private static void AddForceList(iGUIContainer scroll, string prefix, string groupsPanel)
    {
        string[] panels = { prefix + "BasesPanel", prefix + "SingleUnitsPanel", groupsPanel };
        string[] parts = { "Bases", "SingleUnits", "Groups" };
        for (int i = 0; i < panels.Length; i++)
        {
            iGUICollapsiblePanel panel = ViewHelper.Add<iGUICollapsiblePanel>(scroll, panels[i], 0, i * 100, 360, 100);
            ViewHelper.Add<iGUIButton>(panel, prefix + parts[i] + "HeaderBtn", 0, 0, 360, 24);
            if (i < 2)
            {
                ViewHelper.Add<iGUISelectedUnitsContainer>(panel, prefix + parts[i] + "Container", 0, 26, 360, 74);
            }
            else
            {
                ViewHelper.Add<iGUIAutoSizeContainer>(panel, prefix + parts[i] + "Container", 0, 26, 360, 74);
            }
        }
    }

    /// <summary>
    /// The game log: battle reports, messages and objectives, each with its tab.
    /// </summary>
    private static void BuildGameLog(iGUIPanel info)
    {
        iGUIPanel log = ViewHelper.Add<iGUIPanel>(info, "infoGameLogPanel", 5, 30, 380, 310);
        ViewHelper.Add<iGUIToggleButton>(log, "infoGameLogBattleReportsTabTglBtn", 0, 0, 124, 26);
        ViewHelper.Add<iGUIToggleButton>(log, "infoGameLogMessagesTabTglBtn", 128, 0, 124, 26);
        ViewHelper.Add<iGUIToggleButton>(log, "infoGameLogObjectivesTabTglBtn", 256, 0, 124, 26);

        iGUIContainer reports = ViewHelper.Add<iGUIContainer>(log, "infoBattleReportsContainer", 0, 30, 380, 280);
        AddPriorityFilter(reports, "infoBattleReports");
        ViewHelper.Add<iGUITextfield>(reports, "infoBattleReportsFilterTxtField", 0, 28, 380, 26);
        ViewHelper.Add<iGUIScrollView>(reports, "infoBattleReportsScrollView", 0, 58, 380, 222).layout = iGUILayout.VerticalDense;

        iGUIContainer messages = ViewHelper.Add<iGUIContainer>(log, "infoMessagesContainer", 0, 30, 380, 280);
        AddPriorityFilter(messages, "infoMessages");
        ViewHelper.Add<iGUIScrollView>(messages, "infoMessagesScrollView", 0, 28, 380, 150).layout = iGUILayout.VerticalDense;
        ViewHelper.Add<iGUIPanel>(messages, "infoMessagesMsgBodyPnl", 0, 182, 380, 98);

        iGUIContainer objectives = ViewHelper.Add<iGUIContainer>(log, "infoObjectivesPanel", 0, 30, 380, 280);
        iGUIScrollViewAutoSize objectivesScroll = ViewHelper.Add<iGUIScrollViewAutoSize>(objectives, "infoObjectivesScrollView", 0, 0, 380, 280);
        ViewHelper.Add<iGUIObjectivesTicker>(objectivesScroll, "infoObjectivesTicker", 0, 0, 360, 280).layout = iGUILayout.VerticalDense;
    }

    /// <summary>
    /// The low, normal and critical toggles of a log page, each with its label; all shown at first.
    /// </summary>
    private static void AddPriorityFilter(iGUIContainer page, string prefix)
    {
        string[] priorities = { "Low", "Normal", "Critical" };
        for (int i = 0; i < priorities.Length; i++)
        {
            ViewHelper.Add<iGUIToggleButton>(page, prefix + priorities[i] + "TglBtn", i * 126, 0, 24, 24).value = true;
            ViewHelper.Add<iGUILabel>(page, prefix + priorities[i] + "Lbl", i * 126 + 28, 0, 96, 24);
        }
    }

    /// <summary>
    /// The player's settings for the mission: a label left, its control right, one a row.
    /// </summary>
    private static void BuildSettings(iGUIPanel info)
    {
        iGUIPanel settings = ViewHelper.Add<iGUIPanel>(info, "infoSettingsPanel", 5, 30, 380, 310);
        ViewHelper.Add<iGUILabel>(settings, "settingsWeaponOrdersLbl", 0, 0, 220, 26);
        ViewHelper.Add<iGUIDropDownList>(settings, "settingsDefaultWeaponOrdersDrpDwnLst", 224, 0, 156, 26);
        string[] toggles = { "settingsDetectionsAsHostile", "settingsAutomaticEvasion", "settingsAutomaticSensorResponse" };
        for (int i = 0; i < toggles.Length; i++)
        {
            ViewHelper.Add<iGUILabel>(settings, toggles[i] + "Lbl", 0, 32 + i * 32, 320, 26);
            ViewHelper.Add<iGUIToggleButton>(settings, toggles[i] + "TglBtn", 340, 32 + i * 32, 26, 26);
        }
        ViewHelper.Add<iGUILabel>(settings, "settingsAutomaticTimeHeaderLbl", 0, 132, 380, 26);
        string[] times = { "settingsAutomaticTimeOnDetection", "settingsAutomaticTimeOnBattleReport", "settingsAutomaticTimeOnNoOrder" };
        for (int i = 0; i < times.Length; i++)
        {
            ViewHelper.Add<iGUILabel>(settings, times[i] + "Lbl", 0, 164 + i * 32, 200, 26);
            ViewHelper.Add<iGUIToggleButton>(settings, times[i] + "TglBtn", 204, 164 + i * 32, 26, 26);
            ViewHelper.Add<iGUIDropDownList>(settings, times[i] + "DrpDwnLst", 234, 164 + i * 32, 146, 26);
        }
    }
}
