using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using iGUI;

using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;

/// <summary>
/// Provides methods for the in game iGUI instance
/// </summary>
public partial class iGUICode_Game : MonoBehaviour
{
#region flight deck control panel

    public void flightDeckQueueBtn_Click(iGUIButton caller)
    {
        if (null != caller.userData)
        {
            FlightDeckQueueMode queueMode = (FlightDeckQueueMode) caller.userData;

            List<iGUIButtonUnit> units = new List<iGUIButtonUnit>();

            iGUIElement oldContainer = null;
            Transform newParent = null;
            FlightDeckQueueMode newMode = queueMode;

            // queue or deque selected units
            switch (queueMode)
            {
                // add carried units to launch queue
                case FlightDeckQueueMode.Queue:
                    oldContainer = flightDeckHangarContainer;
                    newParent = flightDeckLaunchQueueContainer.transform;
                    newMode = FlightDeckQueueMode.Deque;
                    // find all selected button
                    // where button unit is not null and unit is carried unit
                    // add to launch queue
                    // return unit to update hangarConatiner
                    units.AddRange(
                        flightDeckHangarContainer.items.OfType<iGUIButtonUnit>()
                        .Where(unitBtn => unitBtn.highlighted)
                        .Select(unitBtn => new { unitBtn, carriedUnit = unitBtn.unit as CarriedUnit })
                        .Where(a => a.carriedUnit != null && a.carriedUnit.AddToLaunch())
                        .Select(a => a.unitBtn));
                    break;
                // remove carried units from launch queue
                case FlightDeckQueueMode.Deque:
                    oldContainer = flightDeckLaunchQueueContainer;
                    newParent = flightDeckHangarContainer.transform;
                    newMode = FlightDeckQueueMode.Queue;
                    // find all selected button 
                    // where button unit is not null and unit is carried unit
                    // remove from launch queue
                    // return unit to update launchQueueContainer
                    units.AddRange(
                        flightDeckLaunchQueueContainer.items.OfType<iGUIButtonUnit>()
                        .Where(unitBtn => unitBtn.highlighted)
                        .Select(unitBtn => new { unitBtn, carriedUnit = unitBtn.unit as CarriedUnit })
                        .Where(a => a.carriedUnit != null && a.carriedUnit.RemoveFromLaunch())
                        .Select(a => a.unitBtn));
                    break;
            }

            // get a handle on the first selected unit's previous position
            int firstIndex = -1;
            if (units.Count > 0)
            {
                // find unit in old container and return index
                for (int i = 0; i < oldContainer.itemCount; i++)
                {
                    if (oldContainer.items[i] == units[0])
                    {
                        firstIndex = i;
                        break;
                    }
                }
            }

            foreach (iGUIButtonUnit unitBtn in units)
            {
                // clear highlight
                unitBtn.setHighlighted(false);

                // move button to the other container
                unitBtn.transform.parent = newParent;

                // refresh containers
                flightDeckLaunchQueueContainer.refreshRect();
                flightDeckHangarContainer.refreshRect();
                // auto size containers
                flightDeckAutoSizeHangar();
                flightDeckAutoSizeLaunchQueue();

                // change button function
                unitBtn.userData = newMode;
                // refresh queue button function
                setFlightDeckQueueButtonMode(newMode);

                // update launch control state
                flightDeckSpeedPanel.passive = (flightDeckLaunchQueueContainer.itemCount == 0);
                flightDeckElevationPanel.passive = (flightDeckLaunchQueueContainer.itemCount == 0);
            }

            // apply gui state to multiple selection
            // set selected unit in old container to be adjacent to the first selected unit's previous position
            if (firstIndex != -1 && firstIndex < oldContainer.itemCount)
            {
                oldContainer.items[firstIndex].triggerEvent("Click");
            }
            else if (oldContainer.itemCount > 0)
            {
                oldContainer.items[0].triggerEvent("Click");
            }
            else
            {
                // remove unit info panel
                clearFlightDeckCarriedUnitInfo();
            }
        }
    }

