/*
 * Fills and clears the two unit information panels of the game screen: one for the player's own
 * group, one for a detected group or single detected unit. Each set method first calls the
 * matching clear method, then turns on only the buttons that apply and binds them to lambdas that
 * read the group or unit each time they are invoked. The clear methods put every button back to
 * passive and refill the equipment grids with placeholders, so they run before any new selection
 * is shown. Shared state is CurrentSelectedUnit, CurrentSelectedGroup and currentEquipmentPanel.
 * Some click handlers forward to other tabs by raising Click on movePlannerBtn or flightDeckBtn.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWData.Util;

public partial class iGUICode_Game : MonoBehaviour
{ 
    #region Code Functions
        #region Player Unit Functions
    
    /// <summary>
    /// Shows one of the player's groups. A group with no units leaves the panel in the cleared,
    /// passive state.
    /// </summary>
    private void setPlayerGroupInfo(Group group)
    {
        // Clearing first matters because each block below only enables the buttons that fit this
        // group. Radar, sonar and fuel rely on clearPlayerUnitInfo having left them passive when
        // the group lacks them.
        clearPlayerUnitInfo();

        if (group.Units.Count == 0)
        {
            return;
        }

        // header
        this.unitNameBtn.setData("{0}", group.GetLabel);
        // Every button is passive after clearing, so each one shown for this group is switched
        // back on right after its data is bound.
        this.unitNameBtn.passive = false;

        // Health is shown as the remainder of damage: a DamagePercent of 35 displays as 65%.
        this.unitHealthBtn.setData("{0}%", () => { return 100 - group.DamagePercent; });
        this.unitHealthBtn.passive = false;
        // The group overload picks the worst fire level among the units for the overlay icon.
        this.updateFireLevelIcon(group);

        if (group.IsAircraftGroup)
        {
            // FuelRatio is a fraction, so 0.427 becomes 42.7 and then rounds to 43%.
            this.unitBingoFuelBtn.setData("{0}%", () => { return Math.Round(group.FuelRatio * 100); });
            this.unitBingoFuelBtn.passive = false;
            // The low-fuel highlight is decided by GUIManager.isUnitLowOnFuel for this group.
            // clearPlayerUnitInfo turns the highlight off again.
            this.unitBingoFuelBtn.setHighlightCheck(() => { return UnitySingleton<GUIManager>.Instance.isUnitLowOnFuel(group); });
        }

        // The radar and sonar buttons receive the group itself and stay passive for groups without
        // that equipment.
        if (group.HasRadar())
        {
            this.unitRadarBtn.setData(group);
            this.unitRadarBtn.passive = false;
        }

        if (group.HasSonar())
        {
            this.unitSonarBtn.setData(group);
            this.unitSonarBtn.passive = false;
        }

        this.unitSpeedBtn.setData("{0}" + Language.Get("UNIT_TYPE_KPH_SHORT"), () => { return Math.Round(group.ActualSpeedKph); });
        this.unitSpeedBtn.passive = false;

        this.unitMissionTypeBtn.setData("{0}", () => { return group.MissionType.getShortName(); });
        this.unitMissionTypeBtn.passive = false;

        // small ETA btn triggers clicking on the orderTab->MovePlanner
        this.unitETABtn.setData("{0}", () => { return (group != null && group.MissionType == GameConstants.MissionType.Racetrack) ? Language.Get("UNIT_INFO_PATROLLING") : group.ETA; });
        // The ETA text set above shows the patrolling string for Racetrack missions instead of
        // group.ETA. Clicking it goes through unitETABtn_Click to the move planner.
        this.unitETABtn.passive = false;

        // One button does double duty: surface groups show their carried unit count, and every
        // other group shows its elevation in meters. Both icon and tooltip are swapped to match,
        // and clearPlayerUnitInfo resets the label to GUIContent.none.
        if (group.IsSurfaceGroup)
        {
            this.unitCUHeightDepthBtn.label = new GUIContent
                (
                    (Texture)Resources.Load("Icons/12_unit_units"), // icon
                    Language.Get("UNIT_INFO_CARRIED_UNITS") // tooltip
                );
            this.unitCUHeightDepthBtn.setData("{0}", () => { return group.GetCarriedUnitCount(); });
            this.unitCUHeightDepthBtn.passive = false;
        }
        else
        {
            this.unitCUHeightDepthBtn.label = new GUIContent
                (
                    (Texture)Resources.Load("Icons/unit_height_depth_surface"), // icon
                    string.Format(Language.Get("UNIT_INFO_ELEVATION"), Language.Get("UNIT_TYPE_METERS")) // tooltip
                );
            this.unitCUHeightDepthBtn.setData("{0}" + Language.Get("UNIT_TYPE_METERS_SHORT"), () => { return group.HeightOverSeaLevelM; });
            this.unitCUHeightDepthBtn.passive = false;
        }

        // equipment

        Dictionary<WeaponClass, List<Weapon>> weapons = new Dictionary<WeaponClass, List<Weapon>>();
        // Both dictionaries are passed by ref to getGroupedWeapons for every unit in turn, so
        // their entries build up across the whole group before being shown once.
        Dictionary<WeaponClass, List<Weapon>> specialWeapons = new Dictionary<WeaponClass, List<Weapon>>();
        foreach (Unit unit in group.Units)
        {
            this.getGroupedWeapons(unit, ref specialWeapons, ref weapons);
        }
        this.setPlayerUnitInfoWeapons(ref weapons, true);
        this.setPlayerUnitInfoSpecialWeapons(ref specialWeapons);

        // sensors

        List<Sensor> sensors = new List<Sensor>();
        // Sensors of all units are concatenated as they are. Two ships carrying the same sensor
        // contribute two entries.
        foreach (Unit unit in group.Units)
        {
            sensors.AddRange(unit.Sensors);
        }
        this.setPlayerUnitInfoSensors(sensors);

        // select first of the units
        iGUIToggleButton firstButton = this.selectedGroupsContainer.items.OfType<iGUIToggleButton>().First(c => c.userData == group);
        // The toggle searched above must exist in selectedGroupsContainer with this group as
        // userData, because First throws when nothing matches. Setting its value marks the group
        // as selected.
        if (firstButton != null)
        {
            firstButton.value = true;
        }
    }

    /// <summary>
    /// Shows a detected group by averaging its units' health, speed and elevation. It also merges
    /// their active radar/sonar flags and lists every sensor report on every unit.
    /// </summary>
    private void setDetectedGroupInfo(DetectedGroup detectedGroup)
    {
        clearDetectedUnitInfo();

        // header
        detectedUnitNameBtn.setData("[{0}] {1}", () => { return detectedGroup.Id; }, () => { return detectedGroup.Name; });

        // The damage sum is integer-divided by the unit count. Units at 30 and 45 give 75 / 2 =
        // 37, shown as 63%. A group with no units shows 100%.
        detectedUnitHealthBtn.setData("{0}%", () =>
        {
            int health = 0;
            if (detectedGroup.Units.Count > 0)
            {
                health += detectedGroup.Units.Sum(unit => unit.DamagePercent);
                health /= detectedGroup.Units.Count;
            }

            return 100 - health;
        }
        );
        this.updateFireLevelIcon(detectedGroup);

        // Average speed uses Math.Round's default round-half-to-even. Units at 20 and 25 kph give
        // 22.5, which displays as 22.
        detectedUnitSpeedBtn.setData("{0}" + Language.Get("UNIT_TYPE_KPH_SHORT"), () =>
        {
            double speed = 0;
            if (detectedGroup.Units.Count > 0)
            {
                speed = detectedGroup.Units.Sum(unit => unit.ActualSpeedKph);
                speed = Math.Round(speed / detectedGroup.Units.Count);
            }

            return speed;
        }
        );

        // Elevation is averaged and rounded the same way as speed. A group with no units shows 0.
        detectedUnitElevationBtn.setData("{0}" + Language.Get("UNIT_TYPE_METERS_SHORT"), () =>
        {
            double elevation = 0;
            if (detectedGroup.Units.Count > 0)
            {
                elevation = detectedGroup.Units.Sum(u => u.HeightOverSeaLevelM);
                elevation = Math.Round(elevation / detectedGroup.Units.Count);
            }

            return elevation;
        }
        );

        // One unit known to use active radar or sonar is enough to set the pulsing icon for the
        // whole group. Later units only reassign the same label.
        foreach (DetectedUnit unit in detectedGroup.Units)
        {
            if (unit.Info.IsKnownToUseActiveRadar)
            {
                this.detectedUnitRadarBtn.label = new GUIContent
                    (
                        (Texture)Resources.Load("Icons/activate"), // icon
                        Language.Get("DET_INFO_ACTIVE_RADAR_TIP") // tooltip
                    );
                this.detectedUnitRadarBtn.startPulse();
            }

            if (unit.Info.IsKnownToUseActiveSonar)
            {
                this.detectedUnitSonarBtn.label = new GUIContent
                    (
                        (Texture)Resources.Load("Icons/activate"), // icon
                        Language.Get("DET_INFO_ACTIVE_SONAR_TIP") // tooltip
                    );
                this.detectedUnitSonarBtn.startPulse();
            }
        }

        // detection

        this.detectedUnitFoFDrpDwnLst.selectedIndex = (int)detectedGroup.FriendOrFoeClassification;
        // The dropdown index is the enum value cast directly, so the list order must match
        // FriendOrFoe. Whether it is passive follows the group's MainUnit alone.
        this.detectedUnitFoFDrpDwnLst.passive = detectedGroup.MainUnit.IsIdentified;
        Color c = this.getColorFromFoF(detectedGroup.FriendOrFoeClassification);
        // The dropdown gets a quarter-brightness version of the tint. For Friend, (166, 255,
        // 166)/255 becomes roughly (0.16, 0.25, 0.16), with alpha kept at 1.
        this.detectedUnitFoFDrpDwnLst.backgroundColor = c * new Color(0.25f, 0.25f, 0.25f);
        detectedUnitHealthBtn.backgroundColor = c;
        detectedUnitSpeedBtn.backgroundColor = c;
        detectedUnitElevationBtn.backgroundColor = c;
        detectedUnitRadarBtn.backgroundColor = c;
        detectedUnitSonarBtn.backgroundColor = c;

        // intel info
        foreach (DetectedUnit unit in detectedGroup.Units)
        {
            // Each unit adds one clickable entry per sensor that reported it. The unit id in
            // brackets tells entries from different units apart.
            foreach (DetecedUnitSensorInfo sensorInfo in unit.DetectionSensors)
            {
                iGUIButtonHighlight element = this.detectedUnitSensorsContainer.addElement<iGUIButtonHighlight>(new Rect(0, 0, 1, 1));
                // Report time is game start time plus the game-world seconds of the report. A
                // start of 06:00 plus 5400 seconds shows as [07:30].
                DateTime detectionDate = UnitySingleton<GameManager>.Instance.GameStartTime.AddSeconds(sensorInfo.DetectedGameWorldTimeSec);
                element.label.text = string.Format("[{0}] {1} ({2})", detectionDate.ToString("HH:mm"), sensorInfo.PlatformName, unit.Id);
                element.label.tooltip = string.Format("{0}\n{1} ({2}{3})",
                    unit.Name, sensorInfo.SensorName, Mathf.RoundToInt((float)MapHelper.ToNmilesFromMeters(sensorInfo.DistanceToTargetM)), Language.Get("UNIT_TYPE_NAUTICAL_MILES_SHORT")
                );
                // The reporting platform's id is stored on the entry so the click handlers can
                // look up that player unit.
                element.userData = sensorInfo.PlatformId;
                element.fireClickEventOnDoubleClick = false;
                element.clickCallback = new iGUI.iGUIEventCallback(this.onDetectionInfoBtnClicked);
                element.doubleClickCallback = new iGUI.iGUIEventCallback(this.onDetectionInfoBtnDoubleClicked);
            }
        }
        // default intel if empty
        if (this.detectedUnitSensorsContainer.itemCount == 0)
        {
            iGUI.iGUILabel iel = this.detectedUnitSensorsContainer.addElement<iGUI.iGUILabel>(new Rect(0, 0, 1, 1));
            iel.label.text = "[--:--] " + Language.Get("DET_INFO_INTELLIGENCE");
        }
        // The container is sized for two entries per visible height of the scroll view. Five
        // entries in a 100-pixel view give 250 pixels.
        this.detectedUnitSensorsContainer.setHeight(this.detectedUnitSensorsContainer.itemCount / 2f * this.detectedUnitSensorsScrollView.getAbsoluteRect().height);
        // The scroll area never gets shorter than the view itself, so a single placeholder entry
        // still fills it.
        this.detectedUnitSensorsScrollView.areaHeight = Mathf.Max(this.detectedUnitSensorsScrollView.getAbsoluteRect().height, this.detectedUnitSensorsContainer.positionAndSize.height);
        this.detectedUnitSensorsScrollView.refreshRect();
    }

    /// <summary>
    /// Single-unit version of setDetectedGroupInfo. It shows the values without averaging and
    /// leaves the unit id out of each sensor entry's label.
    /// </summary>
    private void setDetectedUnitInfo(DetectedUnit detectedUnit)
    {
        clearDetectedUnitInfo();
        
        // header

        detectedUnitNameBtn.setData("{0}", () => { return detectedUnit.GetLabel(); });

        detectedUnitHealthBtn.setData("{0}%", () => { return 100 - detectedUnit.DamagePercent; });
        this.updateFireLevelIcon(detectedUnit);
        detectedUnitSpeedBtn.setData("{0}" + Language.Get("UNIT_TYPE_KPH_SHORT"), () => { return Math.Round(detectedUnit.ActualSpeedKph);});
        detectedUnitElevationBtn.setData("{0}" + Language.Get("UNIT_TYPE_METERS_SHORT"), () => { return Math.Round(detectedUnit.HeightOverSeaLevelM);});
        if (detectedUnit.Info.IsKnownToUseActiveRadar)
        {
            this.detectedUnitRadarBtn.label = new GUIContent
                (
                    (Texture)Resources.Load("Icons/activate"), // icon
                    Language.Get("DET_INFO_ACTIVE_RADAR_TIP") // tooltip
                );
            this.detectedUnitRadarBtn.startPulse();
        }
        if (detectedUnit.Info.IsKnownToUseActiveSonar)
        {
            this.detectedUnitSonarBtn.label = new GUIContent
                (
                    (Texture)Resources.Load("Icons/activate"), // icon
                    Language.Get("DET_INFO_ACTIVE_SONAR_TIP") // tooltip
                );
            this.detectedUnitSonarBtn.startPulse();
        }

        // detection

        this.detectedUnitFoFDrpDwnLst.selectedIndex = (int)detectedUnit.FriendOrFoeClassification;
        // Here the lock follows this unit's own IsIdentified, where the group version uses its
        // MainUnit.
        this.detectedUnitFoFDrpDwnLst.passive = detectedUnit.IsIdentified;
        Color c = this.getColorFromFoF(detectedUnit.FriendOrFoeClassification);
        this.detectedUnitFoFDrpDwnLst.backgroundColor = c * new Color(0.25f, 0.25f, 0.25f);
        detectedUnitHealthBtn.backgroundColor = c;
        detectedUnitSpeedBtn.backgroundColor = c;
        detectedUnitElevationBtn.backgroundColor = c;
        detectedUnitRadarBtn.backgroundColor = c;
        detectedUnitSonarBtn.backgroundColor = c;

        // intel info
        if (detectedUnit.DetectionSensors.Count > 0)
        {
            foreach (DetecedUnitSensorInfo sensorInfo in detectedUnit.DetectionSensors)
            {
                iGUIButtonHighlight element = this.detectedUnitSensorsContainer.addElement<iGUIButtonHighlight>(new Rect(0, 0, 1, 1));
                DateTime detectionDate = UnitySingleton<GameManager>.Instance.GameStartTime.AddSeconds(sensorInfo.DetectedGameWorldTimeSec);
                element.label.text = string.Format("[{0}] {1}", detectionDate.ToString("HH:mm"), sensorInfo.PlatformName);
                element.label.tooltip = string.Format("{0} ({1}{2})", sensorInfo.SensorName, Mathf.RoundToInt((float)MapHelper.ToNmilesFromMeters(sensorInfo.DistanceToTargetM)), Language.Get("UNIT_TYPE_NAUTICAL_MILES_SHORT"));
                element.userData = sensorInfo.PlatformId;
                element.fireClickEventOnDoubleClick = false;
                element.clickCallback = new iGUI.iGUIEventCallback(this.onDetectionInfoBtnClicked);
                element.doubleClickCallback = new iGUI.iGUIEventCallback(this.onDetectionInfoBtnDoubleClicked);
            }
        }
        else
        {
            iGUI.iGUILabel iel = this.detectedUnitSensorsContainer.addElement<iGUI.iGUILabel>(new Rect(0, 0, 1, 1));
            iel.label.text = "[--:--] " + Language.Get("DET_INFO_INTELLIGENCE");
        }
        // Same sizing as for groups: two entries per visible height, never less than the view.
        this.detectedUnitSensorsContainer.setHeight(this.detectedUnitSensorsContainer.itemCount / 2f * this.detectedUnitSensorsScrollView.getAbsoluteRect().height);
        this.detectedUnitSensorsScrollView.areaHeight = Mathf.Max(this.detectedUnitSensorsScrollView.getAbsoluteRect().height, this.detectedUnitSensorsContainer.positionAndSize.height);
        this.detectedUnitSensorsScrollView.refreshRect();
    }

    /// <summary>
    /// Maps a classification to a pale tint: green for Friend, red for Foe, yellow for Neutral. Any
    /// other value gets white.
    /// </summary>
    private Color getColorFromFoF(GameConstants.FriendOrFoe fof)
    {
        switch (fof)
        {
            case GameConstants.FriendOrFoe.Friend:
                return new Color(166 / 255f, 255 / 255f, 166 / 255f);
            case GameConstants.FriendOrFoe.Foe:
                return new Color(255 / 255f, 166 / 255f, 166 / 255f);
            case GameConstants.FriendOrFoe.Neutral:
                return new Color(255 / 255f, 246 / 255f, 166 / 255f);
            default:
                return Color.white;
        }
    }

    /// <summary>
    /// A single click on a sensor entry centres the camera on the player unit whose id was stored
    /// in userData. If GetPlayerUnit returns null, nothing happens.
    /// </summary>
    private void onDetectionInfoBtnClicked(iGUI.iGUIElement caller)
    {
        Unit u = UnitManager.Instance.GetPlayerUnit(caller.userData as string);
        if (u != null)
        {
            UnitySingleton<CameraManager>.Instance.SetCameraFocus(u);
        }
    }
    /// <summary>
    /// A double click also selects the reporting unit before focusing the camera on it.
    /// </summary>
    private void onDetectionInfoBtnDoubleClicked(iGUI.iGUIElement caller)
    {
        Unit u = UnitManager.Instance.GetPlayerUnit(caller.userData as string);
        if (u != null)
        {
            UnitManager.Instance.Select(u);
            UnitySingleton<CameraManager>.Instance.SetCameraFocus(u);
        }
    }

    /// <summary>
    /// Resets both panels and forgets the selected unit. CurrentSelectedGroup is not touched here.
    /// </summary>
    private void clearUnitInfo()
    {
        clearPlayerUnitInfo();
        clearDetectedUnitInfo();

        this.CurrentSelectedUnit = null;
    }
    /// <summary>
    /// Returns every player panel button to empty and passive. It also rebuilds the three equipment
    /// grids as placeholder buttons and zeroes their counters.
    /// </summary>
    private void clearPlayerUnitInfo()
    {
        // group
        this.unitNameBtn.clear();
        this.unitNameBtn.label.image = null;
        this.unitNameBtn.passive = true;

        // header
        this.unitHealthBtn.clear();
        this.unitHealthBtn.passive = true;
        this.unitHealthBtn.showOverlay = false;
        this.unitHealthBtn.overlayTex = null;

        this.unitBingoFuelBtn.clear();
        this.unitBingoFuelBtn.setHighlighted(false);
        this.unitBingoFuelBtn.passive = true;

        this.unitRadarBtn.clearData();
        this.unitRadarBtn.passive = true;

        this.unitSonarBtn.clearData();
        this.unitSonarBtn.passive = true;

        this.unitSpeedBtn.clear();
        this.unitSpeedBtn.passive = true;

        this.unitMissionTypeBtn.clear();
        this.unitMissionTypeBtn.passive = true;

        this.unitETABtn.clear();
        this.unitETABtn.passive = true;

        this.unitCUHeightDepthBtn.clear();
        this.unitCUHeightDepthBtn.label = GUIContent.none;
        this.unitCUHeightDepthBtn.passive = true;

        // equipment
        this.unitWeaponsContainer.removeAll();
        this.unitSpecialsContainer.removeAll();
        this.unitSensorsContainer.removeAll();

        // Each grid is set to four rows and padded with passive buttons. Since removeAll ran just
        // before, every grid ends up with exactly eight placeholders.
        unitWeaponsContainer.itemsCount.y = 4;
        int minContainerElements = 8;
        while ((this.unitWeaponsContainer.itemCount < minContainerElements))
        {
            iGUI.iGUIButton iel = this.unitWeaponsContainer.addElement<iGUI.iGUIButton>();
            iel.passive = true;
        }
        unitSpecialsContainer.itemsCount.y = 4;
        while ((this.unitSpecialsContainer.itemCount < minContainerElements))
        {
            iGUI.iGUIButton iel = this.unitSpecialsContainer.addElement<iGUI.iGUIButton>();
            iel.passive = true;
        }
        unitSensorsContainer.itemsCount.y = 4;
        while ((this.unitSensorsContainer.itemCount < minContainerElements))
        {
            iGUI.iGUIButton iel = this.unitSensorsContainer.addElement<iGUI.iGUIButton>();
            iel.passive = true;
        }
        this.unitWeaponsBtn.label.text = "0";
        this.unitWeaponsBtn.passive = true;
        this.unitSpecialsBtn.label.text = "0";
        this.unitSpecialsBtn.passive = true;
        this.unitSensorsBtn.label.text = "0";
        this.unitSensorsBtn.passive = true;
        // Resets the weapons scroll area; the specials and sensors views are not reset here.
        this.unitWeaponsScrollView.areaHeight = 1;
        this.unitWeaponsScrollView.refreshRect();

        // clear group unit selection highlights
        this.selectedUnitsContainer.showOverlay = false;
    }

    /// <summary>
    /// Empties the detected panel: clears the values, stops the radar/sonar pulses and removes the
    /// sensor entries.
    /// </summary>
    private void clearDetectedUnitInfo()
    {
        // header
        this.detectedUnitNameBtn.clear();
        this.detectedUnitNameBtn.label.image = null;

        this.detectedUnitHealthBtn.clear();
        this.detectedUnitHealthBtn.showOverlay = false;
        this.detectedUnitHealthBtn.overlayTex = null;
        this.detectedUnitSpeedBtn.clear();
        this.detectedUnitElevationBtn.clear();

        // detection
        this.detectedUnitFoFDrpDwnLst.selectedIndex = -1;
        // Pulsing is stopped before the label is blanked, undoing what startPulse did in either
        // set method.
        this.detectedUnitRadarBtn.stopPulse();
        this.detectedUnitRadarBtn.label = GUIContent.none;
        this.detectedUnitSonarBtn.stopPulse();
        this.detectedUnitSonarBtn.label = GUIContent.none;

        // intel info
        this.detectedUnitSensorsContainer.removeAll();
        // The scroll area is made absolute and exactly as tall as the view, so the empty list does
        // not scroll until the set methods resize it.
        this.detectedUnitSensorsScrollView.isAreaHeightRelative = false;
        this.detectedUnitSensorsScrollView.areaHeight = this.detectedUnitSensorsScrollView.getAbsoluteRect().height;
    }

    /// <summary>
    /// Enables exactly one of the three equipment scroll views. The toggle for the chosen panel is
    /// set on and read-only, while the other two are set off and editable, so the active tab cannot
    /// be toggled off by clicking it again. The choice is kept in currentEquipmentPanel.
    /// </summary>
    private void setUnitEquipmentPanel(UnitEquipmentPanel unitEquipmentPanel)
    {
        this.unitWeaponsScrollView.setEnabled((unitEquipmentPanel == UnitEquipmentPanel.Weapons));
        this.unitSpecialsScrollView.setEnabled((unitEquipmentPanel == UnitEquipmentPanel.Specials));
        this.unitSensorsScrollView.setEnabled((unitEquipmentPanel == UnitEquipmentPanel.Sensors));
        this.unitWeaponsBtn.value = this.unitWeaponsBtn.readOnly = (unitEquipmentPanel == UnitEquipmentPanel.Weapons);
        this.unitSpecialsBtn.value = this.unitSpecialsBtn.readOnly = (unitEquipmentPanel == UnitEquipmentPanel.Specials);
        this.unitSensorsBtn.value = this.unitSensorsBtn.readOnly = (unitEquipmentPanel == UnitEquipmentPanel.Sensors);
        this.currentEquipmentPanel = unitEquipmentPanel;
    }
    
    /// <summary>
    /// Only a change to on acts. The false values that setUnitEquipmentPanel writes to the other
    /// toggles therefore cause no further switching if they raise this event.
    /// </summary>
    public void unitWeaponsBtn_ValueChange(iGUIToggleButton caller) {
        if (caller.value)
        {
            this.setUnitEquipmentPanel(UnitEquipmentPanel.Weapons);
        }
    }

    public void unitSpecialsBtn_ValueChange(iGUIToggleButton caller) {
        if (caller.value)
        {
            this.setUnitEquipmentPanel(UnitEquipmentPanel.Specials);
        }
    }

    public void unitSensorsBtn_ValueChange(iGUIToggleButton caller) {
        if (caller.value)
        {
            this.setUnitEquipmentPanel(UnitEquipmentPanel.Sensors);
        }
    }

        #endregion Player Unit Functions

        #region Detected Unit Functions

    /// <summary>
    /// Index 0 is never applied and the upper bound is the number of FriendOrFoe values. With four
    /// values, only indices 1 to 3 are sent. The cast assumes the enum values run from 0 without
    /// gaps.
    /// </summary>
    public void detectedUnitFoFDrpDwnLst_ValueChange(iGUI.iGUIDropDownList caller) {

        if (caller.selectedIndex > 0 && caller.selectedIndex < System.Enum.GetValues(typeof(GameConstants.FriendOrFoe)).Length)
        {
            GameConstants.FriendOrFoe fof = (GameConstants.FriendOrFoe)caller.selectedIndex;

            // A selected detected unit takes priority. Otherwise every unit of a selected detected
            // group gets its own designation order.
            if (this.CurrentSelectedUnit != null && this.CurrentSelectedUnit.IsDetection)
            {
                UnitySingleton<OrderManager>.Instance.ChangeFriendOrFoeDesignation(this.CurrentSelectedUnit as DetectedUnit, fof);
            }
            else if (this.CurrentSelectedGroup != null && this.CurrentSelectedGroup.IsDetection)
            {
                foreach (DetectedUnit unit in this.CurrentSelectedGroup.Units)
                {
                    UnitySingleton<OrderManager>.Instance.ChangeFriendOrFoeDesignation(unit, fof);
                }
            }
        }
    }
    #endregion Detected Unit Functions

    #region Unit Info Functions
    /// <summary>
    /// The overlay is shown only when GUIManager returns an icon for the fire level. The tooltip is
    /// rebuilt from the base health text, plus a line looked up as "E_FireLevel_" followed by the
    /// enum name when something is burning.
    /// </summary>
    private void updateFireLevelIcon(BaseUnit unit) {
       
        if (unit.IsDetection)
        {
            this.detectedUnitHealthBtn.overlayTex = UnitySingleton<GUIManager>.Instance.GetFireLevelIcon(unit.FireLevel);
            this.detectedUnitHealthBtn.showOverlay = detectedUnitHealthBtn.overlayTex != null;
            this.detectedUnitHealthBtn.label.tooltip = Language.Get("DET_INFO_HEALTH");
            if (unit.FireLevel != GameConstants.FireLevel.NoFire) { this.detectedUnitHealthBtn.label.tooltip += System.Environment.NewLine + Language.Get("E_FireLevel_" + unit.FireLevel.ToString()); }
        }
        else
        {
            this.unitHealthBtn.overlayTex = UnitySingleton<GUIManager>.Instance.GetFireLevelIcon(unit.FireLevel);
            this.unitHealthBtn.showOverlay = unitHealthBtn.overlayTex != null;
            this.unitHealthBtn.label.tooltip = Language.Get("UNIT_INFO_HEALTH");
            if (unit.FireLevel != GameConstants.FireLevel.NoFire) { this.unitHealthBtn.label.tooltip += System.Environment.NewLine + Language.Get("E_FireLevel_" + unit.FireLevel.ToString()); }
        }
    }
    /// <summary>
    /// Takes the highest FireLevel by enum order among the group's units; a group with no units
    /// counts as NoFire. It then updates the detected or the player health button, depending on
    /// whether the group is a detection.
    /// </summary>
    private void updateFireLevelIcon(BaseGroup group)
    {
        GameConstants.FireLevel level = GameConstants.FireLevel.NoFire;
        foreach (BaseUnit u in group.Units)
        {
            if (u.FireLevel > level)
            {
                level = u.FireLevel;
            }
        }
        if (group.IsDetection)
        {
            this.detectedUnitHealthBtn.overlayTex = UnitySingleton<GUIManager>.Instance.GetFireLevelIcon(level);
            this.detectedUnitHealthBtn.showOverlay = detectedUnitHealthBtn.overlayTex != null;
            this.detectedUnitHealthBtn.label.tooltip = Language.Get("DET_INFO_HEALTH");
            if (level != GameConstants.FireLevel.NoFire) { this.detectedUnitHealthBtn.label.tooltip += System.Environment.NewLine + Language.Get("E_FireLevel_" + level.ToString()); }
        }
        else
        {
            this.unitHealthBtn.overlayTex = UnitySingleton<GUIManager>.Instance.GetFireLevelIcon(level);
            this.unitHealthBtn.showOverlay = unitHealthBtn.overlayTex != null;
            this.unitHealthBtn.label.tooltip = Language.Get("UNIT_INFO_HEALTH");
            if (level != GameConstants.FireLevel.NoFire) { this.unitHealthBtn.label.tooltip += System.Environment.NewLine + Language.Get("E_FireLevel_" + level.ToString()); }
        }
    }
    #endregion Unit Info Functions

    /// <summary>
    /// Every unit button is updated. Only the one bound to this unit ends up highlighted, and all
    /// others are switched off.
    /// </summary>
    private void setUnitHighlight(BaseUnit unit)
    {
        foreach (iGUIButtonUnit btn in this.selectedUnitsContainer.items.OfType<iGUIButtonUnit>())
        {
            if (btn != null)
            {
                btn.setHighlighted(btn.unit == unit);
            }
        }
    }
    /// <summary>
    /// Only buttons whose unit belongs to this group are changed. Buttons of other groups keep
    /// their highlight.
    /// </summary>
    private void setGroupUnitsHighlight(BaseGroup group, bool highlight)
    {
        foreach (iGUIButtonUnit btn in this.selectedUnitsContainer.items.OfType<iGUIButtonUnit>())
        {
            if (btn != null && btn.unit != null && btn.unit.Group == group)
            {
                btn.setHighlighted(highlight);
            }
        }
    }

    /// <summary>
    /// Raises Click on the move planner button, so the ETA button behaves exactly as if that tab
    /// had been pressed.
    /// </summary>
    public void unitETABtn_Click(iGUIButtonData caller) {
        this.movePlannerBtn.triggerEvent("Click");
    }

    /// <summary>
    /// Opens the flight deck when the selected unit, or any unit of the selected player group,
    /// supports LaunchAircraft. Otherwise, for a selected unit that is not an aircraft or aircraft
    /// group, it opens the move planner. In every other case, including a detected group being
    /// selected (the cast to Group gives null), nothing happens.
    /// </summary>
    public void unitCUHeightDepthBtn_Click(iGUIButtonData caller) {

        bool hasCarUnits = false;

        Group currentGroup = this.CurrentSelectedGroup as Group;
        if (currentGroup != null)
        {
            foreach (BaseUnit bu in currentGroup.Units)
            {
                Unit u = bu as Unit;
                if (u != null && u.SupportsOrder(GameConstants.OrderType.LaunchAircraft))
                {
                    hasCarUnits = true;
                    break;
                }
            }
        }
        Unit currentUnit = this.CurrentSelectedUnit as Unit;

        if (
            (currentUnit != null && currentUnit.SupportsOrder(GameConstants.OrderType.LaunchAircraft))
            || hasCarUnits
        )
        {
            this.flightDeckBtn.triggerEvent("Click");
        }
        else if (currentUnit != null)
        {
            if (currentUnit.UnitType != GameConstants.UnitType.Aircraft && currentUnit.UnitType != GameConstants.UnitType.AircraftGroup)
            {
                this.movePlannerBtn.triggerEvent("Click");
            }
        }
    }

    #endregion Code Functions
}
