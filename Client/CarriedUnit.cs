/*
 * Represents a unit held aboard another unit, such as an aircraft on a carrier, built from a
 * CarriedUnitInfo snapshot. Assigning Info looks up the unit class and weapon loads, restarts the
 * readiness countdown and publishes an update, and Update then runs that countdown down in game
 * time. Position, map placement and weather are all read through CarriedByUnit, so it must be set
 * before any of these are used. Launch requests and removal on destruction are also passed on to
 * it. An optional operating-range circle can be created, is kept centred on the carrier every
 * frame, and is drawn on request.
 */
using System;
using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using UnityEngine;

public class CarriedUnit : BaseUnit {
    private VectorLine _MaxOperatingRangeLine;
    private bool _ShowMaxOperatingRange;

    public bool LaunchOrderAwaiting;

    /// <summary>
    /// Backing flag for LaunchOrderSent; the setter acts only on a real change, and then asks the
    /// carrying unit to recompute its launching status, so CarriedByUnit must already be set.
    /// </summary>
    private bool _LaunchOrderSent;
    public bool LaunchOrderSent {
        get { return _LaunchOrderSent; }
        set {
            if (_LaunchOrderSent != value) {
                _LaunchOrderSent = value;
                CarriedByUnit.UpdateLaunchingStatus();
            }
        }
    }

    private CarriedUnitInfo _Info;

    public override bool IsCarriedUnit {
        get { return true; }
    }

    public TimeSpan TimeUntilReady { get; private set; }
    public bool IsReady { get; private set; }

    public Unit CarriedByUnit { get; set; }

    public CarriedUnitInfo Info {
        get { return _Info; }

        // Assigning the same reference does nothing. A ReadyInSec of 0 makes the unit ready at
        // once; a value of 90 starts a 90-second countdown that Update runs down.
        set {
            if (_Info != value) {
                _Info = value;

                TimeUntilReady = TimeSpan.FromSeconds(_Info.ReadyInSec);
                IsReady = _Info.ReadyInSec == 0;

                // The class is fetched again only when none is set or the info names another class
                // id; the null check comes first because ClassId reads Class.Id.
                if (Class == null || ClassId != _Info.UnitClassId) {
                    Class = GameManager.Instance.GetUnitClass(_Info.UnitClassId);
                }

                if (!string.IsNullOrEmpty(_Info.CurrentWeaponLoadName)) {
                    // Find yields null when the class has no load of that name, leaving the unit
                    // with no current load.
                    _CurrentWeaponLoads = Class.WeaponLoads.Find(w => w.Name == _Info.CurrentWeaponLoadName);
                } else {
                    _CurrentWeaponLoads = null;
                }

                // The list is rebuilt on every new Info; any name the class does not define adds a
                // null entry.
                _AvailableWeaponLoads = new List<UnitClassWeaponLoads>();

                foreach (string weaponLoadName in _Info.AvailableWeaponLoads) {
                    _AvailableWeaponLoads.Add(Class.WeaponLoads.Find(wl => wl.Name == weaponLoadName));
                }

                // The circle is rebuilt so its radius follows the new MaxOperatingRangeM.
                if (_ShowMaxOperatingRange) {
                    CreateMaxOperatingRangeLine();
                }

                PublishUpdatedEvent();
            }
        }
    }

    /// <summary>
    /// A carried unit has no position of its own: it reports the carrier's, and attempts to set one
    /// are only logged.
    /// </summary>
    public override PositionInfo Position {
        get { return CarriedByUnit.Position; }
        set { Debug.LogError("Trying to change position on CarriedUnit - not allowed!"); }
    }
    public override Vector3 SatMapPosition { 
        get { return CarriedByUnit.SatMapPosition; }
    }
    public override Quaternion SatMapRotation {
        get { return CarriedByUnit.SatMapRotation; }
    }

    public override string Id
    {
        get { return _Info.Id; }
    }

    public override string Name {
        get { return _Info.UnitName; }
    }

    public override string ClassId {
        get { return Class.Id; }
    }

    public override string ClassShortName {
        get { return Class.UnitClassShortName; }
    }

