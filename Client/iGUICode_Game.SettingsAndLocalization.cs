/*
 * Connects the in-game settings, action bar, info panel, chat and localization controls to the
 * game's managers. Each settings handler pushes the new value to OrderManager, then saves it under
 * a "Mission/..." key in PreviewLabs PlayerPrefs and flushes at once. The three time-compression
 * dropdowns share one fixed option list, and its ratio values are kept in each dropdown's
 * userData. getTimeCompression and getTimeCompressionIndex convert between list position and
 * ratio, so a dropdown's Init handler must run before either is used on it. The rest refreshes
 * every label and tooltip from Language when the language changes, empties all panels on Reset,
 * and opens the mission briefing after the fade-in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;
using PreviewLabs;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWData;
using PlayerPrefs = PreviewLabs.PlayerPrefs;


public partial class iGUICode_Game : MonoBehaviour
{
	#region Settings
	public void settingsDefaultWeaponOrdersDrpDwnLst_ValueChange(iGUIDropDownList caller)
	{
		// The selected position is cast straight to the enum, so the option order in this dropdown
		// must match the numeric order of WeaponOrders: index 2 becomes the member whose value is
		// 2.
		GameConstants.WeaponOrders newOrders = (GameConstants.WeaponOrders)caller.selectedIndex;
		OrderManager.Instance.SetGlobalWeaponOrders(newOrders, true);
		
		// Keeps the battle panel's weapon-order toggles in step with the new default. Each
		// toggle's userData holds a weapon-order number, and only the toggle whose number equals
		// the new order is switched on. Items that are not toggle buttons are skipped.
		for (int i = 0; i < btlPnlWeaponOrdersContainer.itemCount; i++)
		{
			iGUIToggleButton item = btlPnlWeaponOrdersContainer.items[i] as iGUIToggleButton;
			if (item != null)
			{
				// Unboxes userData as an int, so every toggle in this container must carry a boxed
				// number in userData, or this cast throws.
				item.value = ((int)item.userData == (int)newOrders);
			}
		}
		// Stored as the enum member's name from ToString, not its number, so the saved value
		// depends on the member names staying the same.
		PlayerPrefs.SetString("Mission/WeaponOrders", newOrders.ToString());
		// Every handler here flushes right after writing, so each change is on disk at once and
		// does not wait for a later save.
		PlayerPrefs.Flush();
	}

	public void settingsDetectionsAsHostileTglBtn_ValueChange(iGUIToggleButton caller)
	{
		OrderManager.Instance.SetDefaultFoFDesignation(caller.value);
		
		PlayerPrefs.SetBool("Mission/TreatDetectionsAsHostile", caller.value);
		PlayerPrefs.Flush();
	}
	public void settingsAutomaticEvasionTglBtn_ValueChange( iGUIToggleButton caller )
	{
	    OrderManager.Instance.SetAutomaticEvasionStatus(caller.value);
        
	    PlayerPrefs.SetBool("Mission/AutomaticEvasion", caller.value);
	    PlayerPrefs.Flush();
	}
	public void settingsAutomaticSensorResponseTglBtn_ValueChange(iGUIToggleButton caller)
	{
		OrderManager.Instance.SetAutomaticActiveSensorResponse(caller.value);
		
		PlayerPrefs.SetBool("Mission/AutomaticActiveSensorResponse", caller.value);
		PlayerPrefs.Flush();
	}

	public void settingsAutomaticTimeOnDetectionTglBtn_ValueChange(iGUIToggleButton caller)
	{
		// The rate sent with the flag comes from the paired dropdown. If that dropdown has no
		// selection, getTimeCompression falls back to 1.
		OrderManager.Instance.SetAutomaticTimeCompressionOnDetection(caller.value, getTimeCompression(settingsAutomaticTimeOnDetectionDrpDwnLst));
		PlayerPrefs.SetBool("Mission/AutomaticTimeCompressionOnDetection", caller.value);
		PlayerPrefs.Flush();
	}
	public void settingsAutomaticTimeOnDetectionDrpDwnLst_Init(iGUIDropDownList caller)
	{
		initSettingsTimeDropDownList(caller);
		
		// Set user setting
		if (GameManager.Instance.PlayerInfo != null)
		{
			// Turns the stored ratio back into a list position, so a stored 10 selects index 2. A
			// value not in the list gives -1, which leaves nothing selected, and a later read then
			// reports 1. Without PlayerInfo the dropdown keeps whatever selection it already had.
			caller.selectedIndex = getTimeCompressionIndex(caller, (int)GameManager.Instance.PlayerInfo.TimeCompressionOnDetection);
		}
	}
	public void settingsAutomaticTimeOnDetectionDrpDwnLst_ValueChange(iGUIDropDownList caller)
	{
		int timeCompression = getTimeCompression(caller);
		
		// The new rate reaches OrderManager only while the matching toggle is on. When the toggle
		// is off the rate is only saved, and the toggle's own handler sends it later by reading
		// this dropdown.
		if (settingsAutomaticTimeOnDetectionTglBtn.value)
		{
			OrderManager.Instance.SetAutomaticTimeCompressionOnDetection(settingsAutomaticTimeOnDetectionTglBtn.value, timeCompression);
		}
		
		// Saved as the ratio itself, not as the list index, so it matches what the Init handler
		// reads back from PlayerInfo.
		PlayerPrefs.SetInt("Mission/TimeCompressionOnDetection", timeCompression);
		PlayerPrefs.Flush();
	}
	
	public void settingsAutomaticTimeOnBattleReportTglBtn_ValueChange(iGUIToggleButton caller)
	{
		OrderManager.Instance.SetAutomaticTimeCompressionOnBattleReport(caller.value, getTimeCompression(settingsAutomaticTimeOnBattleReportDrpDwnLst));
		PlayerPrefs.SetBool("Mission/AutomaticTimeCompressionOnBattleReport", caller.value);
		PlayerPrefs.Flush();
	}
	public void settingsAutomaticTimeOnBattleReportDrpDwnLst_Init(iGUIDropDownList caller)
	{
		initSettingsTimeDropDownList(caller);
		
		// Set user setting
		if (GameManager.Instance.PlayerInfo != null)
		{
			caller.selectedIndex = getTimeCompressionIndex(caller, (int)GameManager.Instance.PlayerInfo.TimeCompressionOnBattleReport);
		}
	}
	public void settingsAutomaticTimeOnBattleReportDrpDwnLst_ValueChange(iGUIDropDownList caller)
	{
		int timeCompression = getTimeCompression(caller);
		
		if (settingsAutomaticTimeOnBattleReportTglBtn.value)
		{
			// Same rule as the detection pair: a rate chosen while the battle-report toggle is off
			// is saved but not sent.
			OrderManager.Instance.SetAutomaticTimeCompressionOnBattleReport(settingsAutomaticTimeOnBattleReportTglBtn.value, timeCompression);
		}
		
		PlayerPrefs.SetInt("Mission/TimeCompressionOnBattleReport", timeCompression);
		PlayerPrefs.Flush();
	}
	
	public void settingsAutomaticTimeOnNoOrderTglBtn_ValueChange(iGUIToggleButton caller)
	{
		OrderManager.Instance.SetAutomaticTimeCompressionOnNoOrder(caller.value, getTimeCompression(settingsAutomaticTimeOnNoOrderDrpDwnLst));
		PlayerPrefs.SetBool("Mission/AutomaticTimeCompressionOnNoOrder", caller.value);
		PlayerPrefs.Flush();
	}
	public void settingsAutomaticTimeOnNoOrderDrpDwnLst_Init(iGUIDropDownList caller)
	{
		initSettingsTimeDropDownList(caller);
		
		// Set user setting
		if (GameManager.Instance.PlayerInfo != null)
		{
			caller.selectedIndex = getTimeCompressionIndex(caller, (int)GameManager.Instance.PlayerInfo.TimeCompressionOnNoOrder);
		}
	}
	public void settingsAutomaticTimeOnNoOrderDrpDwnLst_ValueChange(iGUIDropDownList caller)
	{
		int timeCompression = getTimeCompression(caller);
		
		if (settingsAutomaticTimeOnNoOrderTglBtn.value)
		{
			// Same rule again for the no-order pair: the rate is only sent while its toggle is on.
			OrderManager.Instance.SetAutomaticTimeCompressionOnNoOrder(settingsAutomaticTimeOnNoOrderTglBtn.value, timeCompression);
		}
		
		PlayerPrefs.SetInt("Mission/TimeCompressionOnNoOrder", timeCompression);
		PlayerPrefs.Flush();
	}

	// Auto assign elements with same time-values
	void initSettingsTimeDropDownList(iGUIDropDownList caller)
	{
		// Clears the list first, so calling Init more than once does not add a second set of
		// options.
		caller.removeAll();
		caller.addOption("1:1");
		caller.addOption("5:1");
		caller.addOption("10:1");
		caller.addOption("20:1");
		
		// A parallel list: position i holds the ratio shown by option i, so "5:1" at index 1 maps
		// to 5. This list must keep the same length and order as the addOption calls above.
		caller.userData = new List<int> { 1, 5, 10, 20 };
	}
	int getTimeCompression(iGUIDropDownList dropDownList)
	{
		// -1 means no option is selected; that case gives 1, the uncompressed rate. Any other
		// index is read from the list stored by initSettingsTimeDropDownList.
		if (dropDownList.selectedIndex != -1)
		{
			List<int> timeCompressions = (List<int>)dropDownList.userData;
			return timeCompressions[dropDownList.selectedIndex];
		}
		else
		{
			return 1;
		}
	}
	int getTimeCompressionIndex(iGUIDropDownList dropDownList, int timeCompression)
	{
		// A dropdown that Init has not yet filled has no list in userData, and it reports -1 the
		// same way as an unknown ratio.
		if (dropDownList == null || dropDownList.userData == null) return -1;
		
		List<int> timeCompressions = (List<int>)dropDownList.userData;
		// FindIndex returns the first position holding the ratio, or -1 if none does.
		return timeCompressions.FindIndex(delegate(int i) { return (i == timeCompression); });
	}
	#endregion
	
	#region Info Panel - Units
	public void unitRadarBtn_Click( iGUIButtonUnitSensors caller )
	{
		// Both unit sensor buttons fire the action bar's sensors button Click event, so they open
		// the same panel through the same handler.
		sensorsBtn.triggerEvent("Click");
	}
	public void unitSonarBtn_Click( iGUIButtonUnitSensors caller )
	{
		sensorsBtn.triggerEvent("Click");
	}
	#endregion
	
	#region Action Bar
	public void movementPanel_MouseOut(iGUIPanel caller)
	{
		// Leaving a sub-panel gives mouse focus back to the game view only if the pointer is not
		// now over the action bar itself. This stops the map from taking input while the cursor is
		// still on the bar.
		if (!actionBarPanel.isMouseOver)
		{
			gameViewMouseOver();
		}
	}
	
	public void movementPanel_MouseOver(iGUIPanel caller)
	{
		// Entering a sub-panel marks the game view as no longer hovered, so map input pauses while
		// the pointer is on the panel.
		gameViewMouseOut();
	}

	public void specialOrdersPanel_MouseOut(iGUIPanel caller)
	{
		if (!actionBarPanel.isMouseOver)
		{
			gameViewMouseOver();
		}
	}
	
	public void specialOrdersPanel_MouseOver(iGUIPanel caller)
	{
		gameViewMouseOut();
	}
	
	public void specialOrdersTabGroup_TabChange(iGUITabPanel caller)
	{
		// Tab 0 is mines, 1 is sonobuoys and 2 is jamming. If the chosen tab is passive
		// (unusable), the first usable tab is selected instead before the panel is updated.
		int tabIndex = caller.activePanel;

		// Do not use invalid stuff
		if ((tabIndex == 0 && specialOrdersMineTab.passive) ||
		    (tabIndex == 1 && specialOrdersSonobuoyTab.passive) ||
			(tabIndex == 2 && specialOrdersJammingTab.passive))
		{
			// Show usable
			showUsableSpecialOrder();
		}
		// The order follows the tab
		updateSpecialOrdersPanel();
	}
	
	/// <summary>
	/// Picks a tab in fixed priority: mines, then sonobuoys, then jamming as the last resort.
	/// </summary>
	void showUsableSpecialOrder()
	{
		if (!specialOrdersMineTab.passive)
		{
			specialOrdersTabGroup.activePanel = 0;
		}
		else if (!specialOrdersSonobuoyTab.passive)
		{
			specialOrdersTabGroup.activePanel = 1;
		}
		else
		{
			// Show jamming, even when none are available
			specialOrdersTabGroup.activePanel = 2;
		}
		// Lays out the tab group again after activePanel is changed in code.
		specialOrdersTabGroup.refreshRect();
	}

	public void specialOrdersMineDropAllCheckboxGrp_ValueChange( iGUICheckboxGroup caller )
	{
		// The first checkbox picks the single-mine cursor; when it is cleared, the minefield
		// cursor is used.
		if (caller.values[0])
		{
			setSatelliteMouseCursor(mouseCursorDropMine);
		}
		else
		{
			setSatelliteMouseCursor(mouseCursorDropMinefield);
		}
	}
	#endregion
	
	#region Info Panel
	void clearEventTicker()
	{
		eventTicker.removeAll();
	}

	void clearObjectivesTicker()
	{
		objectivesTicker.removeAll();
	}
	
	public void chatListBox_Init(iGUIListBox caller)
	{
		caller.removeAll();
		// The chat history starts empty and disabled.
		caller.enabled = false;
	}

	public void chatTextField_Init(iGUITextfield caller)
	{
		caller.setValue("");
		// The input starts empty and disabled; once something enables it, the Enable handler below
		// gives it keyboard focus.
		caller.setEnabled(false);
	}

	public void chatTextField_Enable(iGUITextfield caller)
	{
		caller.focus();
	}

	public void chatTextField_EnterKey(iGUITextfield caller)
	{
		// Blank input sends nothing, but the field is still disabled and cleared, so Enter always
		// closes chat entry.
		if (!string.IsNullOrEmpty(caller.value))
		{
			// Chat from this field always goes to all players.
			OrderManager.Instance.CreateMessageToPlayer(GameConstants.SendMessageTo.ToAll, caller.value);
		}
		caller.setEnabled(false);
		caller.setValue("");
	}
	#endregion
	
	#region Common
	void OnCollapsiblePanelHeaderClicked(iGUIElement caller)
	{
		// A header belongs to a collapsible panel only when its container is one; headers in any
		// other container are ignored.
		iGUICollapsiblePanel panel = caller.container as iGUICollapsiblePanel;
		
		if (panel != null)
		{
			panel.setCollapsed(!panel.collapsed);
			// Refreshes the panel's parent, not the panel, so sibling elements move to fit the new
			// collapsed or expanded size.
			panel.container.refreshRect();
		}
	}
	#endregion
	
	#region Localization
	/// <summary>
	/// Fills in labels and tooltips from the Language strings for the current language. Several
	/// tooltips are format strings, and a single letter or a unit abbreviation fills their first
	/// argument. Outside play mode it returns at once.
	/// </summary>
	void GetLozalizationData()
	{
		// only localize when playing
		if (!Application.isPlaying) return;

		// Action Bar
		movePlannerBtn.label.tooltip = string.Format(Language.Get("MOVE_PLANNER_TIP"), "M");
		battlePlannerBtn.label.tooltip = string.Format(Language.Get("BATTLE_PLANNER_TIP"), "B");
		sensorsBtn.label.tooltip = string.Format(Language.Get("SENSORS_PANEL_TIP"), "S");
		flightDeckBtn.label.tooltip = string.Format(Language.Get("FLIGHT_DECK_PANEL_TIP"), "F");
		specialOrdersBtn.label.tooltip = string.Format(Language.Get("SPECIAL_ORDERS_PANEL_TIP"), "P");
		formationBtn.label.tooltip = string.Format(Language.Get("FORMATION_PANEL_TIP"), "G");
		infoBtnUnits.label.tooltip = Language.Get("INFO_PANEL_UNITS");
		infoUnitsHeaderLbl.label.text = Language.Get("INFO_PANEL_UNITS");
		infoBtnDetections.label.tooltip = Language.Get("INFO_PANEL_DETECTIONS");
		infoDetectionsHeaderLbl.label.text = Language.Get("INFO_PANEL_DETECTIONS");
		infoBtnLog.label.tooltip = Language.Get("INFO_PANEL_LOG");
		infoBtnSettings.label.tooltip = Language.Get("INFO_PANEL_SETTINGS");
		infoCloseBtn.label.tooltip = Language.Get("ID_CLOSE");
		infoDetectionsBasesHeaderBtn.label.text = Language.Get("INFO_BASES");
		infoDetectionsSingleUnitsHeaderBtn.label.text = Language.Get("INFO_UNITS");
		infoDetectionsGroupsHeaderBtn.label.text = Language.Get("INFO_GROUPS");
		infoUnitsBasesHeaderBtn.label.text = Language.Get("INFO_BASES");
		infoUnitsSingleUnitsHeaderBtn.label.text = Language.Get("INFO_UNITS");
		infoUnitsGroupsHeaderBtn.label.text = Language.Get("INFO_GROUPS");
		temperaturePanel.label.tooltip = Language.Get("UNIT_INFO_TEMPERATURE");
		windPanel.label.tooltip = Language.Get("UNIT_INFO_WIND");
		seaStatePanel.label.tooltip = Language.Get("UNIT_INFO_SEASTATE");
		cloudPanel.label.tooltip = Language.Get("UNIT_INFO_CLOUD_COVER");
		lightPanel.label.tooltip = Language.Get("UNIT_INFO_LIGHT_LEVEL");
		infoGameLogBattleReportsTabTglBtn.label.text = Language.Get("INFO_BATTLE_REPORTS");
		infoGameLogMessagesTabTglBtn.label.text = Language.Get("INFO_MESSAGES_LOG");
		infoGameLogObjectivesTabTglBtn.label.text = Language.Get("INFO_OBJECTIVES");
		infoBattleReportsLowLbl.label.text = Language.Get("ID_LOW");
		infoBattleReportsNormalLbl.label.text = Language.Get("ID_NORMAL");
		infoBattleReportsCriticalLbl.label.text = Language.Get("ID_CRITICAL");
		infoMessagesLowLbl.label.text = Language.Get("ID_LOW");
		infoMessagesNormalLbl.label.text = Language.Get("ID_NORMAL");
		infoMessagesCriticalLbl.label.text = Language.Get("ID_CRITICAL");
		
		// Units
		unitHealthBtn.label.tooltip = Language.Get("UNIT_INFO_HEALTH");
		unitBingoFuelBtn.label.tooltip = Language.Get("UNIT_INFO_FUEL_LEVEL");
		unitRadarBtn.label.tooltip = Language.Get("UNIT_INFO_RADAR");
		unitSonarBtn.label.tooltip = Language.Get("UNIT_INFO_SONAR");
		// The speed tooltip gets the short speed-unit text from Language as its argument, so it
		// follows the current language too.
		unitSpeedBtn.label.tooltip = string.Format(Language.Get("UNIT_INFO_SPEED"), Language.Get("UNIT_TYPE_KPH_SHORT"));
		unitMissionTypeBtn.label.tooltip = Language.Get("UNIT_INFO_CURRENT_ORDER");
		unitETABtn.label.tooltip = Language.Get("UNIT_INFO_ETA");
		unitWeaponsBtn.label.tooltip = Language.Get("UNIT_INFO_WEAPONS");
		unitSensorsBtn.label.tooltip = Language.Get("UNIT_INFO_SENSORS");
		unitSpecialsBtn.label.tooltip = Language.Get("UNIT_INFO_SPECIAL_WEAPONS");

		// Detected
		detectedUnitFoFDrpDwnLst.label.tooltip = Language.Get("DET_INFO_FOF_DESIGNATION");
		detectedUnitHealthBtn.label.tooltip = Language.Get("DET_INFO_HEALTH");
		detectedUnitSpeedBtn.label.tooltip = string.Format(Language.Get("DET_INFO_SPEED"), Language.Get("UNIT_TYPE_KPH_SHORT"));
		// The elevation tooltip is filled with the localized unit name.
		detectedUnitElevationBtn.label.tooltip = string.Format(Language.Get("DET_INFO_ELEVATION"), Language.Get("UNIT_TYPE_METERS"));

		// Aircraft
		flightDeckFilterTypeDrpDwnLst.label = new GUIContent(string.Empty, Language.Get("FLIGHT_DECK_FILTER_TYPE"));
		flightDeckFilterRoleDrpDwnLst.label = new GUIContent(string.Empty, Language.Get("FLIGHT_DECK_FILTER_ROLE"));
		flightDeckFilterReadyTglBtn.label = new GUIContent(string.Empty, Language.Get("FLIGHT_DECK_FILTER_READY"));
		flightDeckCarriedUnitHealth.label.tooltip = Language.Get("UNIT_INFO_HEALTH");
		flightDeckCarriedUnitTimeUntilReady.label.tooltip = Language.Get("UNIT_INFO_TIME_UNTIL_READY");
		flightDeckCarriedUnitRange.label.tooltip = Language.Get("UNIT_INFO_RANGE_DISTANCE");
		flightDeckWeaponLoadRange.label.tooltip = Language.Get("FLIGHT_DECK_RANGE_CHANGE");
		flightDeckWeaponLoadStealth.label.tooltip = Language.Get("FLIGHT_DECK_RADAR_CHANGE");
		
		flightDeckWeaponLoadTime.label.tooltip = string.Format(Language.Get("FLIGHT_DECK_TIME_TO_CHANGE"), Language.Get("UNIT_TYPE_HOURS"));
		flightDeckSpeedPanel.label.tooltip = Language.Get("FLIGHT_DECK_LAUNCH_SPEED");
		flightDeckElevationPanel.label.tooltip = Language.Get("FLIGHT_DECK_LAUNCH_ELEVATION");
		flightDeckCloseBtn.label.tooltip = Language.Get("ID_CLOSE");

		// Sensors
		sensorsPanelSensorHealthBtn.label.tooltip = Language.Get("UNIT_INFO_HEALTH");
		sensorsPanelReadyTimeLbl.label.tooltip = Language.Get("UNIT_INFO_TIME_UNTIL_READY");
		sensorsPanelMaxRangeBtn.label.tooltip = Language.Get("UNIT_INFO_REFERENCE_RANGE");
		sensorsPanelDetectAircraftLbl.label.tooltip = Language.Get("SENSORS_PANEL_TARGET_AIR_INFO");
		sensorsPanelDetectShipLbl.label.tooltip = Language.Get("SENSORS_PANEL_TARGET_SHIP_INFO");
		sensorsPanelDetectSubmarineLbl.label.tooltip = Language.Get("SENSORS_PANEL_TARGET_SUB_INFO");
		sensorsPanelCloseBtn.label.tooltip = Language.Get("ID_CLOSE");

		// Formations
		formationPanelNewBtn.label.tooltip = Language.Get("FORMATION_PNL_NEW");
		formationPanelSaveBtn.label.tooltip = Language.Get("FORMATION_PNL_SAVE");
		formationPanelDeleteBtn.label.tooltip = Language.Get("FORMATION_PNL_DELETE");
		formationPanelGridTglBtn.label.tooltip = Language.Get("FORMATION_PNL_TOGGLE_GRID");
		formationPanelPositionDrpDwnLst.label.text = Language.Get("FORMATION_PNL_POSITION");
		formationPanelUnitDrpDwnLst.label.text = Language.Get("FORMATION_PNL_UNIT");
		formationPanelRoleDrpDwnLst.label.text = Language.Get("FORMATION_PNL_ROLE");
		formationPanelTypeDrpDwnLst.label.text = Language.Get("FORMATION_PNL_TYPE");
		formationPanelRevertBtn.label.tooltip = Language.Get("FORMATION_PNL_REVERT");
		formationPanelApplyBtn.label.tooltip = Language.Get("FORMATION_PNL_APPLY");
		// Joins the localized caption and the short unit name as "caption (unit)".
		formationPanelOffsetLbl.label.text = string.Format("{0} ({1})", Language.Get("FORMATION_PNL_OFFSET"), Language.Get("UNIT_TYPE_METERS_SHORT"));
		formationCloseBtn.label.tooltip = Language.Get("ID_CLOSE");
		// Text shown by these two dropdowns while they have no selection.
		formationPanelPositionDrpDwnLst.emptyText.text = Language.Get("FORMATION_PNL_NOT_SET");
		formationPanelUnitDrpDwnLst.emptyText.text = Language.Get("FORMATION_PNL_NOT_SET");
		
		// Group
		groupPanelJoinGroupBtn.label.tooltip = Language.Get("UNIT_INFO_JOIN_GROUP");
		groupPanelSplitGroupBtn.label.tooltip = Language.Get("UNIT_INFO_SPLIT_GROUP");
		
		// Settings
		settingsWeaponOrdersLbl.label.text = Language.Get("SETTINGS_WEAPON_ORDERS");
		settingsDefaultWeaponOrdersDrpDwnLst.label.tooltip = Language.Get("SETTINGS_WEAPON_ORDERS_TIP");
		settingsDetectionsAsHostileLbl.label.text = Language.Get("SETTINGS_DETECTIONS_HOSTILE");
		settingsDetectionsAsHostileLbl.label.tooltip = Language.Get("SETTINGS_DETECTIONS_HOSTILE_TIP");
		settingsAutomaticEvasionLbl.label.text = Language.Get("SETTINGS_AUTO_EVASION");
		settingsAutomaticEvasionLbl.label.tooltip = Language.Get("SETTINGS_AUTO_EVASION_TIP");
		settingsAutomaticSensorResponseLbl.label.text = Language.Get("SETTINGS_AUTO_SENSOR_RESPONSE");
		settingsAutomaticSensorResponseLbl.label.tooltip = Language.Get("SETTINGS_AUTO_SENSOR_RESPONSE_TIP");
		settingsAutomaticTimeHeaderLbl.label.text = Language.Get("SETTINGS_TIME_HEADER");
		settingsAutomaticTimeOnDetectionLbl.label.text = Language.Get("SETTINGS_TIME_NEW_DETECTION");
		settingsAutomaticTimeOnDetectionLbl.label.tooltip = Language.Get("SETTINGS_TIME_NEW_DETECTION_TIP");
		settingsAutomaticTimeOnDetectionTglBtn.label.tooltip = Language.Get("SETTINGS_TIME_NEW_DETECTION_TIP");
		settingsAutomaticTimeOnDetectionDrpDwnLst.label.tooltip = Language.Get("SETTINGS_TIME_NEW_DETECTION_TIME_TIP");
		settingsAutomaticTimeOnBattleReportLbl.label.text = Language.Get("SETTINGS_TIME_BATTLE_REPORT");
		settingsAutomaticTimeOnBattleReportLbl.label.tooltip = Language.Get("SETTINGS_TIME_BATTLE_REPORT_TIP");
		settingsAutomaticTimeOnBattleReportTglBtn.label.tooltip = Language.Get("SETTINGS_TIME_BATTLE_REPORT_TIP");
		settingsAutomaticTimeOnBattleReportDrpDwnLst.label.tooltip = Language.Get("SETTINGS_TIME_BATTLE_REPORT_TIME_TIP");
		settingsAutomaticTimeOnNoOrderLbl.label.text = Language.Get("SETTINGS_TIME_NO_ORDER");
		settingsAutomaticTimeOnNoOrderLbl.label.tooltip = Language.Get("SETTINGS_TIME_NO_ORDER_TIP");
		settingsAutomaticTimeOnNoOrderTglBtn.label.tooltip = Language.Get("SETTINGS_TIME_NO_ORDER_TIP");
		settingsAutomaticTimeOnNoOrderDrpDwnLst.label.tooltip = Language.Get("SETTINGS_TIME_NO_ORDER_TIME_TIP");
		
		// Battle panel
		btlPnlWeaponOrdersContainer.items[0].label.tooltip = Language.Get("BATTLE_PNL_FIRE_CLEARED_TIP");
		btlPnlWeaponOrdersContainer.items[1].label.tooltip = Language.Get("BATTLE_PNL_FIRE_SELF_DEFENCE_TIP");
		btlPnlWeaponOrdersContainer.items[2].label.tooltip = Language.Get("BATTLE_PNL_HOLD_FIRE_TIP");
		btlPnlCloseAndEngageTglBtn.label.tooltip = Language.Get("BATTLE_PNL_CLOSE_ENGAGE_TIP");
		// Same rule for the engagement-strength container: minimal, normal, overkill by position.
		btlPnlEngagementStrengthContainer.items[0].label.tooltip = Language.Get("BATTLE_PNL_ENGAGE_MINIMAL_TIP");
		btlPnlEngagementStrengthContainer.items[1].label.tooltip = Language.Get("BATTLE_PNL_ENGAGE_NORMAL_TIP");
		btlPnlEngagementStrengthContainer.items[2].label.tooltip = Language.Get("BATTLE_PNL_ENGAGE_OVERKILL_TIP");
		battleIdentifyToggleBtn.label.tooltip = Language.Get("BATTLE_PNL_IDENTIFY_FIRST_TIP");
		battleTargetGroupToggleBtn.label.tooltip = Language.Get("BATTLE_PNL_TARGET_GROUP_TIP");
		battleCloseBtn.label.tooltip = Language.Get("ID_CLOSE");
		btlPnlSelectedWeaponClearBtn.label.tooltip = Language.Get("BATTLE_PNL_CLEAR_SELECTED_WEAPON_TIP");
		
		// Movement
		moveWaypointToggleBtn.label.tooltip = Language.Get("MOVE_PNL_WAYPOINTS_TIP");
		moveReturnToFormationBtn.label.tooltip = Language.Get("MOVE_PNL_RETURN_FORMATION_TIP");
		moveReturnToBaseBtn.label.tooltip = Language.Get("MOVE_PNL_RETURN_BASE_TIP");
		moveCloseBtn.label.tooltip = Language.Get("ID_CLOSE");
		specialOrdersCloseBtn.label.tooltip = Language.Get("ID_CLOSE");
		moveShowRangesTglBtn.label.tooltip = Language.Get("ACTION_BAR_SHOW_RANGES");
		moveShowAllWaypointsTglBtn.label.tooltip = Language.Get("ACTION_BAR_SHOW_WAYPOINTS");
		maximizeSmallViewBtn.label.tooltip = Language.Get("SWITCH_VIEW_TOOLTIP");
	}
	public void ChangedLanguage(LanguageCode newLang)
	{
		// The controls this touches may not exist before initialization, so a change of language
		// before then is ignored here.
		if (isInitialized)
		{
			GetLozalizationData();
		}
	}
	#endregion

	public void IncreaseGameSpeed()
	{
		// Both speed methods only forward to the gameSpeed control, which keeps the current rate.
		gameSpeed.increaseTimeCompression();
	}

	public void DecreaseGameSpeed()
	{
		gameSpeed.decreaseTimeCompression();
	}

	public void Reset()
	{
		// Pending battle reports are dropped first, then every panel and ticker is emptied, and
		// clearUnits runs last after all the panels that show unit data.
		_NewBattleReports.Clear();
		clearDetectedUnitInfo();
		clearEventTicker();
		clearFlightDeck();
		clearObjectivesTicker();
		clearFlightDeckWeaponLoads(); // Always call before clearUnitInfo
		clearFormationPanel();  // Always call before clearUnitInfo
		clearInfoPanels(); // Always call before clearUnitInfo
		clearLaunchQueue(); // Always call before clearUnitInfo
		clearUnitInfo();
		clearSatelliteMouseCursor();
		clearSelectedGroupPanel(); // Always call before clearUnitInfo
		clearSensorsPanel(); // Always call before clearUnitInfo
		clearUnits();
	}
	void OnDoneFadeIn(iGUIElement caller)
	{
		// The briefing runs as a coroutine, so the fade-in callback returns before it opens.
		StartCoroutine(ShowMissionBriefing());
	}
	IEnumerator ShowMissionBriefing()
	{
		// A zero-second wait still suspends until a later frame, which puts off the modal's
		// fade-in until after the current one is done.
		yield return new WaitForSeconds(0.0f);
		
		// Opens up the mission briefing modal for all players
		missionBriefingModal.userData = 2;
		missionBriefingModal.fadeIn();
	}
	void OnMissionBriefingClosed(bool accepted)
	{
		// In single-player, the start command goes to the server only once the briefing is closed.
		// In multiplayer no start is sent here, and the objectives ticker is shown in both cases.
		if(!GameManager.Instance.IsMultiplayer)
		{
			// Send start game command to the server for SP games after briefing is closed
			NetworkManager.Instance.StartGame();
		}
		// Show objective ticker
		objectivesTicker.ShowObjectives();
	}

}
