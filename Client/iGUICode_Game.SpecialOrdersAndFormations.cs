/*
 * Drives the sensor, special-orders and formation panels of the game screen and the unit-group
 * list beside them. Button clicks only switch the OrderManager singleton's CurrentOrder, and the
 * panels' enable and disable handlers react to that. The special orders panel works out which tabs
 * the selected unit can use, lists its non-weapon equipment and keeps
 * OrderManager.CurrentSpecialOrder in step with the active tab and jamming toggles. The formation
 * panel feeds a chosen group into the FormationViewManager singleton and shows that group's
 * formation, positions and units. The group list tracks picked units and groups in
 * selectedFormationPanelUnits and selectedFormationPanelGroups, which decide whether the join and
 * split buttons are passive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using System.Linq;
using System;

public partial class iGUICode_Game : MonoBehaviour
{	
	/// <summary>
	/// The new deployed state is the opposite of what the toggle button shows, not something read
	/// from the sensor itself. With no sensor selected it only logs a warning.
	/// </summary>
	public void sensorsPanelDeployDeepBtn_Click (iGUIButton caller)
	{
		if (currentSelectedSensor != null) {
			var currentValue = sensorsPanelDeployedDeepToggleBtn.value;
			UnitySingleton<OrderManager>.Instance.SetSensorDeployedState (currentSelectedSensor, !currentValue, true);
		} else {
			Debug.LogWarning("No sensor to change deployed state on");
		}
	}
	
	/// <summary>
	/// Clears the current order instead of hiding the panel directly.
	/// </summary>
	public void sensorsPanelCloseBtn_Click (iGUIButton caller)
	{
		UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
	}
	
	/// <summary>
	/// Works as a toggle: a second click while special orders are active sets the order back to
	/// None.
	/// </summary>
	public void specialOrdersBtn_Click (iGUIButton caller)
	{
        if (UnitySingleton<OrderManager>.Instance.CurrentOrder != OrderManager.OrderType.SpecialOrders) {
            UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.SpecialOrders;
        } else {
            UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
        }
	}

    public void specialOrdersPanel_Enable(iGUIPanel caller)
    {
        // The equipment panel shown before this one is stored in the panel's userData so the
        // disable handler can restore it. It must be read here, before setUnitEquipmentPanel
        // changes currentEquipmentPanel.
        caller.userData = currentEquipmentPanel;
        setUnitEquipmentPanel(UnitEquipmentPanel.Specials);
		updateSpecialOrdersPanel();
    }

    public void specialOrdersPanel_Disable(iGUIPanel caller)
    {
        // The stored panel is restored only if specials is still the one shown, so a panel picked
        // in the meantime is left alone.
        if (currentEquipmentPanel == UnitEquipmentPanel.Specials)
        {
            setUnitEquipmentPanel((UnitEquipmentPanel)(caller.userData));
        }
        // Undoes the passive flag that updateSpecialOrdersPanel puts on selected-unit buttons
        // whose units cannot take special weapon orders.
        foreach(iGUIButtonUnit b in selectedUnitsContainer.items.OfType<iGUIButtonUnit>())
        {
            b.passive = false;
        }
    }

	/// <summary>
	/// Does nothing unless a player unit is selected. It marks the tabs the unit cannot use as
	/// passive, moves off an unusable tab, lists the unit's equipment and then sets
	/// CurrentSpecialOrder from the active tab.
	/// </summary>
	private void updateSpecialOrdersPanel()
	{
		if (CurrentSelectedUnit != null && CurrentSelectedUnit.IsPlayerUnit)
        {
            Unit unit = CurrentSelectedUnit as Unit;

            specialOrdersMineTab.passive = !unit.SupportsSpecialOrder(SpecialOrders.DropMine);
            specialOrdersSonobuoyTab.passive = !unit.SupportsSpecialOrder(SpecialOrders.DropSonobuoy);

            // The jamming tab stays usable if the unit supports at least one of the three jamming
            // kinds.
            specialOrdersJammingTab.passive = !(unit.SupportsSpecialOrder(SpecialOrders.JamCommunications) ||
                                                unit.SupportsSpecialOrder(SpecialOrders.JamRadar) ||
                                                unit.SupportsSpecialOrder(SpecialOrders.DistortRadar));

            // The tab the player chose stays while the unit can use it.
            iGUIElement[] tabs = { specialOrdersMineTab, specialOrdersSonobuoyTab, specialOrdersJammingTab };
            // activePanel indexes this array in the order mine, sonobuoy, jamming, which is also
            // the order the switch below relies on. If the active tab is passive,
            // showUsableSpecialOrder picks another one.
            if (tabs[specialOrdersTabGroup.activePanel].passive)
            {
                showUsableSpecialOrder();
            }

            // The toggle flags are refreshed only while the jamming tab is usable.
            if (!specialOrdersJammingTab.passive)
            {
                specialOrdersRadarDegradationToggleBtn.passive = !unit.SupportsSpecialOrder(SpecialOrders.JamRadar);
                specialOrdersCommunicationDegradationToggleBtn.passive = !unit.SupportsSpecialOrder(SpecialOrders.JamCommunications);
                specialOrdersRadarDistortionToggleBtn.passive = !unit.SupportsSpecialOrder(SpecialOrders.DistortRadar);
            }
            	
            // Groups the unit's items by class, keeping only non-weapon classes with no EW
            // countermeasures type, so each class gets one button that holds all its instances.
            // For example, two mines of one class and one sonobuoy of another give two buttons,
            // holding lists of 2 and 1.
            var weapons = new Dictionary<WeaponClass, List<Weapon>>();
            foreach (Weapon w in unit.Weapons)
            {
                if (w.Class.IsNotWeapon && w.Class.EwCounterMeasures == EwCounterMeasuresType.None)
                {
                    if (weapons.ContainsKey(w.Class))
                    {
                        weapons[w.Class].Add(w);
                    }
                    else
                    {
                        weapons.Add(w.Class, new List<Weapon>() {w });
                    }
                }
            }
            
            // The grid is rebuilt from scratch on every refresh, and the buttons follow the
            // dictionary's enumeration order.
            specialOrdersGridContainer.removeAll();
            foreach (var i in weapons.Values)
            {
                iGUIButtonWeapon wpn = specialOrdersGridContainer.addElement<iGUIButtonWeapon>();
                wpn.clickCallback = onUnitSpecialButtonClicked;
                wpn.useShortName = false;
                wpn.setData(i);
            }

            switch (specialOrdersTabGroup.activePanel)
            {
                case 0:
                {
                    UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder = SpecialOrders.DropMine;
                    break;
                }
				case 1:
				{
                    UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder = SpecialOrders.DropSonobuoy;
					break;
				}
                // If several usable toggles are on, the first one checked wins, because its block
                // clears the other two. With radar and communications both on, the order becomes
                // JamRadar and communications is switched off, so the second check fails. With
                // only communications and distortion on, communications wins.
                case 2:
                {
					//reset highlight on jamming types
					if (!specialOrdersRadarDegradationToggleBtn.passive && 
				        specialOrdersRadarDegradationToggleBtn.value)
					{
						UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder = SpecialOrders.JamRadar;
                        specialOrdersCommunicationDegradationToggleBtn.value = false;
                        specialOrdersRadarDistortionToggleBtn.value = false;
					}
					if (!specialOrdersCommunicationDegradationToggleBtn.passive && 
				        specialOrdersCommunicationDegradationToggleBtn.value)
					{
                        UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder = SpecialOrders.JamCommunications;
                        specialOrdersRadarDegradationToggleBtn.value = false;
                        specialOrdersRadarDistortionToggleBtn.value = false;
					}
					if (!specialOrdersRadarDistortionToggleBtn.passive && 
				        specialOrdersRadarDistortionToggleBtn.value)
					{
                        UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder = SpecialOrders.DistortRadar;
                        specialOrdersCommunicationDegradationToggleBtn.value = false;
                        specialOrdersRadarDegradationToggleBtn.value = false;
					}
                    break;
                }
                // Any other panel index leaves CurrentSpecialOrder unchanged.
                default:
                    break;
            }

            // Greys out each selected-unit button whose unit is not a Unit or does not support
            // special weapons orders. specialOrdersPanel_Disable clears this again.
            foreach (iGUIButtonUnit b in this.selectedUnitsContainer.items.OfType<iGUIButtonUnit>())
            {
                Unit u = b.unit as Unit;
                if (u == null || !u.SupportsOrder(GameConstants.OrderType.SpecialWeapons))
                {
                    b.passive = true;
                }
            }
        }		
	}
	
	/// <summary>
	/// Recomputes which jamming toggles are usable and switches on the first usable one, in the
	/// order radar degradation, communications degradation, radar distortion. If none is usable,
	/// nothing is switched on.
	/// </summary>
	public void specialOrdersJammingContainer_Enable(iGUIContainer caller)
	{		
		if (CurrentSelectedUnit != null && CurrentSelectedUnit.IsPlayerUnit)
    	{			
			Unit unit = CurrentSelectedUnit as Unit;

			specialOrdersRadarDegradationToggleBtn.passive = !unit.SupportsSpecialOrder(SpecialOrders.JamRadar);
			specialOrdersCommunicationDegradationToggleBtn.passive = !unit.SupportsSpecialOrder(SpecialOrders.JamCommunications);
			specialOrdersRadarDistortionToggleBtn.passive = !unit.SupportsSpecialOrder(SpecialOrders.DistortRadar);

			if (!specialOrdersRadarDegradationToggleBtn.passive)
			{
                // value is cleared first so that setValue(true) always moves the toggle from off
                // to on, even if it was already on.
                specialOrdersRadarDegradationToggleBtn.value = false;
                specialOrdersRadarDegradationToggleBtn.setValue(true);
			}
			else if (!specialOrdersCommunicationDegradationToggleBtn.passive)
			{
                specialOrdersCommunicationDegradationToggleBtn.value = false;
                specialOrdersCommunicationDegradationToggleBtn.setValue(true);
			}
			else if (!specialOrdersRadarDistortionToggleBtn.passive)
			{
                specialOrdersRadarDistortionToggleBtn.value = false;
                specialOrdersRadarDistortionToggleBtn.setValue(true);
			}
		}
	}

	/// <summary>
	/// The three jamming toggles act as radio buttons. A toggle that is on is made read-only, so
	/// clicking it again cannot switch it off. Turning one on switches the other two off and sets
	/// CurrentSpecialOrder. Turning one off only clears readOnly, so it can be picked again later.
	/// </summary>
	public void specialOrdersRadarDegradationToggleBtn_ValueChange(iGUIToggleButton caller)
	{
		caller.readOnly = caller.value;
		
		if (caller.value)
		{
			// !caller.value is always false inside this branch.
			specialOrdersCommunicationDegradationToggleBtn.setValue(!caller.value);
			specialOrdersRadarDistortionToggleBtn.setValue(!caller.value);

            UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder = SpecialOrders.JamRadar;
		}
	}
	
	/// <summary>
	/// Same radio-button rule as radar degradation, setting JamCommunications.
	/// </summary>
	public void specialOrdersCommunicationDegradationToggleBtn_ValueChange(iGUIToggleButton caller)
	{
		caller.readOnly = caller.value;
		
		if (caller.value)
		{
			specialOrdersRadarDegradationToggleBtn.setValue(!caller.value);
			specialOrdersRadarDistortionToggleBtn.setValue(!caller.value);

            UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder = SpecialOrders.JamCommunications;
		}
	}
	
	/// <summary>
	/// Same radio-button rule as radar degradation, setting DistortRadar.
	/// </summary>
	public void specialOrdersRadarDistortionToggleBtn_ValueChange(iGUIToggleButton caller)
	{
		caller.readOnly = caller.value;
		
		if (caller.value)
		{
			specialOrdersRadarDegradationToggleBtn.setValue(!caller.value);
			specialOrdersCommunicationDegradationToggleBtn.setValue(!caller.value);

            UnitySingleton<OrderManager>.Instance.CurrentSpecialOrder = SpecialOrders.DistortRadar;
		}
	}
	
	/// <summary>
	/// Like the sensors panel, closing clears the current order.
	/// </summary>
	public void specialOrdersCloseBtn_Click (iGUIButton caller)
	{		
        UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
	}
	
	/// <summary>
	/// Fills the {0} placeholder in the label's tooltip with the localized yes or no in upper case.
	/// The formatted text overwrites the tooltip itself.
	/// </summary>
	void updateYesNoTooltip(iGUIToggleButton caller)
	{
		if (caller.value)
		{
			caller.label.tooltip = string.Format(caller.label.tooltip, Language.Get("ID_YES").ToUpper());
		}
		else
		{
			caller.label.tooltip = string.Format(caller.label.tooltip, Language.Get("ID_NO").ToUpper());
		}
	}
	
	/// <summary>
	/// Toggles the formation order in the same way specialOrdersBtn_Click toggles special orders.
	/// </summary>
	public void formationBtn_Click (iGUIButton caller)
	{
        if (UnitySingleton<OrderManager>.Instance.CurrentOrder != OrderManager.OrderType.Formation)
        {
            UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.Formation;
        }
        else
        {
            UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
        }
	}
	
	public void formationPanel_Enable (iGUIPanel caller)
	{		
		UnitySingleton<FormationViewManager>.Instance.SetEnabled (true);
	}
	
	public void formationPanel_Disable (iGUIPanel caller)
	{		
		// The view is switched off before the units are reselected and the panel is cleared.
		UnitySingleton<FormationViewManager>.Instance.SetEnabled (false);

        //Trigger a reselect on the units the formations are changed for.  Done to update the Unit Group GUI where
        //units that are being assigned have garbage in their stuff
        List<BaseUnit> dummy = new List<BaseUnit>(units);
        clearUnits();
        foreach (BaseUnit unit in dummy)
        {
            OnUnitSelected(unit);
        }

		clearFormationPanel ();
	}
	
	public void formationPanel_MouseOver (iGUIPanel caller)
	{
		// While the pointer is over the formation panel, the game view is told the mouse has left
		// it.
		gameViewMouseOut ();
	}
	
	public void formationPanel_MouseOut (iGUIPanel caller)
	{
		// Moving from this panel onto the action bar does not count as entering the game view.
		if (!actionBarPanel.isMouseOver)
		{
			gameViewMouseOver ();
		}
	}
	
	/// <summary>
	/// Resets the offsets, the group name, the formation, unit and position lists with their
	/// userData, and the FormationViewManager. The revert/apply controls stay hidden until
	/// formationPositionUpdated shows them.
	/// </summary>
	void clearFormationPanel ()
	{
		formationPanelRevertApplyContainer.enabled = false;
		formationPanelOffsetRightTxtField.value = 0;
		formationPanelOffsetForwardTxtField.value = 0;		
		formationPanelGroupNameLbl.label.text = string.Empty;
		formationPanelDropDownList.removeAll();
		formationPanelDropDownList.userData = null;
		formationPanelUnitDrpDwnLst.removeAll();		
		formationPanelUnitDrpDwnLst.userData = null;
		formationPanelPositionDrpDwnLst.removeAll();
		formationPanelPositionDrpDwnLst.userData = null;
		UnitySingleton<FormationViewManager>.Instance.Reset ();
	}
	
	void setFormationPanelGroup (Group group)
	{
		UnitySingleton<FormationViewManager>.Instance.SetGroup (group);
		Bounds bounds = UnitySingleton<FormationViewManager>.Instance.FormationBounds;
		// Picks a zoom step from the formation's far z edge in 500-unit bands, plus one. For
		// example, center.z 300 and extents.z 950 give 1250 / 500 = 2.5, which floors to 2, so the
		// step is 3.
		int index = Mathf.FloorToInt ((bounds.extents.z + bounds.center.z) / 500f) + 1;
		formationPanelZoomSlider.setValue (index);
		formationPanelDropDownList.removeAll ();
		foreach (Formation formation in UnitySingleton<GameManager>.Instance.Formations)
		{
			// Aircraft formations are offered only to aircraft groups. The group's current
			// formation is preselected by matching its Id.
			if (formation.IsAircraftFormation && !group.IsAircraftGroup)
			{
				continue;
			}
			int optionIndex = formationPanelDropDownList.addOption (new GUIContent (formation.Id, formation.Description));
			if (group.Formation != null && formation.Id == group.Formation.Id)
			{
				formationPanelDropDownList.selectedIndex = optionIndex;
			}
		}
		formationPanelPositionDrpDwnLst.removeAll ();
		formationPanelUnitDrpDwnLst.removeAll ();
		// The position list is filled only when the group has a formation. Its userData then holds
		// that formation's positions; otherwise it keeps whatever it held before.
		if (group.Formation != null)
		{
			foreach (FormationPosition position in group.Formation.FormationPositions)
			{
				formationPanelPositionDrpDwnLst.addOption (position.Id);
			}
			formationPanelPositionDrpDwnLst.userData = group.Formation.FormationPositions;
		}
		// -1 leaves no position selected.
		formationPanelPositionDrpDwnLst.selectedIndex = -1;
		// The group's main unit is left out of the unit list. unitIds runs parallel to the
		// options, so an option index maps to a unit Id, and setFormationPosition relies on that.
		List<string> unitIds = new List<string> ();
		foreach (BaseUnit unit in group.Units)
		{
			if (!unit.IsGroupMainUnit)
			{
				formationPanelUnitDrpDwnLst.addOption (new GUIContent (unit.Name, unit.ClassLongName));
				unitIds.Add (unit.Id);
			}
		}
		formationPanelUnitDrpDwnLst.userData = unitIds;
		formationPanelGroupNameLbl.label.text = group.Name;
		formationPanelOffsetRightTxtField.value = 0f;
		formationPanelOffsetForwardTxtField.value = 0f;
	}
	
	/// <summary>
	/// Refreshes the fields only if the changed position is the one on show, but always enables the
	/// revert/apply controls.
	/// </summary>
	public void formationPositionUpdated (FormationPosition position)
	{
		if (_selectedFormationPosition == position)
		{
			setFormationPosition (position);
		}
		formationPanelRevertApplyContainer.enabled = true;
	}
	
	/// <summary>
	/// Shows one position in the panel, and null clears the offsets and all four selections.
	/// Offsets are cast to int, so 152.7 m becomes 152. The lists are matched by option text
	/// against the Id, Role.ToString() and UnitType.ToString(), and a miss leaves -1.
	/// </summary>
	public void setFormationPosition (FormationPosition position)
	{
		formationPanelOffsetRightTxtField.value = position != null ? (int)position.PositionOffset.RightM : 0;
		formationPanelOffsetForwardTxtField.value = position != null ? (int)position.PositionOffset.ForwardM : 0;
		formationPanelPositionDrpDwnLst.selectedIndex = -1;
		formationPanelRoleDrpDwnLst.selectedIndex = -1;
		formationPanelTypeDrpDwnLst.selectedIndex = -1;
		formationPanelUnitDrpDwnLst.selectedIndex = -1;
		if (position != null)
		{
			for (int index = 0; index < formationPanelPositionDrpDwnLst.options.Count; ++index)
			{
				if (formationPanelPositionDrpDwnLst.options[index].text == position.Id)
				{
					formationPanelPositionDrpDwnLst.selectedIndex = index;
					break;
				}
			}
			if (position.Role.HasValue)
			{
				for (int index = 0; index < formationPanelRoleDrpDwnLst.options.Count; ++index)
				{
					if (formationPanelRoleDrpDwnLst.options[index].text == position.Role.ToString())
					{
						formationPanelRoleDrpDwnLst.selectedIndex = index;
						break;
					}
				}
			}
			if (position.UnitType.HasValue)
			{
				for (int index = 0; index < formationPanelTypeDrpDwnLst.options.Count; ++index)
				{
					if (formationPanelTypeDrpDwnLst.options[index].text == position.UnitType.ToString())
					{
						formationPanelTypeDrpDwnLst.selectedIndex = index;
						break;
					}
				}
			}	
			if (position.IsAssigned)
			{
				// An index in unitIds equals the option index in the unit list, as built by
				// setFormationPanelGroup.
				List<string> unitIds = (List<string>)formationPanelUnitDrpDwnLst.userData;
				for (int index = 0; index < unitIds.Count; ++index)
				{
					if (unitIds[index] == position.AssignedUnitId)
					{
						formationPanelUnitDrpDwnLst.selectedIndex = index;
						break;
					}
				}
			}
			// The main unit is never in the unit list, so when it holds this position the list is
			// disabled and its empty text names it as group leader. The offset fields and label
			// are disabled with it.
			Unit unit = UnitManager.Instance.GetPlayerUnit(position.AssignedUnitId);
			
			formationPanelUnitDrpDwnLst.passive = unit != null && unit.IsGroupMainUnit;
			formationPanelOffsetRightTxtField.passive = formationPanelUnitDrpDwnLst.passive;
			formationPanelOffsetForwardTxtField.passive = formationPanelUnitDrpDwnLst.passive;
			formationPanelOffsetLbl.passive = formationPanelUnitDrpDwnLst.passive;
			
			if (unit != null && unit.IsGroupMainUnit)
			{
				formationPanelUnitDrpDwnLst.emptyText.text = string.Format("{0} (Group Leader)", unit.Name);
			}
			else
			{
				formationPanelUnitDrpDwnLst.emptyText.text = "Not Set";
			}
		}
		// The position is stored even when it is null, because formationPositionUpdated compares
		// against it.
		_selectedFormationPosition = position;
	}
	
	public void unitGroupContainer_Enable (iGUIContainer caller)
	{		
		// The group list is rebuilt each time the container is shown.
		updateSelectedGroupPanel ();
	}
	
	public void unitGroupContainer_Disable (iGUIContainer caller)
	{		
		// Clears the group list and both selections whenever the container is hidden.
		clearSelectedGroupPanel ();
	}
	
	/// <summary>
	/// Empties both selections and the scroll view, and makes join and split passive, because
	/// nothing is picked any more.
	/// </summary>
	void clearSelectedGroupPanel ()
	{
        selectedFormationPanelUnits.Clear();
        selectedFormationPanelGroups.Clear();
		unitGroupScrollView.areaHeight = 1f;
		unitGroupScrollView.userData = null;
		unitGroupScrollView.removeAll ();
        groupPanelJoinGroupBtn.passive = true;
        groupPanelSplitGroupBtn.passive = true; 
	}
	
	/// <summary>
	/// Collects each distinct group of the selected Unit objects in the order they are first met,
	/// plus any ungrouped units that support formation orders. Ungrouped units without that support
	/// are not shown at all.
	/// </summary>
	void updateSelectedGroupPanel ()
	{
        clearSelectedGroupPanel();
        IEnumerable<Unit> selectedUnits = units.OfType <Unit>();
		List<Unit> ungroupedUnits = new List<Unit>();
		List<Group> groups = new List<Group>();
		foreach (Unit unit in selectedUnits)
		{
			if (unit.Group != null)
			{
				Group group = unit.Group;
				if (!groups.Contains (group))
				{
					groups.Add (group);
				}
			}
            else if (unit.SupportsOrder(GameConstants.OrderType.FormationOrder))
			{
				ungroupedUnits.Add (unit);
			}
		}
		if (ungroupedUnits.Count > 0)
		{
			iGUISelectedUnitsContainer noGroupContainer = unitGroupScrollView.addElement <iGUISelectedUnitsContainer> (new Rect (0, 0, 1f, 0.16f));
			noGroupContainer.itemsCount.x = 5f;
			// Rows for a 5-wide grid: adding 0.99 before flooring rounds whole counts up. 7 units
			// give 1.4 + 0.99 = 2.39, so 2 rows, and 5 units give 1.99, so 1 row.
			noGroupContainer.itemsCount.y = Mathf.Floor (ungroupedUnits.Count / 5f + 0.99f);
			noGroupContainer.autoSizeGrid = true;
			noGroupContainer.overrideItemsStyle = true;
			noGroupContainer.setItemsStyle (selectedUnitsContainer.itemsStyle);
			noGroupContainer.ElementBackgroundTex = selectedUnitsContainer.ElementBackgroundTex;
			noGroupContainer.FillElementBackgroundInHeight = true;
			noGroupContainer.overlayTex = selectedUnitsContainer.overlayTex;
			noGroupContainer.ShowOverlayOnHighlighted = true;
			noGroupContainer.UnitRoleOverlayRect = selectedUnitsContainer.UnitRoleOverlayRect;
			foreach (Unit unit in ungroupedUnits)
			{
				iGUIButtonUnit unitButton = noGroupContainer.addElement <iGUIButtonUnit> ();					
				unitButton.setData (unit);
				unitButton.clickCallback = onGroupUnitButtonClicked;
			}
		}
		//Filter empty groups
		bool firstGroup = true;
		foreach (Group group in groups)
		{
			if (group == null)
			{
				continue;
			}
			// Each group gets a toggle header, followed by a row holding a select-all toggle and
			// the group's unit grid.
			iGUIToggleButton groupButton = unitGroupScrollView.addElement <iGUIToggleButton> (new Rect (0, 0, 1f, 0.1f));
			groupButton.label = new GUIContent (group.Name);
			groupButton.setDynamicFontSize (0.6f);
			groupButton.setStyle ("ButtonGroup");		
			groupButton.userData = group;
			groupButton.valueChangeCallback = onGroupButtonValueChanged;
			float rows = Mathf.Floor (group.UnitCount / 5f + 0.99f);
			// 0.15 of height per row, so a group with 2 rows gets 0.3.
			float containerHeight = rows * 0.15f;
			iGUIAutoSizeContainer unitContainer = unitGroupScrollView.addElement <iGUIAutoSizeContainer> (new Rect (0, 0, 1f, containerHeight));
			unitContainer.layout = iGUILayout.Vertical;
			
			// Select-all and the unit grid are siblings in unitContainer. The click and select-all
			// handlers find each other through container.items.
			iGUIToggleButton selectAllButton = unitContainer.addElement <iGUIToggleButton> (new Rect (0, 0, 0.1f, 1f));
			selectAllButton.label = new GUIContent ((Texture)Resources.Load ("Icons/33_group_cmd_on"), Language.Get ("UNIT_INFO_SELECT_ALL_TOOLTIP"));
			selectAllButton.userData = group;
			selectAllButton.valueChangeCallback = onSelectAllGroupUnitsButtonValueChanged;
			
			iGUISelectedUnitsContainer unitButtonsContainer = unitContainer.addElement <iGUISelectedUnitsContainer> (new Rect (0, 0, 0.9f, 1f));
			unitButtonsContainer.itemsCount.x = 5f;
			unitButtonsContainer.itemsCount.y = rows;
			unitButtonsContainer.autoSizeGrid = true;
			unitButtonsContainer.overrideItemsStyle = true;
			unitButtonsContainer.setItemsStyle (selectedUnitsContainer.itemsStyle);
			unitButtonsContainer.ElementBackgroundTex = selectedUnitsContainer.ElementBackgroundTex;
			unitButtonsContainer.FillElementBackgroundInHeight = true;
			unitButtonsContainer.overlayTex = selectedUnitsContainer.overlayTex;
			unitButtonsContainer.ShowOverlayOnHighlighted = true;
			unitButtonsContainer.UnitRoleOverlayRect = selectedUnitsContainer.UnitRoleOverlayRect;
			foreach (BaseUnit unit in group.Units)
			{
				iGUIButtonUnit unitButton = unitButtonsContainer.addElement <iGUIButtonUnit> ();					
				unitButton.setData (unit);
				unitButton.clickCallback = onGroupUnitButtonClicked;
			}
			// Only the first group listed is switched on.
			if (firstGroup)
			{
				groupButton.setValue (true);
				firstGroup = false;
			}
		}		
		unitGroupScrollView.refreshRect ();
	}
	
	/// <summary>
	/// Group headers act as radio buttons. The one that is on is read-only, and turning one on
	/// turns off every other toggle among the scroll view's items, then loads its group into the
	/// formation panel.
	/// </summary>
	public void onGroupButtonValueChanged (iGUIElement caller)
	{
		iGUIToggleButton callerAsToggleBtn = caller as iGUIToggleButton;
		if (callerAsToggleBtn != null)
		{
			Group group = (Group)callerAsToggleBtn.userData; 
			callerAsToggleBtn.readOnly = callerAsToggleBtn.value;
			if (callerAsToggleBtn.value)
			{
				foreach (iGUIToggleButton button in this.unitGroupScrollView.items.OfType <iGUIToggleButton> ())
				{
					if (callerAsToggleBtn != button)
					{
						button.value = false;
						button.readOnly = false;
					}
				}
				setFormationPanelGroup (group);
			}
		}
	}
	
	/// <summary>
	/// Flips a unit button's highlight and mirrors it in selectedFormationPanelUnits. If the row's
	/// select-all is on, clicking a unit turns select-all off and leaves only the clicked unit
	/// highlighted.
	/// </summary>
	void onGroupUnitButtonClicked (iGUIElement caller)
	{
		iGUIButtonUnit callerAsUnitBtn = caller as iGUIButtonUnit;
		if (callerAsUnitBtn != null)
		{
			Unit unit = callerAsUnitBtn.unit as Unit;			
			callerAsUnitBtn.setHighlighted (!callerAsUnitBtn.highlighted);
			
			//Mouse Event from a single selection
			if (unit != null && unit.Group != null && caller.container != null && caller.container.container != null)
			{
				//The Unit's Group Panel
				iGUIElement groupPanel = caller.container.container;
				
				//When a single unit is selected, deselect any groups
				iGUIToggleButton selectAll = groupPanel.items.First(e => e is iGUIToggleButton) as iGUIToggleButton;				
				if (selectAll != null && selectAll.value)
				{
					selectAll.value = false;					
					foreach (iGUIButtonUnit u in groupPanel.items.OfType <iGUIButtonUnit> ())
					{
						u.setHighlighted (u == callerAsUnitBtn);
					}
				}
			}
			
			// Units highlighted only through select-all are not in selectedFormationPanelUnits, so
			// just the clicked unit is added here.
			if (callerAsUnitBtn.highlighted)
			{
				selectedFormationPanelUnits.Add (unit);
			}
			else 
			{
				selectedFormationPanelUnits.Remove (unit);
			}
			updateFormationPanelActionButtons ();
		}
	}
	
	/// <summary>
	/// Same logic as onGroupUnitButtonClicked for toggle-button entries whose userData is the Unit.
	/// The Contains checks keep a unit from being added twice.
	/// </summary>
	void onGroupUnitButtonValueChanged (iGUIElement caller)
	{
		iGUIToggleButton callerAsToggleBtn = caller as iGUIToggleButton;
		if (callerAsToggleBtn != null)
		{
			Unit unit = (Unit)callerAsToggleBtn.userData;			
			
			if (unit.Group != null && caller.container!= null && caller.container.container != null)
			{
				//The Unit's Group Panel
				iGUIElement groupPanel = caller.container.container;
				
				//When a single unit is selected, deselect any groups
				iGUIToggleButton selectAll = groupPanel.items.First(e => e is iGUIToggleButton) as iGUIToggleButton;				
				if (selectAll != null && selectAll.value)
				{
					selectAll.value = false;					
					foreach (iGUIToggleButton u in groupPanel.items.OfType <iGUIToggleButton> ())
					{
						u.value = u == callerAsToggleBtn;
					}
				}
			}	

			if (callerAsToggleBtn.value && 
				!selectedFormationPanelUnits.Contains (unit))
			{
				selectedFormationPanelUnits.Add (unit);
			}
			else if (!callerAsToggleBtn.value && 
				selectedFormationPanelUnits.Contains (unit))
			{
				selectedFormationPanelUnits.Remove (unit);
			}
			updateFormationPanelActionButtons ();
		}
	}

	/// <summary>
	/// Highlights or clears every unit button in the sibling grid. The group's units are then
	/// dropped from selectedFormationPanelUnits, so a fully picked group is counted once in
	/// selectedFormationPanelGroups and not unit by unit.
	/// </summary>
	void onSelectAllGroupUnitsButtonValueChanged (iGUIElement caller)
	{
		iGUIToggleButton callerAsSelectAll = caller as iGUIToggleButton;
		iGUISelectedUnitsContainer unitButtonsContainer = caller.container.items.First(e => e is iGUISelectedUnitsContainer) as iGUISelectedUnitsContainer;			
		if (callerAsSelectAll != null && unitButtonsContainer != null)
		{			
			foreach (iGUIButtonUnit unitButton in unitButtonsContainer.items.OfType <iGUIButtonUnit> ())
			{
				unitButton.setHighlighted (callerAsSelectAll.value);
			}
			
			Group group = caller.userData as Group;
			if (group != null)
			{
				//Remove any units from the list which this group has
				foreach (Unit unit in group.Units)
				{
					selectedFormationPanelUnits.Remove (unit);
				}
				
				if (callerAsSelectAll.value && 
                    !selectedFormationPanelGroups.Contains (group))
				{
					selectedFormationPanelGroups.Add (group);
				}
				else if (!callerAsSelectAll.value)
				{
					selectedFormationPanelGroups.Remove (group);
				}
			}
			updateFormationPanelActionButtons ();						
		}
	}
	
	/// <summary>
	/// Join is enabled when two or more picked units span groups or include an ungrouped unit, when
	/// at least one group and one unit are picked, or when two or more groups are picked. Split is
	/// enabled when all picked units share one non-null group. Units A and B in group G give
	/// passive join and usable split. The unit branch is checked first, so A and B in G plus a
	/// picked group H still leave join passive.
	/// </summary>
	void updateFormationPanelActionButtons ()
	{
		if (selectedFormationPanelUnits.Count > 1)
		{
			Group group = selectedFormationPanelUnits.ElementAt(0).Group;
            //Check that all the selected units are in the same group and that they are not ungrouped
            if (group == null || selectedFormationPanelUnits.Any(u => u.Group != group))
			{
				groupPanelJoinGroupBtn.passive = false;
			}
			else
			{
				groupPanelJoinGroupBtn.passive = true;
			}
		}
		else if (selectedFormationPanelGroups.Count > 0 &&
            selectedFormationPanelUnits.Count > 0)
		{
			groupPanelJoinGroupBtn.passive = false;
		}
        else if (selectedFormationPanelGroups.Count > 1)
        {
            groupPanelJoinGroupBtn.passive = false;
        }
		else
		{
			groupPanelJoinGroupBtn.passive = true;
		}
		// Picked groups play no part in the split rule; only picked units count.
		if (selectedFormationPanelUnits.Count > 0)
		{
			Group group = selectedFormationPanelUnits.ElementAt(0).Group;
			if (group != null && selectedFormationPanelUnits.All(u => u.Group == group))
			{
				groupPanelSplitGroupBtn.passive = false;
			}
			else
			{
				groupPanelSplitGroupBtn.passive = true;
			}
		}
		else
		{
			groupPanelSplitGroupBtn.passive = true;
		}
	}
}