    /// <summary>
    /// Set flight deck carried unit weapon load
    /// </summary>
    /// <param name="caller">Containing select from units checkbox group</param>
    public void flightDeckWeaponLoadsChkGrp_ValueChange(iGUICheckboxGroup caller)
    {
        if (null != caller.userData)
        {
            CarriedUnit cu = (CarriedUnit) caller.userData;

            int index = -1;
            for (int i = 0; i < caller.values.Count; i++)
            {
                if (caller.values[i])
                {
                    index = i;
                    break;
                }
            }

            if (index != -1 && index < cu.AvailableWeaponLoads.Count)
            {
                setFlightDeckWeaponLoad(cu.AvailableWeaponLoads[index]);
            }
        }
    }

    /// <summary>
    /// Set flight deck carried unit weapon load
    /// </summary>
    /// <param name="caller">Checkbox group containing new selection</param>
    public void flightDeckWeaponLoadsCheckboxGrp_ValueChange(iGUICheckboxGroup caller)
    {
        CarriedUnit carriedUnit = caller.userData as CarriedUnit;
        if (carriedUnit == null) return;

        HashSet<CarriedUnit> carriedUnits = new HashSet<CarriedUnit>();

        var carriedUnitsInHangar = flightDeckHangarContainer.items
            .OfType<iGUIButtonUnit>()
            .Where(unitBtn => unitBtn.highlighted && unitBtn.unit is CarriedUnit);

        foreach (var hangarBtn in carriedUnitsInHangar)
        {
            carriedUnits.Add(hangarBtn.unit as CarriedUnit);
        }

        var carriedUnitsLaunchQueue = flightDeckLaunchQueueContainer.items
            .OfType<iGUIButtonUnit>()
            .Where(unitBtn => unitBtn.highlighted && unitBtn.unit is CarriedUnit);

        foreach (var launchQueueBtn in carriedUnitsLaunchQueue)
        {
            carriedUnits.Add(launchQueueBtn.unit as CarriedUnit);
        }

        if (carriedUnits.Any())
        {
            int index = -1;

            // find selected weapon load in control
            for (int i = 0; i < caller.values.Count; i++)
            {
                if (caller.values[i])
                {
                    index = i;
                    break;
                }
            }

            // if a weapon load was found and index is valid
            if (index != -1 && index < carriedUnit.AvailableWeaponLoads.Count)
            {
                // get equipement from control
                UnitClassWeaponLoads equipment = carriedUnit.AvailableWeaponLoads[index];
                // set weapon load for each unit in list
                foreach (var cu in carriedUnits)
                {
                    cu.CurrentWeaponLoads = equipment;
                }
            }
        }
    }

    /// <summary>
    /// Update launch panel filter options
    /// Triggered by selection change in ships of player main camera
    /// </summary>
    private void updateFlightDeckFilter()
    {
        // update and select
        //  type to all
        //  role to all
        updateFlightDeckFilterTypes();
        updateFlightDeckFilterRoles();
    }

    /// <summary>
    /// Get possible filter options from carried units on ships
    /// </summary>
    private void updateFlightDeckFilterTypes()
    {
        // remove all unit classes from drop down list
        flightDeckFilterTypeDrpDwnLst.removeAll();
        // clear passed unit classes from drop down list
        flightDeckFilterTypeDrpDwnLst.userData = null;

        // create list of selected units
        var activeUnits = getActiveUnits();

        // create list from carried units from selected units
        List<CarriedUnit> activeCarriedUnits = new List<CarriedUnit>();
        foreach (var unit in activeUnits)
        {
            activeCarriedUnits.AddRange(unit.CarriedUnits);
        }

        // if not already there
        // add unit type and collect unit type
        List<UnitClass> unitClasses = new List<UnitClass>();
        foreach (CarriedUnit cu in activeCarriedUnits)
        {
            if (!unitClasses.Contains(cu.Class))
            {
                unitClasses.Add(cu.Class);
            }
        }

        // create drop down fro unit type list
        flightDeckFilterTypeDrpDwnLst.addOption(Language.Get("FLIGHT_DECK_FILTER_ALL"));
        foreach (UnitClass unitClass in unitClasses)
        {
            flightDeckFilterTypeDrpDwnLst.addOption(unitClass.UnitClassShortName);
        }

        // save unit types in drop down list
        flightDeckFilterTypeDrpDwnLst.userData = unitClasses;

        // refresh state
        flightDeckFilterTypeDrpDwnLst.selectedIndex = 0;
    }

