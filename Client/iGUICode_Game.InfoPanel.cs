/*
 * Drives the game screen's formation editor, its info panel (lists of own units and detections,
 * game log, settings) and the toolbox toggles that open them. Units and groups are routed by
 * add/remove pairs into six containers, chosen by player versus detection and by land
 * installation, and an alert overlay is raised on a closed tab's button. The toolbox keeps one
 * panel open at a time: infoPanel.userData holds the shown child panel and toolboxPanel.userData
 * holds the pressed toggle. Incoming messages are dispatched by type, and battle reports are
 * queued in _NewBattleReports until addNewBattleReports builds their rows in one batch. Priority
 * filter toggles show or hide the rows already built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using System.Linq;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWData;
using Priority = RALRENOR.NavalWar.NWComms.GameConstants.Priority;


public partial class iGUICode_Game : MonoBehaviour
{
	/// <summary>
	/// With at least one group selected, the first selected group is the join target, and the units
	/// of every other selected group plus the individually selected units are passed to JoinGroup.
	/// For example, groups [A, B] with unit u selected hands B's units and u to A. With no group
	/// selected, the selected units go to CreateNewGroup instead.
	/// </summary>
	public void groupPanelJoinGroupBtn_Click( iGUI.iGUIButton caller)
	{
		if (selectedFormationPanelGroups.Count > 0)
		{
			Group group = selectedFormationPanelGroups[0];
			List<Unit> units = new List<Unit>();

			// The loop starts at 1 because index 0 is the target group itself.
			for (int i = 1; i < selectedFormationPanelGroups.Count; ++i)
				units.AddRange(selectedFormationPanelGroups[i].Units.OfType<Unit>());

			if (selectedFormationPanelUnits.Count > 0)
				units.AddRange(selectedFormationPanelUnits.ToList());

			UnitySingleton<OrderManager>.Instance.JoinGroup(group, units);
		}
		else
		{
			UnitySingleton<OrderManager>.Instance.CreateNewGroup(selectedFormationPanelUnits);
		}
	}

	/// <summary>
	/// The group to split is taken from the first selected unit, and the whole selection is passed
	/// to SplitGroup with it. Nothing happens when no unit is selected.
	/// </summary>
	public void groupPanelSplitGroupBtn_Click( iGUI.iGUIButton caller)
	{
		if (selectedFormationPanelUnits.Count > 0)
		{
			Group group = selectedFormationPanelUnits.ElementAt(0).Group;
					
			UnitySingleton<OrderManager>.Instance.SplitGroup(group, selectedFormationPanelUnits);
		}
	}

	public void formationPanelGridTglBtn_ValueChange( iGUIToggleButton caller)
	{
		UnitySingleton<FormationViewManager>.Instance.ShowGridLines(caller.value);
	}

	public void formationPanelZoomSlider_ValueChange( iGUI.iGUIIntHorizontalSlider caller)
	{
		UnitySingleton<FormationViewManager>.Instance.SetZoomLevel(caller.value);
	}

	/// <summary>
	/// The panel is not hidden directly here. Only the order manager's current order is reset.
	/// </summary>
	public void formationCloseBtn_Click( iGUI.iGUIButton caller)
	{
		// Close panel
		UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
	}

	public void formationPanelRevertBtn_Click( iGUI.iGUIButton caller)
	{
		// Revert formation
		UnitySingleton<FormationViewManager>.Instance.RevertFormation();
		// After a revert no edits are pending, so Revert/Apply is disabled. It is enabled again by
		// a unit assignment or an offset edit below.
		formationPanelRevertApplyContainer.setEnabled(false);
	}

	public void formationPanelApplyBtn_Click( iGUI.iGUIButton caller)
	{
		// Apply formation
		UnitySingleton<FormationViewManager>.Instance.ApplyFormation();
		formationPanelRevertApplyContainer.setEnabled(false);
	}

	public void formationPanelPositionDrpDwnLst_ValueChange( iGUI.iGUIDropDownList caller)
	{
		// Selected a formation position
		if ((caller.selectedIndex != -1) && (caller.userData != null))
		{
			// userData holds the positions in the same order as the dropdown options, so
			// selectedIndex picks the matching entry. The as-cast yields null for any other type,
			// and the change is then ignored.
			List<FormationPosition> positions = caller.userData as List<FormationPosition>;
			if (positions != null)
			{
				FormationPosition position = positions[caller.selectedIndex];
				UnitySingleton<FormationViewManager>.Instance.SetSelectedFormationPosition(position);
			}
		}
	}

	public void formationPanelUnitDrpDwnLst_ValueChange( iGUI.iGUIDropDownList caller)
	{
		// Change unit for selected formation position
		if ((caller.selectedIndex != -1) && (_selectedFormationPosition != null) && (caller.userData != null))
		{
			List<string> unitIds = caller.userData as List<string>;
			if (unitIds != null)
			{
				// userData holds unit id strings parallel to the dropdown options.
				string unitId = unitIds[caller.selectedIndex];
				UnitySingleton<FormationViewManager>.Instance.AssignUnitToSelectedFormationPosition(unitId);
				// Enabling the Revert/Apply container marks the formation as having unapplied
				// edits.
				formationPanelRevertApplyContainer.setEnabled(true);
			}
		}
	}

	/// <summary>
	/// Each field change passes the field's current value straight to the view manager and marks
	/// the formation as edited.
	/// </summary>
	public void formationPanelOffsetRightTxtField_ValueChange( iGUI.iGUINumberField caller)
	{
		// Move selected formation position along Transversal (left / right)
		UnitySingleton<FormationViewManager>.Instance.MoveSelectedFormationPositionRightM(caller.value);
		formationPanelRevertApplyContainer.setEnabled(true);
	}

	public void formationPanelOffsetForwardTxtField_ValueChange( iGUI.iGUINumberField caller)
	{
		// Move selected formation position along Longitudinal (fore / aft)
		UnitySingleton<FormationViewManager>.Instance.MoveSelectedFormationPositionForwardM(caller.value);
		formationPanelRevertApplyContainer.setEnabled(true);
	}

	/// <summary>
	/// Resets the info panel to an empty, hidden state. It clears the six unit and detection lists,
	/// hides all four child panels, wires the six collapsible headers to one shared callback, and
	/// resets the game log.
	/// </summary>
	public void initInfoPanel()
	{
		// Clear info panels
		clearInfoPanels();

		// Deactivate all panels
		infoUnitsContainer.setEnabled(false);
		infoDetectionsContainer.setEnabled(false);
		infoGameLogPanel.setEnabled(false);
		infoSettingsPanel.setEnabled(false);

		// Setup collapsible panel headers
		infoUnitsBasesHeaderBtn.clickCallback = OnCollapsiblePanelHeaderClicked;
		infoUnitsSingleUnitsHeaderBtn.clickCallback = OnCollapsiblePanelHeaderClicked;
		infoUnitsGroupsHeaderBtn.clickCallback = OnCollapsiblePanelHeaderClicked;
		infoDetectionsBasesHeaderBtn.clickCallback = OnCollapsiblePanelHeaderClicked;
		infoDetectionsSingleUnitsHeaderBtn.clickCallback = OnCollapsiblePanelHeaderClicked;
		infoDetectionsGroupsHeaderBtn.clickCallback = OnCollapsiblePanelHeaderClicked;

		// Setup game log panels
		initInfoGameLogPanel();
	}

	/// <summary>
	/// While the pointer is over the info panel, the game view is told the mouse has left it.
	/// </summary>
	public void infoPanel_MouseOver( iGUI.iGUIPanel caller)
	{
		gameViewMouseOut();
	}

	public void infoPanel_MouseOut( iGUI.iGUIPanel caller)
	{
		// When leaving the info panel onto the bottom panel, the game view is not told the mouse
		// is back, because the pointer is still over UI.
		if (!bottomPanel.isMouseOver)
			gameViewMouseOver();
	}

	/// <summary>
	/// Only the six unit and detection containers are emptied here. Game log contents are reset
	/// separately by initInfoGameLogPanel.
	/// </summary>
	private void clearInfoPanels()
	{
		infoUnitsBasesContainer.removeAll();
		infoUnitsSingleUnitsContainer.removeAll();
		infoUnitsGroupsContainer.removeAll();
		
		infoDetectionsBasesContainer.removeAll();
		infoDetectionsSingleUnitsContainer.removeAll();
		infoDetectionsGroupsContainer.removeAll();
	}

	/// <summary>
	/// Missiles, torpedoes, sonobuoys and mines are never listed. Player units go to the Units tab
	/// and detections to the Detections tab, with land installations under Bases and everything
	/// else under single units. A unit that is neither a player unit nor a detection is ignored.
	/// </summary>
	private void addInfoPanelUnit(BaseUnit baseUnit)
	{
		// Only show units not missiles or sonobuoys
		if (baseUnit.IsMissileOrTorpedo || baseUnit.IsSonobuoy || baseUnit.IsMine)
			return;

		if (baseUnit.IsPlayerUnit)
		{
			// Player unit
			if (baseUnit.IsLandInstallation)
				addInfoPanelUnit(baseUnit, infoUnitsBasesContainer);
			else
				addInfoPanelUnit(baseUnit, infoUnitsSingleUnitsContainer);

			// The alert overlay is raised when the info panel is closed or another tab is showing,
			// so the user is told the Units list changed.
			if ((!infoPanel.enabled) || (!infoUnitsContainer.enabled))
				infoBtnUnits.showOverlay = true;
		}
		else if (baseUnit.IsDetection)
		{
			// Detection
			if (baseUnit.IsLandInstallation)
				addInfoPanelUnit(baseUnit, infoDetectionsBasesContainer);
			else
				addInfoPanelUnit(baseUnit, infoDetectionsSingleUnitsContainer);

			if ((!infoPanel.enabled) || (!infoDetectionsContainer.enabled))
				infoBtnDetections.showOverlay = true;
		}
	}

	private void removeInfoPanelUnit(BaseUnit baseUnit)
	{
		// Only process units not missiles or sonobuoys
		if (baseUnit.IsMissileOrTorpedo || baseUnit.IsSonobuoy || baseUnit.IsMine)
			return;

		// Uses the same filter and routing as the add method, so a unit is looked up only in the
		// container it would have been added to.
		if (baseUnit.IsPlayerUnit && baseUnit.IsLandInstallation)
			removeInfoPanelUnit(baseUnit, infoUnitsBasesContainer);
		else if (baseUnit.IsPlayerUnit)
			removeInfoPanelUnit(baseUnit, infoUnitsSingleUnitsContainer);
		else if (baseUnit.IsDetection && baseUnit.IsLandInstallation)
			removeInfoPanelUnit(baseUnit, infoDetectionsBasesContainer);
		else if (baseUnit.IsDetection)
			removeInfoPanelUnit(baseUnit, infoDetectionsSingleUnitsContainer);
	}

	/// <summary>
	/// Removing before adding keeps at most one button per unit in a container, so re-adding a unit
	/// replaces its button rather than duplicating it.
	/// </summary>
	private void addInfoPanelUnit(BaseUnit unit, iGUISelectedUnitsContainer unitsContainer)
	{
		// First remove this item from the container (if it exists)
		removeInfoPanelUnit(unit, unitsContainer);

		// Add an info panel unit
		iGUIButtonUnit button = unitsContainer.addElement<iGUIButtonUnit>();
		button.highlightOnUnitSelected = true;
		button.setData(unit);
		button.clickCallback = onInfoPanelUnitClicked;
		button.doubleClickCallback = onInfoPanelUnitDoubleClicked;

		// Make sure the container refreshes itself
		unitsContainer.container.container.refreshRect();
	}

	private void removeInfoPanelUnit(BaseUnit unit, iGUISelectedUnitsContainer unitsContainer)
	{
		// The count snapshot lets the container refresh only when a button was actually removed.
		int originalItemsCount = unitsContainer.itemCount;

		// Buttons are matched to the unit by reference. The break stops after the first match, so
		// the collection is not enumerated again after removeElement changes it.
		foreach (iGUIButtonUnit button in unitsContainer.items.OfType<iGUIButtonUnit>())
		{
			if (button.unit == unit)
			{
				unitsContainer.removeElement(button);
				break;
			}
		}

		if (originalItemsCount != unitsContainer.itemCount)
		{
			// Make sure the container refreshes itself
			unitsContainer.container.container.refreshRect();
		}
	}

	/// <summary>
	/// Filtering looks only at the group's main unit, so a group whose MainUnit is null is never
	/// filtered out. Player groups go to the Units tab and detected groups to the Detections tab.
	/// Unlike units, adding a group raises no alert overlay.
	/// </summary>
	private void addInfoPanelGroup(BaseGroup baseGroup)
	{
		// Only show groups not missiles or sonobuoys
		if (baseGroup.MainUnit != null)
		{
			if (baseGroup.MainUnit.IsMissileOrTorpedo || baseGroup.MainUnit.IsSonobuoy || baseGroup.MainUnit.IsMine)
				return;
		}

		if (baseGroup.IsPlayerGroup)
			addInfoPanelGroup(baseGroup, infoUnitsGroupsContainer);
		else if (baseGroup.IsDetection)
			addInfoPanelGroup(baseGroup, infoDetectionsGroupsContainer);
	}

	private void removeInfoPanelGroup(BaseGroup baseGroup)
	{
		// Only show groups not missiles or sonobuoys
		if (baseGroup.MainUnit != null)
		{
			if (baseGroup.MainUnit.IsMissileOrTorpedo || baseGroup.MainUnit.IsSonobuoy || baseGroup.MainUnit.IsMine)
				return;
		}

		if (baseGroup.IsPlayerGroup)
			removeInfoPanelGroup(baseGroup, infoUnitsGroupsContainer);
		else if (baseGroup.IsDetection)
			removeInfoPanelGroup(baseGroup, infoDetectionsGroupsContainer);
	}

	private void addInfoPanelGroup(BaseGroup group, iGUIContainer container)
	{
		// First remove this item from the container (if it exists)
		removeInfoPanelGroup(group, container);

		// Add an info panel group
		iGUISmartPrefab_InfoUnitsGroupPanel panel = container.addSmartObject("InfoUnitsGroupPanel").GetComponent<iGUISmartPrefab_InfoUnitsGroupPanel>();
		panel.Group = group;

		// Make sure the container refreshes itself
		container.container.container.refreshRect();
	}

	/// <summary>
	/// Matches by Group.Id rather than by reference, so a different group object with the same id
	/// still replaces the existing panel. Null items, and panels without a group, are skipped.
	/// </summary>
	private void removeInfoPanelGroup(BaseGroup group, iGUIContainer container)
	{
		int originalItemsCount = container.itemCount;

		foreach (iGUIElement item in container.items)
		{
			if (item != null)
			{
				iGUISmartPrefab_InfoUnitsGroupPanel groupPanel = item.GetComponent<iGUISmartPrefab_InfoUnitsGroupPanel>();
				if ((groupPanel != null) && (groupPanel.Group != null) && (groupPanel.Group.Id == group.Id))
				{
					container.removeElement(item);
					break;
				}
			}
		}

		if (originalItemsCount != container.itemCount)
		{
			// Make sure the container refreshes itself
			container.container.container.refreshRect();
		}
	}

	/// <summary>
	/// A single click only selects the unit. The double-click handler below also moves the camera
	/// focus onto it.
	/// </summary>
	private void onInfoPanelUnitClicked( iGUIElement caller)
	{
		iGUIButtonUnit button = caller as iGUIButtonUnit;
		if (button != null && (button.unit != null))
		{
			UnitManager.Instance.Select(button.unit);
		}
	}

	private void onInfoPanelUnitDoubleClicked( iGUIElement caller)
	{
		iGUIButtonUnit button = caller as iGUIButtonUnit;
		if (button != null && (button.unit != null))
		{
			UnitManager.Instance.Select(button.unit);
           	UnitySingleton<CameraManager>.Instance.SetCameraFocus(button.unit);
		}
	}

	private void onDetectedUnitSensorClicked( iGUIElement caller)
	{
		// userData holds a player unit id as a string. If GetPlayerUnit finds no unit for it,
		// nothing happens.
		Unit playerSensorUnit = UnitManager.Instance.GetPlayerUnit(caller.userData as string);
		if (playerSensorUnit != null)
		{
			UnitManager.Instance.Select(playerSensorUnit);
			UnitySingleton<CameraManager>.Instance.SetCameraFocus(playerSensorUnit);
		}
	}

	private void onInfoPanelSelectUnitClick( iGUIElement caller)
	{
		// Select it?
		BaseUnit unit = (BaseUnit)caller.userData;
		if (unit == null)
		{
			Debug.LogWarning("onInfoPanelSelectUnitClick::unit is null!");
			return;
		}

		UnitManager.Instance.Select(unit);
		UnitySingleton<CameraManager>.Instance.SetCameraFocus(unit);
	}

	private void onInfoPanelGroupHeaderClicked( iGUIElement caller)
	{
		// Only the group's main unit is selected and focused. Holding Left Control passes true as
		// the second argument to Select.
		BaseGroup group = caller.userData as BaseGroup;
		if (group != null)
		{
			group.MainUnit.IsSelected = false;

			// LEFT CONTROL should add to selection.
			UnitManager.Instance.Select(group.MainUnit, Input.GetKey(KeyCode.LeftControl), true);

			UnitySingleton<CameraManager>.Instance.SetCameraFocus(group.MainUnit);
		}
	}

	/// <summary>
	/// Empties the battle report, message and objectives views and clears the filter text and
	/// message body. It then makes Battle Reports the active tab.
	/// </summary>
	public void initInfoGameLogPanel()
	{
		// Clear battle reports
		infoBattleReportsScrollView.removeAll();
		infoBattleReportsFilterTxtField.value = string.Empty;

		// Show battle reports tab
		infoGameLogBattleReportsTabTglBtn.value = false;
		infoGameLogMessagesTabTglBtn.value = true;
		infoGameLogObjectivesTabTglBtn.value = true;
		infoGameLogBattleReportsTabTglBtn.setValue(true);

		// Clear game log messages
		infoMessagesScrollView.removeAll();
		infoMessagesMsgBodyPnl.label.text = string.Empty;

		// Clear objectives
		infoObjectivesTicker.removeAll();
	}

	/// <summary>
	/// Resets all four toolbox toggles to off.
	/// </summary>
	public void initToolboxPanel()
	{
		infoBtnUnits.value = false;
		infoBtnDetections.value = false;
		infoBtnLog.value = false;
		infoBtnSettings.value = false;
	}

	/// <summary>
	/// Shows one child panel inside the info panel. infoPanel.userData records the panel currently
	/// shown. Asking for that same panel returns early; asking for another one hides the previous
	/// panel first, so only one child is visible at a time.
	/// </summary>
	private void setInfoPanel( iGUIContainer panel)
	{
		// First close currently open panel?
		if (infoPanel.userData != null)
		{
			iGUIContainer p = (iGUIContainer)infoPanel.userData;
			if (p == panel)
				return;

			p.setEnabled(false);
		}

		infoPanel.userData = panel;
		panel.setEnabled(true);
		infoPanel.setEnabled(true);
	}

	/// <summary>
	/// Hides both the recorded child panel and the info panel frame, and clears the record so the
	/// next setInfoPanel call starts fresh.
	/// </summary>
	private void closeInfoPanel()
	{
		if (infoPanel.userData != null)
		{
			iGUIElement p = (iGUIElement)infoPanel.userData;
			p.setEnabled(false);
		}
		infoPanel.userData = null;
		infoPanel.setEnabled(false);
	}

	/// <summary>
	/// toolboxPanel.userData records the pressed toggle. Pressing a different toggle sets the
	/// previous one's value to false, so the toggles act as a radio group.
	/// </summary>
	private void setSelectedToolboxButton( iGUIToggleButton button)
	{
		if (toolboxPanel.userData != null)
		{
			iGUIToggleButton b = (iGUIToggleButton)toolboxPanel.userData;
			if (b == button)
				return;

			b.value = false;
		}

		toolboxPanel.userData = button;
	}

	private void clearSelectedToolboxButton()
	{
		if (toolboxPanel.userData != null)
		{
			iGUIToggleButton b = (iGUIToggleButton)toolboxPanel.userData;
			b.value = false;
		}

		toolboxPanel.userData = null;
	}

	/// <summary>
	/// Shared handler for the four toolbox toggles. Turning a toggle on opens its panel, records
	/// the button and clears its alert overlay. Turning it off closes the info panel and clears the
	/// record.
	/// </summary>
	private void infoBtnValueChanged( iGUIToggleButton caller, iGUIContainer panel)
	{
		if (caller.value)
		{
			setInfoPanel(panel);
			setSelectedToolboxButton(caller);

			// Hide alert for this panel
			caller.showOverlay = false;
		}
		else
		{
			closeInfoPanel();
			clearSelectedToolboxButton();
		}
	}

	public void infoBtnUnits_ValueChange( iGUIToggleButton caller)
	{
		infoBtnValueChanged(caller, infoUnitsContainer);
	}

	public void infoBtnDetections_ValueChange( iGUIToggleButton caller)
	{
		infoBtnValueChanged(caller, infoDetectionsContainer);
	}

	public void infoBtnLog_ValueChange( iGUIToggleButton caller)
	{
		infoBtnValueChanged(caller, infoGameLogPanel);
	}

	public void infoBtnSettings_ValueChange( iGUIToggleButton caller)
	{
		infoBtnValueChanged(caller, infoSettingsPanel);
	}

	public void infoCloseBtn_Click( iGUI.iGUIButton caller)
	{
		closeInfoPanel();
		clearSelectedToolboxButton();
		// The panel under the pointer has just been hidden, so the game view is told the mouse is
		// over it again.
		gameViewMouseOver();
	}

	public void infoGameLogBattleReportsTabTglBtn_ValueChange( iGUIToggleButton caller)
	{
		// An active tab is made read-only, so clicking it cannot switch it off. It goes off only
		// when another tab turns on and calls setValue(false) here. The three tab handlers
		// together keep one tab active.
		caller.readOnly = caller.value;
		infoBattleReportsContainer.setEnabled(caller.value);
		if (caller.value)
		{
			infoGameLogMessagesTabTglBtn.setValue(false);
			infoGameLogObjectivesTabTglBtn.setValue(false);
		}
	}

	public void infoGameLogMessagesTabTglBtn_ValueChange( iGUIToggleButton caller)
	{
		caller.readOnly = caller.value;
		infoMessagesContainer.setEnabled(caller.value);
		if (caller.value)
		{
			infoGameLogBattleReportsTabTglBtn.setValue(false);
			infoGameLogObjectivesTabTglBtn.setValue(false);
		}
	}

	public void infoGameLogObjectivesTabTglBtn_ValueChange( iGUIToggleButton caller)
	{
		caller.readOnly = caller.value;
		infoObjectivesPanel.setEnabled(caller.value);
		if (caller.value)
		{
			infoGameLogBattleReportsTabTglBtn.setValue(false);
			infoGameLogMessagesTabTglBtn.setValue(false);
		}
	}

	/// <summary>
	/// Routes each message by type. Battle report types are queued, and those with a priority below
	/// Normal in enum order also become info messages. Chat and game messages go to the chat list,
	/// and unit order and unit messages go to the unit message list. All other types become info
	/// messages. Only the battle report queue and info messages can raise the Log alert.
	/// </summary>
	private void addGameLogMessage(Message message)
	{
		bool unhideGameLogTab = false;

		switch(message.Type)
        {
			case MessageType.MissileOutOfFuel:
			case MessageType.MissileMissed:
			case MessageType.MissileSoftKilled:
			case MessageType.UnitDamaged:
			case MessageType.UnitDestroyed:			
			case MessageType.DetectionDamaged:
			case MessageType.DetectionDestroyed:
				unhideGameLogTab = addBattleReport(message);
				
				// Battle reports are taken as info messages too
				if (message.Priority < Priority.Normal)
					addInfoMessage(message);
				break;
			case MessageType.Chat:
				chatListBox.addChatMessage(message);
				break;
			case MessageType.GameMessage:
				chatListBox.addGameMessage(message);
				break;
			case MessageType.UnitOrderGiven:
			case MessageType.UnitOrderFailed:
			case MessageType.UnitMessage:
				unitMessagesLstBx.AddMessage(message);
				break;
			default:
				unhideGameLogTab = addInfoMessage(message);
				break;
        }

		// Unhide this tab if new message (might be hidden by message filters)
		if (unhideGameLogTab)
		{			
			// Show alert?
			if ((!infoPanel.enabled) || (!infoGameLogPanel.enabled))
				infoBtnLog.showOverlay = true;
		}
	}

	/// <summary>
	/// Returns false only for a null or invalid message. A message hidden by its priority filter
	/// still gets a row and returns true, so a later filter change can reveal it and the Log alert
	/// is still raised. Priorities not listed in the switch stay visible.
	/// </summary>
	private bool addInfoMessage(Message message)
	{
		// Messages can be null? base object only, are sent to client?
		if ((message == null) || (!message.IsValid))
			return false;

		bool messageVisible = true;
		switch (message.Priority)
		{
			case Priority.Flash:
			case Priority.Immediate:
			case Priority.Critical:
			case Priority.Warning:
				if (!infoMessagesCriticalTglBtn.value)
					messageVisible = false;
				break;
			case Priority.Normal:
				if (!infoMessagesNormalTglBtn.value)
					messageVisible = false;
				break;
			case Priority.Low:
				if (!infoMessagesLowTglBtn.value)
					messageVisible = false;
				break;
		}

		// MUST specify Rect to avoid weird behaviour!!!
		var panel = infoMessagesScrollView.addElement<iGUIPanel>(new Rect(0.0f, 0.0f, 1.0f, 0.07f));
		if (panel != null)
		{
			// Times are shown as 24-hour hours and minutes, for example "[14:05] Header".
			panel.label.text = string.Format("[{0}] {1}", message.Time.ToString("HH:mm"), message.Header);

			// Info messages can contain more info in body tooltip
			panel.label.tooltip = message.Body;

			// Hold priority inside userdata so filtering can be done more efficiently
			panel.userData = message.Priority;

			// The row is created even when filtered out. It is only disabled.
			panel.setEnabled(messageVisible);
		}
		return true;
	}

	/// <summary>
	/// Only queues the report. A report without a BattleDamageReport is dropped and returns false,
	/// so it raises no alert.
	/// </summary>
	private bool addBattleReport(Message message)
	{
		// Hmmm... some messages can have null damage reports even if they're of battle report type
		if (message.BattleDamageReport == null)
			return false;

		_NewBattleReports.Add(message);
		return true;
	}

	/// <summary>
	/// Builds rows for every queued battle report in one batch, then empties the queue. The order
	/// values start at the current item count, so new rows continue the existing sequence. Each
	/// row's visibility follows the same priority filters as updateBattleReports.
	/// </summary>
	private void addNewBattleReports()
	{
		if (_NewBattleReports.Count > 0)
		{				
			// The prefab is loaded once per batch rather than once per report.
			GameObject battleReportItemPrefab = Resources.Load("SmartObjects/BattleReportItemPrefab") as GameObject;
			int order = infoBattleReportsScrollView.allItems.Count();
			int displayedReportsCount = 0;
			foreach (var battleReport in _NewBattleReports)
			{
				bool messageVisible = true;
				switch (battleReport.Priority)
				{
					case Priority.Flash:
					case Priority.Immediate:
					case Priority.Critical:
					case Priority.Warning:
						if (!infoBattleReportsCriticalTglBtn.value)
							messageVisible = false;
						break;
					case Priority.Normal:
						if (!infoBattleReportsNormalTglBtn.value)
							messageVisible = false;
						break;
					case Priority.Low:
						if (!infoBattleReportsLowTglBtn.value)
							messageVisible = false;
						break;
				}

				GameObject battleReportObj = Instantiate(battleReportItemPrefab) as GameObject;
				battleReportObj.transform.parent = infoBattleReportsScrollView.transform;
				
				iGUISmartObject smartObj = battleReportObj.GetComponent<iGUISmartObject>();
				
				if (smartObj != null)
				{
					// Because the prefab is instantiated directly, the code component named by
					// codeTypeName is resolved and added here. This lets GetComponent below find
					// the battle report item.
					smartObj.variableName = string.Empty;
					smartObj.codeType = TypeHelper.findType(smartObj.codeTypeName);
					smartObj.codeComponent = battleReportObj.AddComponent(smartObj.codeType);
				}

				iGUISmartPrefab_BattleReportItem battleReportItem = battleReportObj.GetComponent<iGUISmartPrefab_BattleReportItem>();
				battleReportItem.setOrder(order);
				battleReportItem.setBattleReport(battleReport);
				battleReportItem.setEnabled(messageVisible);

				if (messageVisible)
					displayedReportsCount++;

				// Keep ordering
				++order;
			}

			_NewBattleReports.Clear();
			
			// Make sure this refreshes correctly
			infoBattleReportsScrollView.refreshRect();

			// Keep scrollbar fixed if scrolled down
			if ((infoBattleReportsScrollView.scrollPosition.y != 0.0f) && (displayedReportsCount > 0))
			{
				float height = infoBattleReportsScrollView.items[0].rect.height + infoBattleReportsScrollView.itemsMargin.top + infoBattleReportsScrollView.itemsMargin.bottom;
				infoBattleReportsScrollView.scrollPosition.y += (displayedReportsCount * height);
			}
		}
	}

	public void infoBattleReportsLowTglBtn_ValueChange( iGUIToggleButton caller)
	{
		updateBattleReports();
	}

	public void infoBattleReportsNormalTglBtn_ValueChange( iGUIToggleButton caller)
	{
		updateBattleReports();
	}

	public void infoBattleReportsCriticalTglBtn_ValueChange( iGUIToggleButton caller)
	{
		updateBattleReports();
	}

	/// <summary>
	/// Reapplies the battle report priority filters to every built row, enabling both the component
	/// and its root panel. Rows whose report priority is not listed in the switch are left as they
	/// are.
	/// </summary>
	private void updateBattleReports()
	{
		foreach (var item in infoBattleReportsScrollView.allItems)
		{
			var battleReportItem = item.GetComponent< iGUISmartPrefab_BattleReportItem >();
			if (battleReportItem != null && battleReportItem.battleReport != null)
			{
				switch (battleReportItem.battleReport.Priority)
				{
					case Priority.Flash:
					case Priority.Immediate:
					case Priority.Critical:
					case Priority.Warning:
						battleReportItem.enabled = infoBattleReportsCriticalTglBtn.value;
						battleReportItem.rootPanel.enabled = infoBattleReportsCriticalTglBtn.value;
						break;
					case Priority.Normal:
						battleReportItem.enabled = infoBattleReportsNormalTglBtn.value;
						battleReportItem.rootPanel.enabled = infoBattleReportsNormalTglBtn.value;
						break;
					case Priority.Low:
						battleReportItem.enabled = infoBattleReportsLowTglBtn.value;
						battleReportItem.rootPanel.enabled = infoBattleReportsLowTglBtn.value;
						break;
				}
			}
		}

		infoBattleReportsScrollView.refreshRect();
	}

	public void infoMessagesLowTglBtn_ValueChange( iGUIToggleButton caller)
	{
		updateInfoMessages();
	}

	public void infoMessagesNormalTglBtn_ValueChange( iGUIToggleButton caller)
	{
		updateInfoMessages();
    }

	public void infoMessagesCriticalTglBtn_ValueChange( iGUIToggleButton caller)
	{
		updateInfoMessages();
	}

	/// <summary>
	/// Reapplies the message filters using the priority stored in each row's userData by
	/// addInfoMessage. Rows without userData are skipped.
	/// </summary>
	private void updateInfoMessages()
	{
		foreach (var item in infoMessagesScrollView.allItems)
		{
			if (item.userData != null)
			{
				var priority = (Priority)item.userData;
				switch (priority)
				{
					case Priority.Flash:
					case Priority.Immediate:
					case Priority.Critical:
					case Priority.Warning:
						item.enabled = infoMessagesCriticalTglBtn.value;
						break;
					case Priority.Normal:
						item.enabled = infoMessagesNormalTglBtn.value;
						break;
					case Priority.Low:
						item.enabled = infoMessagesLowTglBtn.value;
						break;
				}
			}
		}

		infoMessagesScrollView.refreshRect();
    }

	/// <summary>
	/// Returns a new GUIStyle copied from the skin's style, so changing it leaves the shared style
	/// untouched. GetStyle below returns the shared instance itself, so edits made through it
	/// affect every user of that style.
	/// </summary>
	private GUIStyle GetCopyStyle(string styleName)
	{
		return new GUIStyle(gameUIRoot.guiSkin.GetStyle(styleName));
	}

	private GUIStyle GetStyle(string styleName)
	{
		return gameUIRoot.guiSkin.GetStyle(styleName);
	}

	/// <summary>
	/// One option is added per WeaponOrders name, in the order Enum.GetNames returns them. Each
	/// label is localized with the key "WEAPON_ORDERS_" plus the upper-cased name.
	/// refreshSettingsValues relies on the option index matching the int value of
	/// DefaultWeaponOrders.
	/// </summary>
	public void settingsDefaultWeaponOrdersDrpDwnLst_Init( iGUI.iGUIDropDownList caller)
	{
		caller.removeAll();

		foreach (string s in Enum.GetNames(typeof (GameConstants.WeaponOrders))) 
		{
			caller.addOption(Language.Get("WEAPON_ORDERS_" + s.ToUpper()));
		}
	}

	private void refreshSettingsValues(PlayerInfo info)
	{
		// A null info leaves every settings control unchanged.
		if (info != null)
		{
			int index = (int)info.DefaultWeaponOrders;
			// An out-of-range weapon orders value leaves the current dropdown selection as it is.
			if ((index >= 0) && (index < settingsDefaultWeaponOrdersDrpDwnLst.options.Count))
				settingsDefaultWeaponOrdersDrpDwnLst.selectedIndex = index;

			settingsDetectionsAsHostileTglBtn.value = info.IsAllUnknownContactsHostile;
			settingsAutomaticEvasionTglBtn.value = info.IsAutomaticallyEvadingAttacks;
			settingsAutomaticSensorResponseTglBtn.value = info.IsAutomaticallyRespondingToActiveSensor;
			settingsAutomaticTimeOnDetectionTglBtn.value = info.IsAutomaticallyChangingTimeOnDetection;
			// Time compression values are turned into dropdown positions through
			// getTimeCompressionIndex, rather than being used as indices directly.
			settingsAutomaticTimeOnDetectionDrpDwnLst.selectedIndex = getTimeCompressionIndex(settingsAutomaticTimeOnDetectionDrpDwnLst, (int)info.TimeCompressionOnDetection);
			settingsAutomaticTimeOnBattleReportTglBtn.value = info.IsAutomaticallyChangingTimeOnBattleReport;
			settingsAutomaticTimeOnBattleReportDrpDwnLst.selectedIndex = getTimeCompressionIndex(settingsAutomaticTimeOnBattleReportDrpDwnLst, (int)info.TimeCompressionOnBattleReport);
			settingsAutomaticTimeOnNoOrderTglBtn.value = info.IsAutomaticallyChangingTimeOnNoOrder;
			settingsAutomaticTimeOnNoOrderDrpDwnLst.selectedIndex = getTimeCompressionIndex(settingsAutomaticTimeOnNoOrderDrpDwnLst, (int)info.TimeCompressionOnNoOrder);
		}
	}
}
