/*
 * Keeps the game screen's unit panels in step with the game: listeners react to orders, units,
 * groups and messages by updating the info lists, the selected-units strip and the flight deck
 * queue. The selected-units strip uses two containers. selectedGroupsContainer holds one toggle
 * per group, plus one passive icon for loose units. selectedUnitsContainer holds unit buttons in
 * rows of five, padded with disabled placeholders. selectedGroupsContainer.userData (loose-unit
 * count) and singleUnitsIndex must agree with those containers, so additions, removals and
 * clearing should go through the three methods here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using UnityEngine;
using iGUI;

public partial class iGUICode_Game : MonoBehaviour
{
    #region EVENT_LISTENERS

    /// <summary>
    /// After a launch order, the buttons waiting in the launch queue move into a new horizontal row
    /// in the launch-queues scroll view. Each button is re-parented by transform, given a tenth of
    /// the row's width, and has its userData and highlight cleared. The queue container and the
    /// scroll view are then refreshed so both lay out again.
    /// </summary>
    private void OnOrderSent(UnitOrder order, BaseUnit unit)
    {
        switch ((UnitOrderType)order.UnitOrderType)
        {
            case UnitOrderType.LAUNCH:
                if (flightDeckContainer.enabled && flightDeckLaunchQueueContainer.itemCount > 0)
                {
                    // The new row's height is a quarter of the scroll view's current absolute
                    // height.
                    var container =
                        flightDeckLaunchQueuesScrollView.addElement<iGUIContainer>(new Rect(0, 1,
                            1, flightDeckLaunchQueuesScrollView.getAbsoluteRect().height/4));
                    container.layout = iGUILayout.Horizontal;
                    container.reverseOrder = true;
                    foreach (var unitButton in flightDeckLaunchQueueContainer.items.OfType<iGUIButtonUnit>())
                    {
                        unitButton.positionAndSize = new Rect(1, 0, container.getAbsoluteRect().width/10, 1);
                        unitButton.transform.parent = container.transform;
                        unitButton.userData = null;
                        unitButton.setHighlighted(false);
                    }
                    container.refreshRect();
                    flightDeckLaunchQueueContainer.refreshRect();
                    flightDeckLaunchQueuesScrollView.refreshRect();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Ungrouped units are listed alone in the info panel. Grouped units add their group's entry
    /// instead.
    /// </summary>
    private void OnUnitAdded(BaseUnit baseUnit)
    {
        if (!baseUnit.IsInGroup)
        {
            addInfoPanelUnit(baseUnit);
        }
        else
        {
            if (baseUnit.Group != null)
            {
                addInfoPanelGroup(baseUnit.Group);
            }

            // The group's block in the strip is rebuilt only when the group already has a selected
            // unit and addUnit accepts the new unit. The old block is removed before the whole
            // group is re-added.
            if (baseUnit.Group != null && baseUnit.Group.HasUnitsSelected() && addUnit(baseUnit))
            {
                removeFromSelectedUnitsContainer(baseUnit.Group);

                // A copy is passed because addToSelectedUnitsContainer pads the list it receives
                // with nulls, which would otherwise be appended to the group's own Units list.
                var selectedUnits = new List<BaseUnit>();
                selectedUnits.AddRange(baseUnit.Group.Units);
                addToSelectedUnitsContainer(selectedUnits, true);

                updateUnitPanels();
            }
        }
    }

    private void OnUnitRemoved(BaseUnit unit)
    {
        // Deselecting first keeps the unit from staying selected after its info panel entry is
        // gone.
        deselectUnit(unit);
        removeInfoPanelUnit(unit);
    }

    private void OnGroupAdded(BaseGroup group)
    {
        // A new player group is selected through its main unit only while the unit group panel is
        // open.
        if (unitGroupContainer.enabled && group.IsPlayerGroup)
        {
            UnitManager.Instance.Select(group.MainUnit, true);
        }
        addInfoPanelGroup(group);
    }

    private void OnGroupRemoved(BaseGroup group)
    {
        removeInfoPanelGroup(group);
        removeFromSelectedUnitsContainer(group);
    }

    private void OnGameMessageReceived(Message message)
    {        
		addGameLogMessage(message);        
    }

    /// <summary>
    /// Refreshes whatever part of the UI shows the updated unit: the selected unit or group, its
    /// mission graphics, its place in the info list and the formation panel.
    /// </summary>
    private void OnUnitUpdated(BaseUnit baseUnit)
    {
        if (CurrentSelectedUnit == baseUnit)
        {
            // CurrentSelectedUnit is reset before setSelectedUnit so the call runs as a fresh
            // selection of the same object. This rebuilds the panels for a detection rather than
            // only refreshing its fire-level icon.
            if (baseUnit.IsDetection)
            {
                CurrentSelectedUnit = null;
                setSelectedUnit(baseUnit);
            }
            else
            {
                updateFireLevelIcon(baseUnit);
            }
        }
        else if (CurrentSelectedGroup != null && CurrentSelectedGroup == baseUnit.Group)
        {
            updateFireLevelIcon(baseUnit.Group);
        }
        if (baseUnit.IsPlayerUnit)
        {
            // The cast relies on every player unit being a Unit; any other BaseUnit reaching here
            // would throw InvalidCastException.
            var playerUnit = (Unit) baseUnit;
            // Group mission graphics take precedence: a unit's own graphics are shown only when
            // its group is not the selected one.
            if (playerUnit.Group != null && playerUnit.Group.IsSelected)
            {
                playerUnit.Group.ShowSatMapMissionGraphics();
            }
            else if (playerUnit.IsSelected)
            {
                playerUnit.ShowSatMapMissionGraphics();
            }
            // A unit that has left its group (a split) is listed on its own again, one that has joined a group is not
            if (playerUnit.IsInGroup)
            {
                removeInfoPanelUnit(playerUnit);
            }
            else if (!playerUnit.IsLandInstallation && !infoUnitsSingleUnitsContainer.items.OfType<iGUIButtonUnit>().Any(b => b.unit == playerUnit))
            {
                addInfoPanelUnit(playerUnit);
            }
        }

        if (formationPanel.enabled)
        {
            updateSelectedGroupPanel();
        }
    }

    #endregion
    #region SELECTED_UNIT_CONTAINER

    /// <summary>
    /// Adds units to the strip, either as a group block or into the shared loose-unit block. Every
    /// block is padded to a multiple of five with disabled placeholders so each row is full. Group
    /// blocks are appended at the end, and loose units are inserted at singleUnitsIndex.
    /// </summary>
    private void addToSelectedUnitsContainer(List<BaseUnit> newUnits, bool isGroup)
    {
        if (newUnits == null || newUnits.Count == 0)
        {
            return;
        }

        BaseGroup group = null;

        if (isGroup)
        {
            if (newUnits[0] != null && newUnits[0].Group != null)
            {
                // When no group is found, group stays null and the group button setup below
                // dereferences it, so callers pass grouped units here.
                group = newUnits[0].Group;
            }

            while (newUnits.Count%5 != 0)
            {
                newUnits.Add(null);
            }

            // Adding 0.49 before rounding acts as a ceiling. For example, 7 units give 1.4 + 0.49
            // = 1.89, which rounds to 2 rows, while 5 units give 1.49, which rounds to 1.
            int rowCount = Mathf.RoundToInt(newUnits.Count/5f + 0.49f);
            float height = 0.5f*rowCount*selectedGroupsContainer.getAbsoluteRect().height;
            var groupBtn = selectedGroupsContainer.addElement<iGUIToggleButton>(new Rect(0, 0, 1, height));
            groupBtn.label = new GUIContent((Texture) Resources.Load("Icons/33_group_cmd_onV2"), group.GetTooltip());
            // The group stored in userData lets removeFromSelectedUnitsContainer and the toggle
            // callback find the group again.
            groupBtn.userData = group;
            groupBtn.valueChangeCallback = onSelectedGroupButtonValueChange;
            groupBtn.value = group.IsSelected;
        }
        else if (selectedGroupsContainer.userData == null)
        {
            float height = 0.5f*selectedUnitsScrollView.getAbsoluteRect().height;
            var iconBtn = selectedGroupsContainer.addElement<iGUIToggleButton>(new Rect(0, 0, 1, height));
            iconBtn.label = new GUIContent((Texture) Resources.Load("Icons/34_group_cmd_offV2"));
            iconBtn.passive = true;
            selectedGroupsContainer.userData = newUnits.Count;
            // singleUnitsIndex marks where loose units go in selectedUnitsContainer. It is reset
            // to -1 only by clearSelectedUnitsContainer.
            singleUnitsIndex = selectedUnitsContainer.itemCount + 1;

            while (newUnits.Count%5 != 0)
            {
                newUnits.Add(null);
            }
        }
        else
        {
            // An existing block grows. Placeholders after the current loose units are removed
            // first, at one repeatedly re-read index, because each removal shifts the list. The
            // exact-type comparison matches only plain iGUIElement placeholders, never unit
            // buttons.
            int i = singleUnitsIndex + (int) selectedGroupsContainer.userData - 1;
            while (i < selectedUnitsContainer.itemCount && selectedUnitsContainer.items[i].GetType().Equals(typeof (iGUIElement)))
            {
                selectedUnitsContainer.removeElement(selectedUnitsContainer.items[i]);
            }

            int c = ((int)selectedGroupsContainer.userData) + newUnits.Count;
            selectedGroupsContainer.userData =  c;
            // The loose-unit icon is the only entry here with null userData, because group buttons
            // carry their group. This branch runs only after that icon was created.
            var groupBtn = selectedGroupsContainer.items.First(e => e.userData == null) as iGUIToggleButton;
            if (groupBtn != null)
            {
                // The height is computed from the unpadded total c, so 3 old plus 4 new units give
                // 1.4 + 0.49, which rounds to 2 rows.
                int rowCount = Mathf.RoundToInt(c / 5f + 0.49f);
                float height = 0.5f * rowCount * selectedUnitsScrollView.getAbsoluteRect().height;
                groupBtn.positionAndSize.height = height;
            }
            // Padding counts from the combined total, so the block as a whole ends on a full row
            // of five.
            while (c % 5 != 0)
            {
                newUnits.Add(null);
                c++;
            }
        }

        foreach (var unit in newUnits)
        {
            if (unit != null)
            {
                // Loose-unit buttons all go in at the same index, so each one pushes the entries
                // added before it one slot further. Placeholders go one slot after that index.
                var unitBtn = selectedUnitsContainer.addElement<iGUIButtonUnit>(isGroup
                    ? selectedUnitsContainer.itemCount
                    : singleUnitsIndex);
                unitBtn.setData(unit);
                unitBtn.clickCallback = onSelectedUnitButtonClicked;
                unitBtn.doubleClickCallback = onSelectedUnitButtonDoubleClicked;
            }
            else
            {
                var nullUnitBtn = selectedUnitsContainer.addElement<iGUIElement>(isGroup
                    ? selectedUnitsContainer.itemCount
                    : singleUnitsIndex + 1);
                nullUnitBtn.enabled = false;
            }
        }

        autoAdjustSelectedUnitsContainer();
        updateActionButtons();
    }

    private void autoAdjustSelectedUnitsContainer()
    {
        selectedUnitsScrollView.refreshRect();
    }

    /// <summary>
    /// Removes one group's toggle and its run of unit buttons. Placeholders directly after the
    /// group's units are removed with them.
    /// </summary>
    private void removeFromSelectedUnitsContainer(BaseGroup groupToRemove)
    {
        // Remove Group Button
        for (int i = 0; i < selectedGroupsContainer.itemCount; i++)
        {
            var iElement = selectedGroupsContainer.items[i];
            var group = iElement.userData as BaseGroup;
            if (group == groupToRemove)
            {
                selectedGroupsContainer.removeElement(iElement);
                break;
            }
        }

        // Remove Unit Buttons
        for (int i = 0; i < selectedUnitsContainer.itemCount; i++)
        {
            var iElement = selectedUnitsContainer.items[i];
            var btn = iElement as iGUIButtonUnit;
            if (btn != null && btn.unit != null && btn.unit.Group == groupToRemove)
            {
                // After each removal the element now at index i is read again. The run ends at a
                // button of another group, at a button without a unit, or at the end of the
                // container (iElement null).
                while ((btn != null && btn.unit != null && btn.unit.Group == groupToRemove) ||
                       (iElement != null && iElement.GetType().Equals(typeof (iGUIElement))))
                {
                    selectedUnitsContainer.removeElement(selectedUnitsContainer.items[i]);
                    if (i < selectedUnitsContainer.itemCount)
                    {
                        iElement = selectedUnitsContainer.items[i];
                    }
                    else
                    {
                        iElement = null;
                    }
                    btn = iElement as iGUIButtonUnit;
                }
                // Only the first run found for the group is removed.
                break;
            }
        }

        autoAdjustSelectedUnitsContainer();
    }

    /// <summary>
    /// Resets the strip and its bookkeeping together. The null userData makes the next loose-unit
    /// call rebuild the icon.
    /// </summary>
    private void clearSelectedUnitsContainer()
    {
        selectedGroupsContainer.removeAll();
        selectedUnitsContainer.removeAll();
        selectedGroupsContainer.userData = null;
        this.singleUnitsIndex = -1;
        selectedUnitsScrollView.areaHeight = 1;
        selectedUnitsScrollView.refreshRect();
    }


    private void onSelectedUnitButtonClicked(iGUIElement caller)
    {
        var clicked = caller as iGUIButtonUnit;
        if (clicked != null && clicked.unit != null)
        {
            BaseUnit unit = clicked.unit;
            setSelectedUnit(unit);
        }
        else
        {
            Debug.LogError("onSelectedUnitButtonClicked should only be called for iGUIButtonUnit");
        }
    }

    private void onSelectedUnitButtonDoubleClicked(iGUIElement caller)
    {
        var clicked = caller as iGUIButtonUnit;
        if (clicked != null && clicked.unit != null)
        {
            UnitySingleton<CameraManager>.Instance.SetCameraFocus(clicked.unit);
        }
    }

    /// <summary>
    /// Turning a group toggle off falls back to its first selected unit. First throws if none of
    /// the group's units is selected, so this path needs at least one.
    /// </summary>
    private void onSelectedGroupButtonValueChange(iGUIElement caller)
    {
        var btn = caller as iGUIToggleButton;
        var group = caller.userData as BaseGroup;
        if (btn != null && group != null)
        {
            if (btn.value)
            {
                setSelectedGroup(group);
            }
            else
            {
                setSelectedUnit(group.Units.First(u => u.IsSelected));
            }
        }
    }

    /// <summary>
    /// Clicking a different weapon class selects it. Clicking the selected class again clears it
    /// only while the battle planner is open. If the planner is closed, the click opens it through
    /// its button's Click event instead of updating it.
    /// </summary>
    private void onUnitWeaponButtonClicked(iGUIElement caller)
    {
        var btn = caller as iGUIButtonWeapon;
        if (btn != null && btn.ownerUnit != null)
        {
            var unit = btn.ownerUnit;
            if (unit.SelectedWeaponClassId != btn.weaponClass.Id)
            {
                unit.SelectedWeaponClassId = btn.weaponClass.Id;
            }
            else if (battlePlannerContainer.enabled)
            {
                unit.SelectedWeaponClassId = string.Empty;
            }

            if (battlePlannerContainer.enabled)
            {
                updateBattlePlanner();
            }
            else
            {
                battlePlannerBtn.triggerEvent("Click");
            }
        }
    }

    /// <summary>
    /// Works like onUnitWeaponButtonClicked but sets the owner unit's group selection. It does
    /// nothing for a unit without a group.
    /// </summary>
    private void onGroupWeaponButtonClicked(iGUIElement caller)
    {
        var btn = caller as iGUIButtonWeapon;
        if (btn != null && btn.ownerUnit != null)
        {
            var unit = btn.ownerUnit;
            var group = unit.Group;

            if (group != null)
            {
                if (group.SelectedWeaponClassId != btn.weaponClass.Id)
                {
                    group.SelectedWeaponClassId = btn.weaponClass.Id;
                }
                else if (battlePlannerContainer.enabled)
                {
                    group.SelectedWeaponClassId = string.Empty;
                }

                if (battlePlannerContainer.enabled)
                {
                    updateBattlePlanner();
                }
                else
                {
                    battlePlannerBtn.triggerEvent("Click");
                }
            }
        }
    }

    private void onUnitSpecialButtonClicked(iGUIElement caller)
    {
        if (specialOrdersPanel.enabled)
        {
            updateSpecialOrdersPanel();
        }
        else
        {
            specialOrdersBtn.triggerEvent("Click");
        }
    }

    /// <summary>
    /// The sensors panel is opened before the sensor is selected, so the selection lands in a
    /// visible panel.
    /// </summary>
    private void onUnitSensorButtonClicked(iGUIElement caller)
    {
        if (!sensorsPanel.enabled)
        {
            sensorsBtn.triggerEvent("Click");
        }
        var unitSensorBtn = caller as iGUIButtonSensor;
        if (unitSensorBtn != null)
        {
            var sensor = unitSensorBtn.sensor;
            setSelectedSensor(sensor, true);
        }
    }

    private void setWeatherInfo(BaseUnit baseUnit)
    {
        // Each label receives a format string and a closure over baseUnit, not a value. Reading
        // the closure later yields the weather at that moment.
        temperatureLbl.setData("{0}C", () => baseUnit.WeatherSystem.TemperatureC);
        windLbl.setData("{0}" + Language.Get("UNIT_TYPE_METERS_PER_SECOND"), () => baseUnit.WeatherSystem.WindSpeedMSec);
        seaStateLbl.setData("{0}", () => baseUnit.WeatherSystem.SeaState);
        cloudLbl.setData("{0}/8", () => baseUnit.WeatherSystem.CloudCover8ths);
        lightLbl.setData("{0}%", () => baseUnit.WeatherSystem.TotalLightPercent);
    }

    private void clearWeatherInfo()
    {
        temperatureLbl.clearData();
        windLbl.clearData();
        seaStateLbl.clearData();
        cloudLbl.clearData();
        lightLbl.clearData();
    }

    /// <summary>
    /// Every action button starts passive and is enabled if at least one active unit supports the
    /// matching order.
    /// </summary>
    private void updateActionButtons()
    {
        movePlannerBtn.passive = true;
        battlePlannerBtn.passive = true;
        sensorsBtn.passive = true;
        flightDeckBtn.passive = true;
        formationBtn.passive = true;
        specialOrdersBtn.passive = true;


        var activeUnits = getActiveUnits();
        foreach (var unit in activeUnits)
        {
            if (unit.SupportsOrder(OrderType.Move))
            {
                movePlannerBtn.passive = false;
            }
            if (unit.SupportsOrder(OrderType.Attack))
            {
                battlePlannerBtn.passive = false;
            }
            if (unit.SupportsOrder(OrderType.SpecialWeapons))
            {
                specialOrdersBtn.passive = false;
            }
            if (unit.SupportsOrder(OrderType.SetSensorActivePassive) || unit.SupportsOrder(OrderType.SetSensorOperational))
            {
                sensorsBtn.passive = false;
            }
            if (unit.SupportsOrder(OrderType.LaunchAircraft))
            {
                flightDeckBtn.passive = false;
            }

            if (!unit.IsMissileOrTorpedo)
            {
                // Formation stays enabled for a grouped unit, or for a formation-capable unit when
                // more than one unit is active. A single ungrouped ship therefore leaves the
                // button passive. Missiles and torpedoes never enable it.
                if (unit.IsInGroup ||
                    (unit.SupportsOrder(OrderType.FormationOrder) && activeUnits.Count > 1))
                {
                    formationBtn.passive = false;
                }
            }
        }
    }


    #endregion
    #region TOP_PANEL

    /// <summary>
    /// Entering the top panel counts as leaving the game view, and leaving the panel counts as
    /// returning to it.
    /// </summary>
    public void topPanel_MouseOver(iGUIPanel caller)
    {
        gameViewMouseOut();
    }

    public void topPanel_MouseOut(iGUIPanel caller)
    {
        gameViewMouseOver();
    }

    public void gameSpeed_Init(iGUIGameSpeed caller)
    {
        // Initialisation syncs the speed control with the compression factor the game is currently
        // using.
        OnTimeCompressionChanged(GameManager.Instance.RealTimeCompressionFactor);
    }

    public void gameSpeed_TimeCompressionChange(iGUIGameSpeed caller)
    {
        OrderManager.Instance.SetTimeCompression(caller.selectedTimeCompression);
        // The tooltip keeps the "{0}" placeholder; the ratio is not filled in here.
        caller.label.tooltip = Language.Get("GAME_SPEED") + ": 1:{0}";
    }
    #endregion
    #region UNIT_PANEL

    private void setPlayerUnitInfo(Unit unit)
    {
        // Clearing first means that buttons skipped below, such as radar, sonar or bingo fuel,
        // keep whatever state clearPlayerUnitInfo leaves them in.
        clearPlayerUnitInfo();

        unitNameBtn.setData("{0}", () => unit.GetLabel());
        unitNameBtn.passive = false;

        // Health is shown as the inverse of damage, so 30 percent damage displays as 70%.
        unitHealthBtn.setData("{0}%", () => 100 - unit.DamagePercent);
        unitHealthBtn.passive = false;

        updateFireLevelIcon(unit);

        // Bingo fuel applies only to units with a cruise range and excludes missiles and
        // torpedoes. The button highlights once the value reaches 100.
        if (unit.Class.MaxRangeCruiseM > 0 && !unit.IsMissileOrTorpedo)
        {
            unitBingoFuelBtn.setData("{0}%", () => unit.BingoFuelPercent);
            unitBingoFuelBtn.passive = false;
            unitBingoFuelBtn.setHighlightCheck(() => unit.BingoFuelPercent >= 100);
        }

        if (unit.HasRadar)
        {
            unitRadarBtn.setData(unit);
            unitRadarBtn.passive = false;
        }

        if (unit.HasSonar)
        {
            unitSonarBtn.setData(unit);
            unitSonarBtn.passive = false;
        }

        unitSpeedBtn.setData("{0}" + Language.Get("UNIT_TYPE_KPH_SHORT"), () => Math.Round(unit.ActualSpeedKph));
        unitSpeedBtn.passive = false;

        // The localisation key is built from the upper-cased enum name, so a mission type named X
        // looks up MISSION_TYPE_X.
        unitMissionTypeBtn.setData("{0}", () => Language.Get("MISSION_TYPE_" + unit.MissionType.ToString().ToUpper()));
        unitMissionTypeBtn.passive = false;

        unitETABtn.setData("{0}", () => unit.EtaAllWaypoints.ToShortString());
        unitETABtn.passive = false;


        // One button does two jobs. It shows carried units for surface ships and land
        // installations, and the rounded height over sea level for every other unit.
        if (unit.IsSurfaceShip || unit.IsLandInstallation)
        {
                unitCUHeightDepthBtn.label = new GUIContent((Texture) Resources.Load("Icons/12_unit_units"), Language.Get("UNIT_INFO_CARRIED_UNITS"));
                unitCUHeightDepthBtn.setData("{0}", () => unit.CarriedUnits.Count);
                unitCUHeightDepthBtn.passive = false;
        }
        else
        {
                unitCUHeightDepthBtn.label = new GUIContent((Texture) Resources.Load("Icons/unit_height_depth_surface"), string.Format(Language.Get("UNIT_INFO_ELEVATION") , Language.Get("UNIT_TYPE_METERS")));
                unitCUHeightDepthBtn.setData("{0}" + Language.Get("UNIT_TYPE_METERS_SHORT"), () => Math.Round(unit.HeightOverSeaLevelM));
                unitCUHeightDepthBtn.passive = false;
        }


        var groupedSpecialWeapons = new Dictionary<WeaponClass, List<Weapon>>();
        var groupedWeapons = new Dictionary<WeaponClass, List<Weapon>>();
        // Weapons are split by class into regular and special lists before the two panels are
        // filled. Regular weapon clicks use the per-unit callback here.
        getGroupedWeapons(unit, ref groupedSpecialWeapons, ref groupedWeapons);
        setPlayerUnitInfoWeapons(ref groupedWeapons, false);
        setPlayerUnitInfoSpecialWeapons(ref groupedSpecialWeapons);

        setPlayerUnitInfoSensors(unit.Sensors);
    }

    private void setPlayerUnitInfoSensors(IList<Sensor> sensors)
    {
        unitSensorsContainer.removeAll();
        int i = 0;
        foreach (var sensor in sensors)
        {
            var sensorBtn = unitSensorsContainer.addElement<iGUIButtonSensor>();
            sensorBtn.clickCallback = onUnitSensorButtonClicked;
            sensorBtn.setData(sensor);
            i++;
        }

        // hain't no one got time for no scrollbar
        while (unitSensorsContainer.itemCount < 8 || unitSensorsContainer.itemCount%2 != 0)
        {
            iGUIButton btn = unitSensorsContainer.addElement<iGUIButton>();
            btn.passive = true;
        }

        // everything under will build the scrollview -.-
        unitSensorsScrollView.refreshRect();
        // The label shows the real sensor count i, not the padded item count.
        unitSensorsBtn.label.text = i.ToString();
        unitSensorsBtn.passive = false;
    }

    private void setPlayerUnitInfoSpecialWeapons(ref Dictionary<WeaponClass, List<Weapon>> groupedSpecialWeapons)
    {
        int specialWeaponCount = groupedSpecialWeapons.Count;
        unitSpecialsContainer.removeAll();
        foreach (var list in groupedSpecialWeapons.Values)
        {
            if (list.Count > 0)
            {
                var wBtn = unitSpecialsContainer.addElement<iGUIButtonWeapon>();
                wBtn.setData(list);
                // Electronic countermeasure classes are shown but passive, with no click handler.
                // Other special classes open or refresh the special orders panel.
                if (list[0].Class.EwCounterMeasures != EwCounterMeasuresType.None)
                {
                    wBtn.passive = true;
                }
                else
                {
                    wBtn.clickCallback = onUnitSpecialButtonClicked;
                }
            }
        }

        // hain't no one got time for no scrollbar
        while (unitSpecialsContainer.itemCount < 8 || unitSpecialsContainer.itemCount%2 != 0)
        {
            iGUILabel l = unitSpecialsContainer.addElement<iGUILabel>();
            l.passive = true;
        }

        // everything under will build the scrollview -.-
        unitSpecialsScrollView.refreshRect();
        // The count is the number of special weapon classes, not of individual weapons.
        unitSpecialsBtn.label.text = specialWeaponCount.ToString();
        unitSpecialsBtn.passive = false;
    }

    private void setPlayerUnitInfoWeapons(ref Dictionary<WeaponClass, List<Weapon>> groupedWeapons, bool group)
    {
        unitWeaponsContainer.removeAll();
        foreach (var list in groupedWeapons.Values)
        {
            var wBtn = unitWeaponsContainer.addElement<iGUIButtonWeapon>();
            wBtn.setData(list);
            // The group flag decides whether a click changes the group's weapon selection or the
            // unit's.
            if (group)
            {
                wBtn.clickCallback = onGroupWeaponButtonClicked;
            }
            else
            {
                wBtn.clickCallback = onUnitWeaponButtonClicked;
            }
        }

        // hain't no one got time for no scrollbar
        while (unitWeaponsContainer.itemCount < 8 || unitWeaponsContainer.itemCount%2 != 0)
        {
            iGUILabel l = unitWeaponsContainer.addElement<iGUILabel>();
            l.passive = true;
        }

        // everything under will build the scrollview -.-
        unitWeaponsScrollView.refreshRect();
        // As with specials, the label counts weapon classes, not individual weapons.
        unitWeaponsBtn.label.text = groupedWeapons.Count.ToString();
        unitWeaponsBtn.passive = false;
    }

    /// <summary>
    /// Buckets the unit's weapons by class, keyed by WeaponClass equality. Classes flagged
    /// IsNotWeapon go to the special map. Each list is created with its first weapon, so no bucket
    /// is ever empty.
    /// </summary>
    private void getGroupedWeapons(Unit unit, ref Dictionary<WeaponClass, List<Weapon>> groupedSpecialWeapons,
        ref Dictionary<WeaponClass, List<Weapon>> groupedWeapons)
    {
        foreach (var weapon in unit.Weapons)
        {
            if (weapon.Class.IsNotWeapon)
            {
                if (groupedSpecialWeapons.ContainsKey(weapon.Class))
                {
                    groupedSpecialWeapons[weapon.Class].Add(weapon);
                }
                else
                {
                    groupedSpecialWeapons.Add(weapon.Class, new List<Weapon> {weapon});
                }
            }
            else
            {
                if (groupedWeapons.ContainsKey(weapon.Class))
                {
                    groupedWeapons[weapon.Class].Add(weapon);
                }
                else
                {
                    groupedWeapons.Add(weapon.Class, new List<Weapon> {weapon});
                }
            }
        }
    }

    #endregion
}