    private Dictionary<Color, Texture2D> flightDeckRoleBorderTextures = new Dictionary<Color, Texture2D>();

    private void updateFlightDeckFilterRoles() 
    {
        // remove all roles from drop down list
        flightDeckFilterRoleDrpDwnLst.removeAll();
        // clear passed roles from drop down list
        flightDeckFilterRoleDrpDwnLst.userData = null;

        // find selected unit type from drop down list and select units if not "all"
        UnitClass filterClass = null;
        if (flightDeckFilterTypeDrpDwnLst.selectedIndex != 0)
        {
            List<UnitClass> unitClasses = flightDeckFilterTypeDrpDwnLst.userData as List<UnitClass>;
            if (unitClasses != null)
            {
                filterClass = unitClasses[flightDeckFilterTypeDrpDwnLst.selectedIndex - 1];
            }
        }

        // create list of selected units
        var activeUnits = getActiveUnits();
        var activeCarriedUnits = activeUnits
            .SelectMany(unit => unit.CarriedUnits, (unit, cu) => new { unit, cu })
            .Where(a => filterClass == null || a.cu.Class == filterClass)
            .Select(a => a.cu)
            .ToList();

        // collect list of all roles from carried units
        List<Role> roles = new List<Role>();
        foreach (CarriedUnit cu in activeCarriedUnits)
        {
            foreach (Role role in cu.Info.RoleList)
            {
                if (!roles.Contains(role))
                {
                    roles.Add(role);
                }
            }
        }
        // remove all roles that are on all selected carried units    
        for(int i =0; i < roles.Count; /* i++ is on else */)
        {
            Role role = roles[i];
            bool allHaveRole = activeCarriedUnits.All(cu => cu.Info.RoleList.Contains(role));
            if (allHaveRole)
            {
                roles.Remove(role);
                continue; // i++ is on else statement for drop down list entries
            }
            else
            {
                i++;
            }
        }
        // sort roles as this determines order in drop down list
        roles.Sort();

        // get a handle on environment state
        GUIManager environment = UnitySingleton<GUIManager>.Instance;

        // add all option
        flightDeckFilterRoleDrpDwnLst.addOption(new GUIContent(Language.Get("FLIGHT_DECK_FILTER_ALL"), environment.UnitRoleAirIcon));

        // create drop down fro role list, include warning color
        List<Role> shownRoles = new List<Role>();
        foreach (Role role in roles)
        {
            // get role specific border color
            Color c = Color.white;
            switch (role)
            {
                case Role.AirSuperiority:
                case Role.AirInterceptor:
                    c = environment.UnitRoleAttackAirColor;
                    break;
                case Role.GroundAttack:
                case Role.StrikeUnit:
                    c = environment.UnitRoleAttackLandColor;
                    break;
                case Role.USurfaceWarfare:
                case Role.AntiShip:
                case Role.MARITIME_PATROL:
                    c = environment.UnitRoleAttackSurfaceColor;
                    break;
                case Role.AntiSubmarine:
                case Role.SUBMARINE_PATROL:
                    c = environment.UnitRoleAttackSubmarineColor;
                    break;
                case Role.UFleetTransportation:
                case Role.AerialRefueling:
                case Role.AEW:
                case Role.UnitReconnaissance:
                case Role.JAMMING:
                case Role.SEARCH_AND_RESCUE:
                case Role.Minesweeping:
                    continue;
            }

            // create border texture, reused for each color
            Texture2D borderTexture;
            if (!flightDeckRoleBorderTextures.TryGetValue(c, out borderTexture))
            {
                borderTexture = new Texture2D(8, 8);
                Color[] borderColors = new Color[borderTexture.width * borderTexture.height];
                for (int i = 0; i < borderColors.Length; i++)
                {
                    borderColors[i] = c;
                }
                borderTexture.SetPixels(borderColors);
                borderTexture.Apply();
                flightDeckRoleBorderTextures[c] = borderTexture;
            }

            shownRoles.Add(role);

            // add drop down entry
            flightDeckFilterRoleDrpDwnLst.addOption(
                new GUIContent(
                Language.Get("E_Role_" + role.ToString()), borderTexture));
        }

        // save role selection in drop down list
        flightDeckFilterRoleDrpDwnLst.userData = shownRoles;

        // refresh state
        flightDeckFilterRoleDrpDwnLst.selectedIndex = 0;
    }

