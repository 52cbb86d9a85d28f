/*
 * Drives the battle planner and sensors panel of the game screen. updateBattlePlanner reads the
 * current unit or group selection. It syncs the weapon-order toggles, marks unit buttons that
 * cannot attack as passive, and rebuilds one weapon button per weapon class. It also decides
 * whether bearing-only fire is available and redraws ranges, target lines and bearing lines for
 * the selection alone; the Get* methods later turn the panel's toggles into engagement settings.
 * The sensors panel saves the previous equipment panel in its userData when enabled and restores
 * it when disabled; updateSensorsPanel rebuilds the sensor grid and re-clicks the previously
 * chosen sensor. setSelectedSensor keeps the OnUpdated subscription on one sensor at a time, so
 * onSensorUpdated keeps the toggles and icons live.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWData;
using RALRENOR.NavalWar.NWData.Util;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.GameConstants;

public partial class iGUICode_Game : MonoBehaviour
{
	private void updateBattlePlanner()
	{
		// A selected player unit that cannot take attack orders stops the refresh here. If it
		// belongs to a group, the selection is first moved to the group's main unit.
		if (CurrentSelectedUnit != null && CurrentSelectedUnit.IsPlayerUnit)
		{
			var unit = CurrentSelectedUnit as Unit;
			if (!unit.SupportsOrder(OrderType.Attack))
			{
				// When units in a group are selected and that group changes control, the group will be selected
				// instead of the unit
				if (unit.IsInGroup)
				{
					UnitManager.Instance.Deselect(unit);
					UnitManager.Instance.Select(unit.Group.MainUnit, true);
				}
				
				return;
			}
		}
		
		var orderableUnits = getActiveUnits();
		if (orderableUnits.Count > 0)
		{
			// The set holds the distinct weapon orders across the orderable units. With units on
			// orders 0, 0 and 2, toggles 0 and 2 turn on and neither is locked. With every unit on
			// order 0, only toggle 0 is on and it is made read-only so it cannot be cleared.
			var weaponOrders = new HashSet<WeaponOrders>();
			foreach (var orderableUnit in orderableUnits)
				weaponOrders.Add(orderableUnit.Info.WeaponOrders);

			for (var i=0; i<btlPnlWeaponOrdersContainer.itemCount; i++)
			{
				var weaponOrdersBtn = btlPnlWeaponOrdersContainer.items[i] as iGUIToggleButton;
				if (weaponOrdersBtn != null)
				{
					// Toggle index i is compared as a WeaponOrders value, which matches the
					// index-to-order mapping set up in btlPnlWeaponOrdersContainer_Init.
					weaponOrdersBtn.value = weaponOrders.Contains((WeaponOrders)i);
					weaponOrdersBtn.readOnly = weaponOrdersBtn.value && weaponOrders.Count == 1;
				}
			}
			
		}
		
		// Unit buttons go passive when their unit is not a player unit or does not support attack
		// orders.
		var selectedOrderableUnitBtns = selectedUnitsContainer.items.OfType<iGUIButtonUnit>();
		foreach (var selectedOrderableUnitBtn in selectedOrderableUnitBtns)
		{
			if (selectedOrderableUnitBtn.unit != null && selectedOrderableUnitBtn.unit.IsPlayerUnit)
			{
				var selectedOrderableUnit = selectedOrderableUnitBtn.unit as Unit;
				selectedOrderableUnitBtn.passive = !selectedOrderableUnit.SupportsOrder(OrderType.Attack);
				if (selectedOrderableUnitBtn.passive)
					orderableUnits.Remove(selectedOrderableUnit);
			}
			else
			{
				selectedOrderableUnitBtn.passive = true;
			}
		}
		
		
		if (CurrentSelectedUnit != null && CurrentSelectedUnit.IsPlayerUnit)
		{
			var unit = CurrentSelectedUnit as Unit;
			var allWeaponsByClassId = new Dictionary<WeaponClass, List<Weapon>>();
			var armedWeaponsByClassId = new Dictionary<WeaponClass, List<Weapon>>();
			// Both dictionaries are filled by reference, keyed by weapon class; only the
			// all-weapons one feeds the buttons below.
			getGroupedWeapons(unit, ref armedWeaponsByClassId, ref allWeaponsByClassId);

			// The container is emptied and rebuilt with one button per weapon class. If no class
			// matches SelectedWeaponClassId, selectedWeapons stays null and the panel falls back
			// to the automatic-weapon display.
			btlPnWeaponsContainer.removeAll();
			List<Weapon> selectedWeapons = null;
			foreach (var weapons in allWeaponsByClassId.Values)
			{
				var weaponBtn = btlPnWeaponsContainer.addElement<iGUIButtonWeapon>();
				weaponBtn.setData(weapons);
				weaponBtn.clickCallback = onUnitWeaponButtonClicked;
				weaponBtn.setHighlighted(weaponBtn.weaponClass.Id == unit.SelectedWeaponClassId);
				if (weaponBtn.weaponClass.Id == unit.SelectedWeaponClassId)
					selectedWeapons = weapons;
			}
			
			btlPnlWeaponsScrollView.refreshRect();
			
			// Weapon buttons in the separate unit weapons container get the same highlight so both
			// views agree.
			var weaponBtns = unitWeaponsContainer.items.OfType<iGUIButtonWeapon>();
			foreach (var weaponBtn in weaponBtns)
				weaponBtn.setHighlighted(weaponBtn.weaponClass.Id == unit.SelectedWeaponClassId);
			
			// Bearing fire is only offered when a weapon class is selected and that class can fire
			// on bearing only; otherwise the toggle goes passive.
			btlPnlWeaponAbilitiesBearingTglBtn.passive = !(unit.SelectedWeaponClass != null && unit.SelectedWeaponClass.CanFireBearingOnly);
			SetBattlePlannerSelectedWeapon(selectedWeapons);
		}
		else if (CurrentSelectedGroup != null && CurrentSelectedGroup.IsPlayerGroup)
		{
			var group = CurrentSelectedGroup as Group;
			var allWeaponsByClassId = new Dictionary<WeaponClass, List<Weapon>>();
			var armedWeaponsByClassId = new Dictionary<WeaponClass, List<Weapon>>();
			// Weapons from every unit in the group go into the same dictionaries, so a weapon
			// class carried by several units still gets a single button.
			foreach (Unit unit in group.Units)
				getGroupedWeapons(unit, ref armedWeaponsByClassId, ref allWeaponsByClassId);
			
			btlPnWeaponsContainer.removeAll();
			List<Weapon> selectedWeaponA = null;
			foreach (var weaponA in allWeaponsByClassId.Values)
			{
				var weaponBtn = btlPnWeaponsContainer.addElement<iGUIButtonWeapon>();
				weaponBtn.setData(weaponA);
				weaponBtn.clickCallback = onGroupWeaponButtonClicked;
				weaponBtn.setHighlighted(weaponBtn.weaponClass.Id == group.SelectedWeaponClassId);
				if (weaponBtn.weaponClass.Id == group.SelectedWeaponClassId)
					selectedWeaponA = weaponA;
			}
			
			btlPnlWeaponsScrollView.refreshRect();
			
			var weaponBtnsA = unitWeaponsContainer.items.OfType<iGUIButtonWeapon>();
			foreach (var weaponBtn in weaponBtnsA)
				weaponBtn.setHighlighted(weaponBtn.weaponClass.Id == group.SelectedWeaponClassId);
			
			btlPnlWeaponAbilitiesBearingTglBtn.passive = !(group.SelectedWeaponClass != null && group.SelectedWeaponClass.CanFireBearingOnly);
			SetBattlePlannerSelectedWeapon(selectedWeaponA);
		}
		else
		{
			btlPnlWeaponAbilitiesBearingTglBtn.passive = true;
		}
		
		updateEngagementTypeBearingTooltip();
		
		// If bearing fire just became unavailable while its toggle is still on, the planner
		// options are reset to defaults, which also switches bearing off.
		if (btlPnlWeaponAbilitiesBearingTglBtn.passive && btlPnlWeaponAbilitiesBearingTglBtn.value)
		{
			if (CurrentSelectedUnit != null)
				setDefaultBattlePlannerOptions(CurrentSelectedUnit as Unit);
			else if (CurrentSelectedGroup != null)
				setDefaultBattlePlannerOptions(CurrentSelectedGroup.MainUnit as Unit);
		}
		
		// Ranges, target lines and bearing lines are hidden for every player unit, and for any
		// group other than the selected one. The selection's own graphics are then shown below, so
		// only the selection stays visible.
		foreach (var unit in UnitManager.Instance.PlayerUnits)
		{
			unit.HideWeaponRanges();
			unit.HideTargetLine();
			unit.Graphics.ShowBearingLine(false);
			if (unit.Group != null && unit.Group != CurrentSelectedGroup)
			{
				unit.Group.HideWeaponRanges();
				unit.Group.HideTargetLine();
			}
		}
		
		if (CurrentSelectedUnit != null)
		{
			var unit = CurrentSelectedUnit as Unit;
			if (unit != null)
			{
				unit.ShowWeaponRanges();
				unit.ShowTargetLine();
				// The bearing line is drawn only while the bearing toggle is on.
				if (btlPnlWeaponAbilitiesBearingTglBtn.value)
					unit.Graphics.ShowBearingLine(true);
			}
		}
		else if (CurrentSelectedGroup != null)
		{
			var group = CurrentSelectedGroup as Group;
			if (group != null)
			{
				group.ShowWeaponRanges();
				group.ShowTargetLine();
				if (btlPnlWeaponAbilitiesBearingTglBtn.value)
					group.ShowBearingLine(true);
			}
		}
	}
	
	private void updateEngagementTypeBearingTooltip()
	{
		// The tooltip explains why bearing attack is unavailable when the toggle is passive.
		if (btlPnlWeaponAbilitiesBearingTglBtn.passive)
		{
			btlPnlWeaponAbilitiesBearingTglBtn.label.tooltip = Language.Get("BATTLE_PNL_BEARING_ATTACK_INVALID_TIP");
		}
		else
		{
			btlPnlWeaponAbilitiesBearingTglBtn.label.tooltip = Language.Get("BATTLE_PNL_BEARING_ATTACK_TIP");
		}
	}
	
	public void btlPnlWeaponOrdersContainer_Init(iGUIContainer caller)
	{
		// The container must hold exactly three toggles. Otherwise it logs an error and leaves
		// userData unset, and the later cast of userData in the value-change handler would find
		// nothing to use.
		if (caller.itemCount != 3)
		{
			Debug.LogError("btlPnlWeaponOrdersContainer itemCount != 3");
			return;
		}
		
		// Each toggle's position becomes its WeaponOrders value: item 0 maps to order 0, and so
		// on.
		for (var i=0; i<caller.itemCount; i++)
			caller.items[i].userData = (WeaponOrders)i;
	}
	
	public void btlPnlWeaponOrderTglBtn_ValueChange(iGUIToggleButton caller)
	{
		// This is radio-button behaviour: every toggle is cleared and unlocked, and then the
		// clicked one is set on and locked so it cannot be turned off directly.
		foreach (var weaponOrderBtn in caller.container.items.OfType<iGUIToggleButton>())
		{
			weaponOrderBtn.readOnly = false;
			weaponOrderBtn.value = false;
		}
		
		caller.value = true;
		caller.readOnly = true;
		
		var weaponOrders = (WeaponOrders)caller.userData;
		// The chosen order goes to every selected Unit. The last argument is true when that unit's
		// group is also selected.
		foreach (var unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
		{
			OrderManager.Instance.SetWeaponOrders(unit, weaponOrders, unit.Group != null && unit.Group.IsSelected);
		}
	}
	
	public void btlPnlEngagementStrengthContainer_Init(iGUIContainer caller)
	{
		if (caller.itemCount != 3)
		{
			Debug.LogError("btlPnlEngagementStrengthContainer optionList Count should be 3!");
			return;
		}
		
		for (var i=0; i<caller.itemCount; i++)
		{
			var engagementStrengthBtn = caller.items[i] as iGUIToggleButton;
			if (engagementStrengthBtn != null)
			{
				// The middle option (index 1) starts on and locked; the other two start off.
				engagementStrengthBtn.value = (i == 1);
				engagementStrengthBtn.readOnly = engagementStrengthBtn.value;
			}
		}
	}
	
	public void btlPnlEngagementStrengthTglBtn_ValueChange(iGUIToggleButton caller)
	{
		// Only a toggle being switched on clears its siblings. Switching off cannot happen to the
		// active one, because it is read-only.
		if (caller.value)
		{
			for (var i=0; i<caller.container.itemCount; i++)
			{
				var engagementStrengthBtn = caller.container.items[i] as iGUIToggleButton;
				if (engagementStrengthBtn != null && engagementStrengthBtn != caller)
				{
					engagementStrengthBtn.value = false;
					engagementStrengthBtn.readOnly = false;
				}
			}
			
			caller.readOnly = true;
		}
	}
	
	public void btlPnlWeaponAbilitiesBearingTglBtn_ValueChange(iGUIToggleButton caller)
	{
		// The bearing line follows the toggle for the selected unit, or for the selected group
		// when no unit is selected.
		if (CurrentSelectedUnit != null && CurrentSelectedUnit as Unit != null)
			(CurrentSelectedUnit as Unit).Graphics.ShowBearingLine(caller.value);
		else if (CurrentSelectedGroup != null && CurrentSelectedGroup as Group != null)
			(CurrentSelectedGroup as Group).ShowBearingLine(caller.value);
	}
	
	public void btlPnlSelectedWeaponClearBtn_Click(iGUIButton caller)
	{
		SetBattlePlannerSelectedWeapon(null);
	}
	
	/// <summary>
	/// A non-null list shows that weapon class and enables the clear button. Null shows the
	/// automatic-weapon label, disables the clear button and removes the highlight from weapon
	/// buttons in both containers.
	/// </summary>
	private void SetBattlePlannerSelectedWeapon(List<Weapon> weapons)
	{
		if (weapons != null)
		{
			btlPnlSelectedWeaponBtn.setData(weapons);
			btlPnlSelectedWeaponClearBtn.passive = false;
		}
		else
		{
			btlPnlSelectedWeaponBtn.clearData();
			btlPnlSelectedWeaponBtn.label = new GUIContent(Language.Get("BATTLE_PNL_AUTOMATIC_WEAPON"), (Texture)Resources.Load("Icons/07_battle_icon"), Language.Get("BATTLE_PNL_AUTOMATIC_WEAPON_TIP"));
			btlPnlSelectedWeaponClearBtn.passive = true;
			
			var weaponBtns = unitWeaponsContainer.items.OfType<iGUIButtonWeapon>();
			foreach (var weaponBtn in weaponBtns)
				weaponBtn.setHighlighted(false);
			
			var weaponBtns2 = btlPnWeaponsContainer.items.OfType<iGUIButtonWeapon>();
			foreach (var weaponBtn in weaponBtns2)
				weaponBtn.setHighlighted(false);
		}
	}
	
	/// <summary>
	/// Close-and-engage defaults on only for aircraft, and bearing fire defaults off. The
	/// engagement strength returns to the middle option, as in the container's init.
	/// </summary>
	private void setDefaultBattlePlannerOptions(Unit unit)
	{
		btlPnlCloseAndEngageTglBtn.setValue(unit != null && unit.IsAircraft);
		btlPnlWeaponAbilitiesBearingTglBtn.setValue(false);
		
		for (var i=0; i<btlPnlEngagementStrengthContainer.itemCount; i++)
		{
			var engagementStrengthBtn = btlPnlEngagementStrengthContainer.items[i] as iGUIToggleButton;
			if (engagementStrengthBtn != null)
			{
				engagementStrengthBtn.value = (i == 1);
				engagementStrengthBtn.readOnly = engagementStrengthBtn.value;
			}
		}
	}
	
	public EngagementOrderType GetBattleEngagementOrderType()
	{
		// Bearing fire takes priority but counts only when the toggle is also not passive;
		// close-and-engage gives Sail, and anything else gives Target.
		if (btlPnlWeaponAbilitiesBearingTglBtn.value && !btlPnlWeaponAbilitiesBearingTglBtn.passive)
			return EngagementOrderType.BearingFire;
		else if (btlPnlCloseAndEngageTglBtn.value)
			return EngagementOrderType.Sail;
		else
			return EngagementOrderType.Target;
	}
	
	public EngagementStrength GetBattleEngagementStrength()
	{
		// Returns the index of the first toggle that is on, cast to EngagementStrength. With no
		// toggle on, MODERATE is returned.
		for (var i=0; i<btlPnlEngagementStrengthContainer.itemCount; i++)
		{
			var engagementStrengthBtn = btlPnlEngagementStrengthContainer.items[i] as iGUIToggleButton;
			if (engagementStrengthBtn != null && engagementStrengthBtn.value)
				return (EngagementStrength)i;
		}
		
		return EngagementStrength.MODERATE;
	}
	
	public bool GetBattleEngagementIsBearingAttack()
	{
		// Unlike GetBattleEngagementOrderType, this reads the toggle value without checking
		// whether bearing fire is currently available.
		return btlPnlWeaponAbilitiesBearingTglBtn.value;
	}
	
	public void battleCloseBtn_Click(iGUIButton caller)
	{
		OrderManager.Instance.CurrentOrder = OrderManager.OrderType.None;
	}
	
	
	public void sensorsBtn_Click(iGUIButton caller)
	{
		// The sensors button toggles between the Sensors order mode and no order.
		if (OrderManager.Instance.CurrentOrder != OrderManager.OrderType.Sensors)
		{
			OrderManager.Instance.CurrentOrder = OrderManager.OrderType.Sensors;
		}
		else
		{
			OrderManager.Instance.CurrentOrder = OrderManager.OrderType.None;
		}
	}
	
	#region SensorsPanel iGUI Callbacks
	
	public void sensorsPanel_Enable(iGUIPanel caller)
	{
		// The equipment panel that was open is stored in the panel's userData so
		// sensorsPanel_Disable can restore it.
		caller.userData = currentEquipmentPanel;
		setUnitEquipmentPanel(UnitEquipmentPanel.Sensors);
		updateSensorsPanel();
	}
	
	public void sensorsPanel_Disable(iGUIPanel caller)
	{
		// The previous panel is restored only if Sensors is still the current one, so a switch
		// made while the sensors panel was open is kept.
		if (currentEquipmentPanel == UnitEquipmentPanel.Sensors)
			setUnitEquipmentPanel((UnitEquipmentPanel)caller.userData);
		
		// Unit buttons made passive by updateSensorsPanel are made active again on close.
		var selectedOrderableUnitBtns = selectedUnitsContainer.items.OfType<iGUIButtonUnit>();
		foreach (var selectedOrderableUnitBtn in selectedOrderableUnitBtns)
			selectedOrderableUnitBtn.passive = false;

		clearSensorsPanel();
	}
	
	public void sensorsPanel_MouseOver(iGUIPanel caller)
	{
		gameViewMouseOut();
	}
	
	public void sensorsPanel_MouseOut(iGUIPanel caller)
	{
		if (!actionBarPanel.isMouseOver) 
			gameViewMouseOver();
	}
	
	private void clearSensorsPanel()
	{
		sensorsPanelSensorNameBtn.label = GUIContent.none;
		sensorsPanelSensorHealthBtn.clear();
		sensorsPanelMaxRangeBtn.clear();
		sensorsPanelReadyTimeLbl.clearData();
		
		sensorsPanelActivateBtn.setEnabled(false);
		sensorsPanelDeployedContainer.setEnabled(false);
		sensorsPanelDeployedDeepContainer.setEnabled(false);
		
		// Each toggle is forced to true before setValue(false), so every setValue call starts from
		// a known true state and all three end false.
		sensorsPanelActiveToggleBtn.value = true;
		sensorsPanelDeployedToggleBtn.value = true;
		sensorsPanelDeployedDeepToggleBtn.value = true;
		
		sensorsPanelActiveToggleBtn.setValue(false);
		sensorsPanelDeployedToggleBtn.setValue(false);
		sensorsPanelDeployedDeepToggleBtn.setValue(false);
		
		// One view height holds four rows; the grid is reset to that layout before it is emptied.
		sensorsPanelScrollView.areaHeight = 1;
		sensorsPanelSensorsGridContainer.itemsSize.y = 0.25f;
		sensorsPanelSensorsGridContainer.removeAll();
		// Passing null unsubscribes from the previously selected sensor, hides its range and
		// clears currentSelectedSensor.
		setSelectedSensor(null, false);
	}
	
	private void updateSensorsPanel()
	{
		// The previous sensor is captured first because clearSensorsPanel resets
		// currentSelectedSensor to null.
		var prevSelectedSensor = currentSelectedSensor;
		iGUIButtonSensor selectedSensorBtn = null;
		
		clearSensorsPanel();
		
		var units = getActiveUnits();
		foreach (var unit in units)
		{
			foreach (var sensor in unit.Sensors)
			{
				// One button is added for each sensor of each active unit, and the button matching
				// the earlier selection is remembered.
				var sensorBtn = sensorsPanelSensorsGridContainer.addElement<iGUIButtonSensor>();
				sensorBtn.setData(sensor);
				sensorBtn.clickCallback = onSensorPanelSensorButtonClicked;
				
				if (sensor == prevSelectedSensor)
					selectedSensorBtn = sensorBtn;
			}
		}
		
		if (sensorsPanelSensorsGridContainer.itemCount > 0)
		{
			// Four rows fit in one view height. With 10 sensors the scroll area becomes 10/4 = 2.5
			// views tall, and each item gets 1/10 of that area, which is 0.25 of a view. With four
			// or fewer sensors the area stays at one view and each item is 0.25 of it.
			if (sensorsPanelSensorsGridContainer.itemCount > 4)
			{
				sensorsPanelScrollView.areaHeight = sensorsPanelSensorsGridContainer.itemCount / 4f;
				sensorsPanelSensorsGridContainer.itemsSize.y = 1 / ((float)sensorsPanelSensorsGridContainer.itemCount);
			}
			else
			{
				sensorsPanelScrollView.areaHeight = 1;
				sensorsPanelSensorsGridContainer.itemsSize.y = 0.25f;
			}
			sensorsPanelScrollView.refreshRect();
			
			sensorsPanelInfoContainer.passive = false;
			
			if (selectedSensorBtn != null)
			{
				// A simulated click reselects the earlier sensor through the same path as a user
				// click.
				selectedSensorBtn.triggerEvent("Click");
			}
			else
			{
				var unit = CurrentSelectedUnit as Unit;
				// When the selected unit's group is selected, its first sensor is chosen.
				// Otherwise the first grid button is chosen.
				if (unit != null && unit.Group != null && unit.Group.IsSelected && unit.Sensors.Count > 0)
				{
					foreach (var sensorBtn in sensorsPanelSensorsGridContainer.items.OfType<iGUIButtonSensor>())
					{
						if (sensorBtn.sensor == unit.Sensors[0])
						{
							sensorBtn.triggerEvent("Click");
							break;
						}
					}
				}
				else
				{
					var defaultSensorBtn = sensorsPanelSensorsGridContainer.items[0] as iGUIButtonSensor;
					defaultSensorBtn.triggerEvent("Click");
				}
			}
		}
		else
		{
			sensorsPanelInfoContainer.passive = true;
		}
		
		var selectedOrderableUnitBtns = selectedUnitsContainer.items.OfType<iGUIButtonUnit>();
		foreach (var selectedOrderableUnitBtn in selectedOrderableUnitBtns)
		{
			if (selectedOrderableUnitBtn.unit != null && selectedOrderableUnitBtn.unit.IsPlayerUnit)
			{
				var selectedOrderableUnit = selectedOrderableUnitBtn.unit as Unit;
				// Unit buttons go passive when the unit is not a player unit, or supports neither
				// of the sensor state orders.
				if (!selectedOrderableUnit.SupportsOrder(OrderType.SetSensorActivePassive) && !selectedOrderableUnit.SupportsOrder(OrderType.SetSensorOperational))
				{
					selectedOrderableUnitBtn.passive = true;
					continue;
				}
			}
			else
			{
				selectedOrderableUnitBtn.passive = true;
				continue;
			}
		}
	}
	
	private void onSensorPanelSensorButtonClicked(iGUIElement caller)
	{
		var sensorBtn = caller as iGUIButtonSensor;
		if (sensorBtn != null)
		{
			var selectedSensor = sensorBtn.sensor as Sensor;
			setSelectedSensor(selectedSensor, false);
		}
	}
	
	private void setSelectedSensor(Sensor sensor, bool scrollTo)
	{
		// Nothing happens when the same sensor is selected again, so its subscription is not added
		// twice.
		if (sensor != currentSelectedSensor)
		{
			if (currentSelectedSensor != null)
			{
				// Unsubscribing the old sensor keeps at most one sensor driving onSensorUpdated
				// and showing its range.
				currentSelectedSensor.OnUpdated -= onSensorUpdated;
				currentSelectedSensor.ShowMaxRange(false);
			}
			
			sensorsPanelSensorNameBtn.label = (sensor != null) ? new GUIContent(sensor.Class.SensorClassName) : GUIContent.none;
			if (sensor != null)
				sensorsPanelSensorHealthBtn.setData("{0}%", () => 100 - sensor.DamagePercent);
			else
				sensorsPanelSensorHealthBtn.clear();
			
			if (sensor != null)
				sensorsPanelReadyTimeLbl.setData("{0}", () => sensor.TimeUntilReady.ToShortString());
			else
				sensorsPanelReadyTimeLbl.clearData();
			
			if (sensor != null)
				sensorsPanelMaxRangeBtn.setData("{0}" + Language.Get("UNIT_TYPE_NAUTICAL_MILES_SHORT"), () => Mathf.RoundToInt((float)sensor.MaxRangeM.ToNmilesFromMeters()));
			else
				sensorsPanelMaxRangeBtn.clear();
			
			sensorsPanelDetectAircraftLbl.setEnabled(sensor != null && sensor.Class.CanTargetAir);
			sensorsPanelDetectShipLbl.setEnabled(sensor != null && sensor.Class.CanTargetSurface);
			sensorsPanelDetectSubmarineLbl.setEnabled(sensor != null && sensor.Class.CanTargetSubmarine);
			
			sensorPanelDetectContainer.refreshRect();

			var sensorBtns = sensorsPanelSensorsGridContainer.items.OfType<iGUIButtonSensor>();
			foreach (var sensorBtn in sensorBtns)
			{
				sensorBtn.setHighlighted(sensorBtn.sensor == sensor);
				// When scrollTo is set, the view scrolls to the selected sensor's button; this
				// handler always passes false.
				if (scrollTo && sensorBtn.sensor == sensor)
					sensorsPanelScrollView.scrollToVertical(sensorBtn.rect.y, 0.5f);
			}
			
			var unitSensorBtns = unitSensorsContainer.items.OfType<iGUIButtonSensor>();
			foreach (var unitSensorBtn in unitSensorBtns)
				unitSensorBtn.setHighlighted(unitSensorBtn.sensor == sensor);
			
			// currentSelectedSensor is set before the first refresh and subscription, so the
			// button handlers act on the new sensor.
			currentSelectedSensor = sensor;
			
			if (sensor != null)
			{
				// An immediate refresh fills the toggles now; later changes arrive through
				// OnUpdated.
				onSensorUpdated(sensor);
				sensor.OnUpdated += onSensorUpdated;
				sensor.ShowMaxRange(true);
			}
		}
	}
	
	private void onSensorUpdated(Sensor sensor)
	{
		// Each control is enabled only for a sensor class with that capability. Deep deployment
		// needs the class to be both deployable and variable-depth.
		sensorsPanelActivateBtn.setEnabled(sensor.Class.IsPassiveActiveSensor);
		sensorsPanelDeployedContainer.setEnabled(sensor.Class.IsDeployableSensor);
		sensorsPanelDeployedDeepContainer.setEnabled(sensor.Class.IsDeployableSensor && sensor.Class.IsVariableDepthSensor);
		
		sensorsPanelActiveToggleBtn.setValue(sensor.Info.IsActive);
		sensorsPanelDeployedToggleBtn.setValue(sensor.Class.IsDeployableSensor && sensor.Info.IsOperational);
		// Deep deployed shows on only when the sensor is deployable, operational and at
		// intermediate depth.
		sensorsPanelDeployedDeepToggleBtn.setValue(sensor.Class.IsDeployableSensor && sensor.Info.IsOperational && sensor.Info.IsDeployedIntermediateDepth);

        // Each button's icon and tooltip describe the opposite of the current toggle state, which
        // is the action a click will take.
        if (sensorsPanelDeployedToggleBtn.value)
			sensorsPanelDeployBtn.label.image = (Texture)Resources.Load("Icons/undeploy");
		else
			sensorsPanelDeployBtn.label.image = (Texture)Resources.Load("Icons/deploy");
		
		if (sensorsPanelDeployedDeepToggleBtn.value)
			sensorsPanelDeployDeepBtn.label.image = (Texture)Resources.Load("Icons/undeploy");
		else
			sensorsPanelDeployDeepBtn.label.image = (Texture)Resources.Load("Icons/deploy_deep");
		
		sensorsPanelActivateBtn.label.tooltip = sensorsPanelActiveToggleBtn.value ? Language.Get("SENSORS_PANEL_DEACTIVATE") : Language.Get("SENSORS_PANEL_ACTIVATE");
		sensorsPanelDeployBtn.label.tooltip = sensorsPanelDeployedToggleBtn.value ? Language.Get("SENSORS_PANEL_UNDEPLOY") : Language.Get("SENSORS_PANEL_DEPLOY");
		sensorsPanelDeployDeepBtn.label.tooltip = sensorsPanelDeployedDeepToggleBtn.value ? Language.Get("SENSORS_PANEL_UNDEPLOY") : Language.Get("SENSORS_PANEL_DEPLOY_DEEP");
	}
	
	public void sensorsPanelActiveToggleBtn_ValueChange(iGUIToggleButton caller)
	{
		// The shared helpers set the yes/no tooltip and the green/red indicator colour from the
		// new value.
		caller.label.tooltip = Language.Get("SENSORS_PANEL_ACTIVE_INFO");
		updateYesNoTooltip(caller);
		setSensorIndicatorLightColor(caller);
	}
	
	public void sensorsPanelDeployedToggleBtn_ValueChange(iGUIToggleButton caller)
	{
		caller.label.tooltip = Language.Get("SENSORS_PANEL_DEPLOYED_INFO");
		updateYesNoTooltip(caller);
		setSensorIndicatorLightColor(caller);
	}
	
	public void sensorsPanelDeployedDeepToggleBtn_ValueChange(iGUIToggleButton caller)
	{
		caller.label.tooltip = Language.Get("SENSORS_PANEL_DEPLOYED_DEEP_INFO");
		updateYesNoTooltip(caller);
		setSensorIndicatorLightColor(caller);
	}
	
	private void setSensorIndicatorLightColor(iGUIToggleButton caller)
	{
		if (caller.value)
			caller.backgroundColor = Color.green;
		else
			caller.backgroundColor = Color.red;
	}
	
	public void sensorsPanelActivateBtn_Click(iGUIButton caller)
	{
		if (currentSelectedSensor != null)
		{
			// The order requests the opposite of the displayed active state. The toggle updates
			// once the sensor reports back through OnUpdated.
			var isActive = sensorsPanelActiveToggleBtn.value;
			OrderManager.Instance.SetSensorActiveState(currentSelectedSensor, !isActive);
		}
		else
		{
			Debug.LogWarning("No sensor to change active state on");
		}
	}
	
	public void sensorsPanelDeployBtn_Click(iGUIButton caller)
	{
		if (currentSelectedSensor != null)
		{
			// Deploying works the same way, flipping the displayed deployed state.
			var isDeployed = sensorsPanelDeployedToggleBtn.value;
			OrderManager.Instance.SetSensorDeployedState(currentSelectedSensor, !isDeployed, false);
		}
		else
		{
			Debug.LogWarning("No sensor to change deployed state on");
		}
	}
	
	#endregion
}