    public override string ClassLongName {
        get { return Class.UnitClassLongName; }
    }

    public override string ModelFileName {
        get { return Class.UnitModelFileName; }
    }

    public override bool IsGroupMainUnit {
        get { return false; }
    }

    public override bool HasFormationOrder {
        get { return false; }
    }

    public override bool HasRunway {
        get { return false; }
    }

    [ExposeProperty]
    public override bool IsAircraft {
        get { return Class.IsAircraft && !Class.IsMissileOrTorpedo; }
    }

    [ExposeProperty]
    public override bool IsHelicopter {
        get { return Class.UnitType == UnitType.Helicopter; }
    }

    [ExposeProperty]
    public override bool IsSubmarine {
        get { return Class.IsSubmarine; }
    }

    [ExposeProperty]
    public override bool IsSurfaceShip {
        get { return Class.IsSurfaceShip; }
    }

    public override bool IsMissileOrTorpedo {
        get { return Class.IsMissileOrTorpedo; }
    }

    public override bool IsLandInstallation {
        get { return false; }
    }

    [ExposeProperty]
    public override bool IsSonobuoy {
        get { return Class.UnitType == UnitType.Sonobuoy; }
    }

    [ExposeProperty]
    public override bool IsMine {
        get { return Class.UnitType == UnitType.Mine; }
    }

    public override int DamagePercent {
        get { return _Info.DamagePercent; }
    }

    public override WeatherSystemInfo WeatherSystem {
        get { return CarriedByUnit.Info.WeatherSystem; }
    }

    /// <summary>
    /// Carried units belong to no group, so the id is empty and SetGroup is refused.
    /// </summary>
    public override string GroupId {
        get { return string.Empty; }
    }

    public override void SetGroup(BaseGroup baseGroup) {
        Debug.LogError("Trying to set group on CarriedUnit - not allowed!");
    }

    /// <summary>
    /// While carried, the unit reports itself stopped, at sea level and not on fire.
    /// </summary>
    [ExposeProperty]
    public override double ActualSpeedKph {
        get { return 0; }
    }

    [ExposeProperty]
    public override UnitSpeedType ActualSpeed {
        get { return UnitSpeedType.Stopped; }
    }

    [ExposeProperty]
    public override FireLevel FireLevel {
        get { return FireLevel.NoFire; }
    }

    [ExposeProperty]
    public override float HeightOverSeaLevelM {
        get { return 0f; }
    }

    [ExposeProperty]
    public override DetectionClassification DetectionClassification {
        get { return Class.DetectionClassification; }
    }
    
    
    public string LoadOut {
        get {
            return _Info.CurrentWeaponLoadName;
        }
    }

    private UnitClassWeaponLoads _CurrentWeaponLoads;

    public UnitClassWeaponLoads CurrentWeaponLoads {
        get { return _CurrentWeaponLoads; }
        // The setter does not store the value; it issues a change order through OrderManager, and
        // _CurrentWeaponLoads changes only when a later Info arrives.
        set {
            if (_CurrentWeaponLoads != value) {
                OrderManager.Instance.ChangeWeaponLoad(this, value);
            }
        }
    }

    private List<UnitClassWeaponLoads> _AvailableWeaponLoads;

    /// <summary>
    /// This is a read-only wrapper, and it fails until Info has first been assigned.
    /// </summary>
    public IList<UnitClassWeaponLoads> AvailableWeaponLoads {
        get { return _AvailableWeaponLoads.AsReadOnly(); }
    }

    /// <summary>
    /// Readiness time passes at the game's compression rate: a 0.02 s frame at factor 10 removes
    /// 0.2 s. Once the countdown reaches zero or below, it is clamped to zero and the unit becomes
    /// ready.
    /// </summary>
    private void Update() {
        if (!IsReady) {
            TimeUntilReady = TimeUntilReady.Subtract(TimeSpan.FromSeconds(Time.deltaTime * GameManager.Instance.RealTimeCompressionFactor));

            if (TimeUntilReady.TotalSeconds <= 0) {
                IsReady = true;
                TimeUntilReady = default(TimeSpan);
            }
        }

        // The circle is moved every frame to the carrier's current map position, raised to the
        // vector line layer's height.
        if (_ShowMaxOperatingRange && CarriedByUnit != null && _MaxOperatingRangeLine != null) {
            Vector3 p = CarriedByUnit.SatMapPosition;
            p.y = SatelliteMapManager.VectorLineLayer;

            _MaxOperatingRangeLine.vectorObject.transform.position = p;
        }
    }