    /// <summary>
    /// Return list of units to be used in flight deck filter option updates
    /// </summary>
    /// <returns>List of units to be used in flight deck filter option updates</returns>
    private List<Unit> getActiveUnits()
    {
        List<Unit> activeUnits = new List<Unit>();
        // for each ship in selection list
        foreach (Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>())
        {
            if (unit != null && !unit.IsDestroyed)
            {
                // if group is selected, add to each Unit to group
                if (unit.Group != null && unit.Group.IsSelected)
                {
                    activeUnits.AddRange(unit.Group.Units.OfType<Unit>());
                }
                // else add to unit just the ship
                else
                {
                    activeUnits.Add(unit);
                }
            }
        }
        return activeUnits;
    }

    public void flightDeckFilterTypeDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        updateFlightDeckFilterRoles();
        updateFlightDeck();
    }

    public void flightDeckFilterRoleDrpDwnLst_ValueChange(iGUIDropDownList caller)
    {
        updateFlightDeck();
    }

    public void flightDeckFilterReadyTglBtn_Init(iGUIToggleButton caller)
    {
        caller.value = false;
    }

    public void flightDeckFilterReadyTglBtn_ValueChange(iGUIToggleButton caller)
    {
        updateFlightDeck();
    }

    /// <summary>
    /// Initialize slider values
    /// </summary>
    /// <param name="caller"></param>
    public void flightDeckSpeedSlider_Init(iGUIIntHorizontalSlider caller)
    {
        UnitSpeedType[] speedTypes = new UnitSpeedType[] { UnitSpeedType.KNOTS80, UnitSpeedType.KNOTS160, UnitSpeedType.KNOTS240, UnitSpeedType.KNOTS320 };
        caller.min = 0;
        caller.max = speedTypes.Length-1;
        caller.userData = speedTypes;
        caller.setValue(2);
        // set default text
        flightDeckSpeedLabel.label.text = Language.Get("E_UnitSpeedType_" + getFlightDeckLaunchSpeed().ToString());
    }

    /// <summary>
    /// Set launch speed text
    /// </summary>
    /// <param name="caller"></param>
    public void flightDeckSpeedSlider_ValueChange(iGUIIntHorizontalSlider caller)
    {
        flightDeckSpeedLabel.label.text = Language.Get("E_UnitSpeedType_" + getFlightDeckLaunchSpeed().ToString());
    }

    public void flightDeckElevationSlider_Init(iGUIIntHorizontalSlider caller)
    {
        HeightDepthPoints[] heightDepths = new HeightDepthPoints[] { HeightDepthPoints.MaxDepth, HeightDepthPoints.HOVER, HeightDepthPoints.VERY_LOW, HeightDepthPoints.LowAltitude, HeightDepthPoints.MediumAltitude, HeightDepthPoints.HighAltitude};
        caller.min = 0;
        caller.max = heightDepths.Length - 1;
        caller.userData = heightDepths;
        caller.setValue(1);
        // set default text
        flightDeckElevationLabel.label.text = Language.Get("E_HeightDepthPoints_" + getFlightDeckLaunchElevation().ToString());
    }

    public void flightDeckElevationSlider_ValueChange(iGUIIntHorizontalSlider caller)
    {
        flightDeckElevationLabel.label.text = Language.Get("E_HeightDepthPoints_" + getFlightDeckLaunchElevation().ToString());
    }

    /// <summary>
    /// Return selected launch speed
    /// </summary>
    /// <returns>Launch speed enum</returns>
    public UnitSpeedType getFlightDeckLaunchSpeed()
    {
        UnitSpeedType[] speedTypes = flightDeckSpeedSlider.userData as UnitSpeedType[];

        UnitSpeedType t = speedTypes[flightDeckSpeedSlider.value];

        return t;
    }

    /// <summary>
    /// Return selected launch elevation
    /// </summary>
    /// <returns>Launch elevation enum</returns>
    public HeightDepthPoints getFlightDeckLaunchElevation()
    {
        HeightDepthPoints[] heightDepths = flightDeckElevationSlider.userData as HeightDepthPoints[];

        HeightDepthPoints h = heightDepths[flightDeckElevationSlider.value];

        return h;
    }

    private void onCarriedUnitButtonClicked(iGUIElement caller)
    {
        iGUIButtonUnit buUnit = caller as iGUIButtonUnit;
        if (buUnit != null)
        {
            CarriedUnit carriedUnit = buUnit.unit as CarriedUnit;
            if (carriedUnit != null)
            {
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    int firstHighlighted = -1;
                    int thisOne = -1;
                    // find first highlighted button and the pressed button
                    for (int i = 0; i < buUnit.container.itemCount; i++)
                    {
                        iGUIButtonUnit b = buUnit.container.items[i] as iGUIButtonUnit;
                        if (b != null)
                        {
                            if (b.highlighted && b != buUnit && firstHighlighted == -1)
                            {
                                firstHighlighted = i;
                            }
                            if (b == buUnit)
                            {
                                thisOne = i;
                            }
                        }
                    }

                    if (thisOne == -1)
                    {
                        Debug.LogError("Unable to find index of pressed unit button");
                        return;
                    }

                    if (firstHighlighted == -1)
                    {
                        firstHighlighted = 0;
                    }

                    if (thisOne < firstHighlighted)
                    {
                        // highlight buttons between pressed and first highlighted button
                        for (int i = thisOne + 1; i < firstHighlighted; i++)
                        {
                            iGUIButtonUnit b = buUnit.container.items[i] as iGUIButtonUnit;
                            if (b != null)
                            {
                                b.setHighlighted(true);
                            }
                        }
                    }
                    else
                    {
                        // highlight buttons between first highlighted and pressed button
                        for (int i = thisOne - 1; i > firstHighlighted; i--)
                        {
                            iGUIButtonUnit b = buUnit.container.items[i] as iGUIButtonUnit;
                            if (b != null)
                            {
                                b.setHighlighted(true);
                            }
                        }
                    }

                    setSelectedFlightDeckCarriedUnit(carriedUnit, true);
                }
                else
                {
                    setSelectedFlightDeckCarriedUnit(carriedUnit, Input.GetKey(KeyCode.LeftControl));
                }

                // refresh state of queue button
                // this does not refresh all carried units
                // only the last selected one
                if (caller.userData != null)
                {
                    setFlightDeckQueueButtonMode((FlightDeckQueueMode)caller.userData);
                }
            }
        }
    }

    private void onCarriedUnitButtonDoubleClicked(iGUIElement caller)
    {
        flightDeckQueueBtn.triggerEvent("Click");
    }

    /// <summary>
    /// Display flight deck info panel, display hangar
    /// </summary>
    /// <param name="caller">iGUIButtonUnitInfoPanel</param>
    public void OnCarriedUnitIconClicked(iGUIElement caller)
    {
        OnUnitIconClicked(caller, OrderManager.OrderType.Launch);
    }

    /// <summary>
    /// Select unit and show sensor orders
    /// </summary>
    /// <param name="caller">iGUIButtonUnitInfoPanel</param>
    public void OnSensorIconClicked(iGUIElement caller)
    {
        OnUnitIconClicked(caller, OrderManager.OrderType.Sensors);
    }

    /// <summary>
    /// Select unit and set order type
    /// </summary>
    /// <param name="caller">iGUIButtonUnitInfoPanel</param>
    private void OnUnitIconClicked(iGUIElement caller, OrderManager.OrderType orderType)
    {
        OnUnitIconClicked(caller);
        UnitySingleton<OrderManager>.Instance.CurrentOrder = orderType;
    }

    /// <summary>
    /// Select unit of the info panel
    /// </summary>
    /// <param name="caller">iGUIButtonUnitInfoPanel</param>
    private void OnUnitIconClicked(iGUIElement caller)
    {
        onInfoPanelSelectUnitClick(caller);
    }

    public void flightDeckCloseBtn_Click(iGUIButton caller)
    {
        UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
    }

#endregion

#region battle planner control panel

    public void battlePlannerBtn_Click(iGUIButton caller)
    {
        if (UnitySingleton<OrderManager>.Instance.CurrentOrder != OrderManager.OrderType.Attack)
        {
            UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.Attack;
        }
        else
        {
            UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
        }
    }

    public void battlePanel_Enable(iGUIPanel caller)
    {
        // remember last selected panel
        battlePanel.userData = currentEquipmentPanel;
        // always show battle planner options
        setUnitEquipmentPanel(UnitEquipmentPanel.Weapons);
        // get current weapon versus config state
        updateBattlePlanner();
    }

    public void battlePanel_Disable(iGUIPanel caller)
    {
        // if currently showing weapons, set last selected panel
        if (currentEquipmentPanel == UnitEquipmentPanel.Weapons && battlePanel.userData != null)
        {
            setUnitEquipmentPanel((UnitEquipmentPanel)battlePanel.userData);
        }
        // clear highlight of unit equipment panel buttons
        foreach (iGUIButtonWeapon a in unitWeaponsContainer.items.OfType<iGUIButtonWeapon>())
        {
            a.setHighlighted(false);
        }

        // clear selected weapon class selection from unit and groups
        if (CurrentSelectedUnit != null && CurrentSelectedUnit.IsPlayerUnit)
        {
            (CurrentSelectedUnit as Unit).SelectedWeaponClassId = string.Empty;
        }
        else if (CurrentSelectedGroup != null && CurrentSelectedGroup.IsPlayerGroup)
        {
            (CurrentSelectedGroup as Group).SelectedWeaponClassId = string.Empty;
        }

        // enable selected unit buttons
        foreach (iGUIButtonUnit uBtn in selectedUnitsContainer.items.OfType<iGUIButtonUnit>())
        {
            uBtn.passive = false;
        }

        // clear group gui state and cache from all units
        if (CurrentSelectedUnit != null)
        {
            setDefaultBattlePlannerOptions(CurrentSelectedUnit as Unit);
        }
        else if (CurrentSelectedGroup != null)
        {
            setDefaultBattlePlannerOptions(CurrentSelectedGroup.MainUnit as Unit);
        }
        else
        {
            setDefaultBattlePlannerOptions(null);
        }

        // update line state
        foreach (Unit ship in UnitManager.Instance.PlayerUnits)
        {
            if(ship.Group != null) {
                ship.Group.HideTargetLine();
                ship.Group.HideWeaponRanges();
                ship.Group.ShowBearingLine(false);
            }
            else
            {
                ship.HideTargetLine();
                ship.HideWeaponRanges();
                ship.Graphics.ShowBearingLine(false);
            }

            // update unit sat map selection state
            // it might have changed while in battle planner
            // [PRS-317] Always show indicators for selected units even if they are not targets for supporting aircraft
            if (ship.Group != null && ship.Group.IsSelected)
            {
                ship.Group.ShowSatMapMissionGraphics();
            }
            else if (ship.IsSelected)
            {
                ship.ShowSatMapMissionGraphics();
            }
        }
    }

    /// <summary>
    /// Update current cursor target
    /// </summary>
    /// <param name="caller">Battle panel</param>
    public void battlePanel_MouseOver(iGUIPanel caller)
    {
        gameViewMouseOut();
    }

    /// <summary>
    /// Update current cursor target
    /// </summary>
    /// <param name="caller">Battle panel</param>
    public void battlePanel_MouseOut(iGUIPanel caller)
    {
        if (!actionBarPanel.isMouseOver)
        {
            gameViewMouseOver();
        }
    }

#endregion
}