    /// <summary>
    /// The unit is taken off the carrier before the base teardown runs.
    /// </summary>
    public override void DestroyUnit(bool isUnitKilled) {
        IsKilled = isUnitKilled;
        CarriedByUnit.RemoveCarriedUnit(this);

        base.DestroyUnit(isUnitKilled);
    }

    /// <summary>
    /// This returns false when the unit has no carrier; otherwise it returns the carrier's answer.
    /// </summary>
    public bool AddToLaunch() {
        if (CarriedByUnit != null) {
            return CarriedByUnit.AddToLaunch(this);
        } else {
            return false;
        }
    }

    public bool RemoveFromLaunch() {
        if (CarriedByUnit != null) {
            return CarriedByUnit.RemoveFromLaunch(this);
        } else {
            return false;
        }
    }

    /// <summary>
    /// Any existing circle is destroyed first, so at most one exists; no circle is made when the
    /// range is zero or less.
    /// </summary>
    private void CreateMaxOperatingRangeLine() {
        RemoveMaxOperatingRange();

        if (_Info.MaxOperatingRangeM > 0f)
        {
            _MaxOperatingRangeLine = VectorGraphics.CreateSatMapCircle(
                                        CarriedByUnit.Position,
                                        (float)_Info.MaxOperatingRangeM,
                                        GUIManager.Instance.AircraftRangeMaterial,
                                        gameObject, true, "MaxOperatingRange");
        }
    }

    private void RemoveMaxOperatingRange() {
        if (_MaxOperatingRangeLine != null) {
            Vector.DestroyLine(_MaxOperatingRangeLine);

            _MaxOperatingRangeLine = null;
        }
    }

    /// <summary>
    /// This draws the circle only if one exists; it does nothing while the range is hidden or zero.
    /// </summary>
    public void DrawMaxOperatingRangeLine() {
        if (_MaxOperatingRangeLine != null) {
            Vector.DrawLine3D(_MaxOperatingRangeLine);
        }
    }

    /// <summary>
    /// Calls that repeat the current setting are ignored, so the circle is not rebuilt needlessly.
    /// </summary>
    public void ShowMaxOperatingRange(bool show) {
        if (_ShowMaxOperatingRange != show) {
            _ShowMaxOperatingRange = show;

            if (_ShowMaxOperatingRange) {
                CreateMaxOperatingRangeLine();
            } else {
                RemoveMaxOperatingRange();
            }
        }
    }

    /// <summary>
    /// Role support comes only from the info's role list, not from the unit class.
    /// </summary>
    public override bool SupportsRole(Role role) {
        return Info.RoleList.Contains(role);
    }

    /// <summary>
    /// The tooltip has three lines: the class long name with any current load in parentheses, a
    /// localized ready or not-ready line, and the carrier's name.
    /// </summary>
    public override string GetTooltip() {
        return string.Format(
            "{0}{1}\n{2}\n{3}",
            ClassLongName,
            CurrentWeaponLoads != null ? " (" + CurrentWeaponLoads.Name + ")" : string.Empty,
            IsReady ? Language.Get("FLIGHT_DECK_READY_TO_LAUNCH") : Language.Get("FLIGHT_DECK_NOT_READY_TO_LAUNCH"),
            CarriedByUnit.Name);
    }

    /// <summary>
    /// The label is shorter than the tooltip: the class short name plus the load name, when one is
    /// set.
    /// </summary>
    public override string GetLabel() {
        string label = ClassShortName;

        if (CurrentWeaponLoads != null) {
            label += " (" + CurrentWeaponLoads.Name + ")";
        }

        return label;
    }
}
