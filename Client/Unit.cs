/*
 * Keeps the client-side state of one player-owned unit in step with the snapshots the game sends,
 * and answers questions about it for the map and UI. Each assignment to Info rebuilds everything
 * derived from the snapshot, in a fixed order. First the position is applied, then the class and
 * target are looked up. Weapons and sensors are reconciled by id and the radar and sonar counts
 * recomputed. Waypoints and carried units follow, then graphics are created once, group membership
 * is checked and an update event is published. The Position setter feeds a sat-map interpolation
 * that Update advances each frame, and a group's main unit also moves its formation members. Awake
 * must have created the lists and parent objects before the first Info assignment, and most
 * read-only properties assume Info and Class are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWData.Util;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.OrderSystem;

/// <summary>
/// Unity component for a unit the player owns; IsPlayerUnit is always true here, and most
/// properties forward to Info, Class or the current PositionInfo.
/// </summary>
public class Unit : BaseUnit {
    
    /// <summary>
    /// Signature of the carried-unit events: the carrier and the carried unit that joined or left
    /// its list.
    /// </summary>
    public delegate void CarriedUnitHandler(Unit unit, CarriedUnit carriedUnit);

    /// <summary>
    /// Empty means no weapon class filter, so the engagement status checks consider every weapon.
    /// </summary>
    private string _SelectedWeaponClassId = string.Empty;

    /// <summary>
    /// Raised by AddCarriedUnit only when the carried unit was not already in the list.
    /// </summary>
    public event CarriedUnitHandler OnCarriedUnitAdded;
    /// <summary>
    /// Raised by RemoveCarriedUnit for any non-null carried unit, even one that was not in the
    /// list.
    /// </summary>
    public event CarriedUnitHandler OnCarriedUnitRemoved;

    /// <summary>
    /// Null until the first position change creates it, so SatMapPosition and SatMapRotation cannot
    /// be read before a position has been assigned.
    /// </summary>
    private InterpolatedTransform _SatMapTransform;

    /// <summary>
    /// Parent objects created in Awake under this unit; new CarriedUnit and Sensor components are
    /// created as their children.
    /// </summary>
    private GameObject _CarriedUnitsObj;
    private GameObject _SensorsObj;

    /// <summary>
    /// Latest snapshot; every assignment goes through the Info setter, which rebuilds all derived
    /// state from it.
    /// </summary>
    private BaseUnitInfo _Info;
    public BaseUnitInfo Info {
        get {
            // Only logs; the null is still returned to the caller.
            if (_Info == null) {
                Debug.LogError("BaseUnitInfo is null!");
            }

            return _Info;
        }
        set {
            // Kept so the class and group lookups below run only on the first snapshot or when
            // their ids differ from the previous one.
            BaseUnitInfo previousInfo = _Info;
            _Info = value;

            // Assigned through the Position setter, so the formation override, sat-map
            // interpolation and position event all happen here, before any other part of the
            // snapshot is applied.
            Position = _Info.Position; // Update PositionInfo Object

            gameObject.name = _Info.UnitName;

            // Class is fetched again only when missing, on the first snapshot, or on a class id
            // change; a later update with the same id reuses the cached class.
            if (Class == null || previousInfo == null || previousInfo.UnitClassId != _Info.UnitClassId) {
                Class = UnitySingleton<GameManager>.Instance.GetUnitClass(_Info.UnitClassId);
            }

            // Re-resolved when there is no target or the id differs; whatever GetDetectedUnit
            // returns for the id is stored.
            if (Target == null || Target.Id != _Info.TargetDetectedUnitId) {
                Target = UnitManager.Instance.GetDetectedUnit(_Info.TargetDetectedUnitId);
            }

            // Weapons and sensors are reconciled first because the counts below iterate the
            // updated sensor list.
            UpdateWeapons();
            UpdateSensors();

            // Counts are rebuilt from zero on every snapshot. Example: two radars with one active
            // and one passive sonar give RadarCount 2, ActiveRadarCount 1, SonarCount 1,
            // ActiveSonarCount 0, and the tooltip then shows the radar line as a bracketed yes.
            HasRadar = false;
            HasSonar = false;
            RadarCount = 0;
            ActiveRadarCount = 0;
            SonarCount = 0;
            ActiveSonarCount = 0;
            foreach (Sensor sensor in _Sensors) {
                if (sensor.IsRadar) {
                    HasRadar = true;
                    RadarCount += 1;
                }
                if (sensor.IsSonar) {
                    HasSonar = true;
                    SonarCount += 1;
                }
                if (sensor.IsActive && sensor.IsRadar) {
                    ActiveRadarCount += 1;
                }
                if (sensor.IsActive && sensor.IsSonar) {
                    ActiveSonarCount += 1;
                }
            }

            // The waypoint list is replaced as a whole from the snapshot, not merged with the
            // previous one.
            Waypoints = _Info.Waypoints.ToWaypoints(this); // Update Waypoints

            // Carried units are matched by id; see UpdateCarriedUnits.
            UpdateCarriedUnits();

            // Map graphics are created once, as a child named Graphics at the unit's origin and on
            // its layer; a unit already marked for deletion gets none.
            if (Graphics == null && !_Info.IsMarkedForDeletion) {
                GameObject graphics = new GameObject("Graphics");
                if (graphics != null) {
                    graphics.transform.parent = transform;
                    graphics.transform.localPosition = Vector3.zero;
                    graphics.transform.localRotation = Quaternion.identity;

                    Graphics = graphics.AddComponent<UnitGraphics>();
                    Graphics.Unit = this;

                    graphics.SetLayerRecursively(gameObject.layer);
                }
            }

			// Second graphics object, parented under the CoolViewManager's container rather than
			// this unit, so it takes that container's layer and active state.
			if (CoolViewGraphics == null && !_Info.IsMarkedForDeletion)
			{
	            GameObject graphics = new GameObject(_Info.UnitName);
	            if (graphics != null)
	            {
	                graphics.transform.parent = CoolViewManager.Instance.CoolViewUnitParent;

	                CoolViewGraphics = graphics.AddComponent<CoolViewUnitGraphics>();
	                CoolViewGraphics.Unit = this;

	                graphics.SetLayerRecursively(CoolViewManager.Instance.CoolViewUnitParent.gameObject.layer);
	                graphics.SetActiveRecursively(CoolViewManager.Instance.CoolViewUnitParent.gameObject.active);
	            }
			}

            // Checked on the first snapshot, when no group is set, or on a group id change. If the
            // id resolves to a group, this unit is added to it; otherwise the unit leaves its old
            // group and Group is cleared.
            if (Group == null || previousInfo == null || previousInfo.GroupId != _Info.GroupId) {
                Group group = UnitManager.Instance.GetPlayerGroup(_Info.GroupId);
                if (group != null) {
                    group.Add(this);
                } else if (Group != null) {
                    Group.Remove(this);
                    Group = null;
                }
            }

            // An empty group id clears Group even when the branch above did not run.
            if (string.IsNullOrEmpty(_Info.GroupId)) {
                Group = null;
            }

            // Listeners are notified only after every derived field has been refreshed.
            PublishUpdatedEvent();
        }
    }

    private Group _Group;
    /// <summary>
    /// Hides the base Group; the setter stores the typed value locally and also hands it to the
    /// base class.
    /// </summary>
    public new Group Group {
        get {
            return _Group;
        }
        set {
            _Group = value;
            base.Group = value;
        }
    }

    private UnitGraphics _Graphics;
    /// <summary>
    /// Passes the value to the base class only when it actually changes.
    /// </summary>
    public new UnitGraphics Graphics {
        get {
            return _Graphics;
        }
        set {
            if (_Graphics != value) {
                _Graphics = value;
                base.Graphics = value;
            }
        }
    }

    /// <summary>
    /// Looked up on every read from the launch platform id; whatever GetPlayerUnit returns for that
    /// id comes back.
    /// </summary>
    public Unit LaunchedFromUnit {
        get {
            return UnitManager.Instance.GetPlayerUnit(_Info.LaunchPlatformId);
        }
    }

    public DetectedUnit Target { get; private set; }

    private List<Weapon> _Weapons;
    /// <summary>
    /// Read-only wrapper over the live list, so callers see later reconciliations but cannot add or
    /// remove entries.
    /// </summary>
    public IList<Weapon> Weapons {
        get {
            return _Weapons.AsReadOnly();
        }
    }

    private List<Sensor> _Sensors;
    public IList<Sensor> Sensors {
        get {
            return _Sensors.AsReadOnly();
        }
    }
    /// <summary>
    /// Derived only in the Info setter from the sensor list.
    /// </summary>
    public bool HasRadar { get; private set; }
    public bool HasSonar { get; private set; }
    public int RadarCount { get; private set; }
    public int ActiveRadarCount { get; private set; }
    public int SonarCount { get; private set; }
    public int ActiveSonarCount { get; private set; }

    /// <summary>
    /// A value that matches no current weapon's class id is stored as empty, which clears the
    /// filter. Assigning the value already held does nothing, even if that weapon has since gone.
    /// </summary>
    public string SelectedWeaponClassId {
        get {
            return _SelectedWeaponClassId;
        }
        set {
            if (_SelectedWeaponClassId != value) {
                if (_Weapons.Find(delegate(Weapon w) {
                    return w.Class.Id == value;
                }) != null) {
                    _SelectedWeaponClassId = value;
                } else {
                    _SelectedWeaponClassId = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Resolved from the GameManager on each read by the selected id, which may be empty.
    /// </summary>
    public WeaponClass SelectedWeaponClass {
        get {
            return UnitySingleton<GameManager>.Instance.GetWeaponClass(SelectedWeaponClassId);
        }
    }

    /// <summary>
    /// Without a class an empty list is returned rather than null; SupportedDepthHeight below does
    /// the same.
    /// </summary>
    public List<RALRENOR.NavalWar.NWComms.GameConstants.UnitSpeedType> SupportedSpeedTypes {
        get {
            if (Class != null) {
                return Class.GetPossibleSpeedTypes();
            } else {
                return new List<RALRENOR.NavalWar.NWComms.GameConstants.UnitSpeedType>();
            }
        }
    }

    public List<RALRENOR.NavalWar.NWComms.GameConstants.HeightDepthPoints> SupportedDepthHeight {
        get {
            if (Class != null) {
                return Class.GetPossibleHeightDepth();
            } else {
                return new List<RALRENOR.NavalWar.NWComms.GameConstants.HeightDepthPoints>();
            }
        }
    }

    private PositionInfo _PositionInfo;
    /// <summary>
    /// Setting a position may also reposition the formation members of a main unit, so assignment
    /// order with the Info setter matters.
    /// </summary>
    public override PositionInfo Position {
        get {
            return _PositionInfo;
        }
        set {
            // True on the first assignment or when IsSamePosition reports a difference; only then
            // are the sat-map transform, lines and position event updated.
            bool posHasChanged = (_PositionInfo == null || !IsSamePosition(_PositionInfo, value));

            // If Unit is in Group and not MainUnit and HasFormationOrder and IsAtFormationPosition
            // then override Latitude, Longitude, HeightOverSeaLevelM
            // BUT will still update BingoFuelPercent, each Waypoint Eta and other data from Unit
            if (Group != null && !IsGroupMainUnit && HasFormationOrder && IsAtFormationPosition && !posHasChanged) {
                // Reached only when IsSamePosition reports the incoming position as matching the
                // stored one; the stored coordinates and height are copied into the incoming
                // object itself before it replaces the stored one.
                value.Latitude = _PositionInfo.Latitude;
                value.Longitude = _PositionInfo.Longitude;
                value.LatitudeOrthoProjected = _PositionInfo.LatitudeOrthoProjected;
                value.LongitudeOrthoProjected = _PositionInfo.LongitudeOrthoProjected;
                value.HeightOverSeaLevelM = _PositionInfo.HeightOverSeaLevelM;
            }

            _PositionInfo = value;

            if (posHasChanged) {
                PositionUpdated();
            }

            // A main unit pushes its move to every live group member, each of which recomputes its
            // formation slot from this new position; members not at their formation position
            // ignore it.
            if (Group != null && IsGroupMainUnit) {
                foreach (Unit unit in Group.Units) {
                    if (unit != null && !unit.IsDestroyed) {
                        unit.UpdateFormationPosition();
                    }
                }
            }
        }
    }

    /// <summary>
    /// The first call snaps the interpolated transform straight to the position; later calls only
    /// set targets that Update moves toward. Waypoint and target lines are then redrawn and the
    /// position event published.
    /// </summary>
    private void PositionUpdated() {
        if (_SatMapTransform == null) {
            Vector3 satMapPosition = Position.ToSatMapPosition();
            Quaternion satMapRotation = Position.ToSatMapRotation();
            _SatMapTransform = new InterpolatedTransform(satMapPosition, satMapRotation);
        } else {
            _SatMapTransform.SetTargetPosition(Position.ToSatMapPosition());
            _SatMapTransform.SetTargetRotation(Position.ToSatMapRotation());
        }

        if (Graphics != null) {
            Graphics.UpdateWaypointLine();
            Graphics.UpdateTargetLine();
        }

        PublishPositionUpdatedEvent();
    }

    /// <summary>
    /// Places a formation member at the main unit's position plus its slot offset, with the
    /// leader's height, and writes this into the stored PositionInfo directly instead of through
    /// the Position setter, then calls PositionUpdated itself. Does nothing unless position, group,
    /// main unit and formation all exist and this unit is a member holding its formation slot.
    /// </summary>
    private void UpdateFormationPosition() {
        if (_PositionInfo != null && Group != null && Group.MainUnit != null && Group.Formation != null) {
            if (!IsGroupMainUnit && HasFormationOrder && IsAtFormationPosition) {
                FormationPosition formPos = Group.Formation.GetFormationPositionById(Info.FormationPositionId);
                PositionOffset posOffset = formPos.PositionOffset;
                Position pos = MapHelper.CalculatePositionFromOffset2(new Position(Group.MainUnit.Position), posOffset);
                _PositionInfo.Latitude = pos.Coordinate.LatitudeDeg;
                _PositionInfo.Longitude = pos.Coordinate.LongitudeDeg;
                // Ortho-projected coordinates are recomputed from the same point so both
                // coordinate forms describe the same place.
                ProjCoordinate projCoord = MapProjection.ToOrthoProjectedCoordinate(pos.Coordinate);
                _PositionInfo.LatitudeOrthoProjected = projCoord.Latitude;
                _PositionInfo.LongitudeOrthoProjected = projCoord.Longitude;
                _PositionInfo.HeightOverSeaLevelM = Group.MainUnit.Position.HeightOverSeaLevelM;

                PositionUpdated();
            }
        }
    }

    /// <summary>
    /// Read from the interpolated transform, which exists only after the first position assignment.
    /// </summary>
    public override Vector3 SatMapPosition {
        get {
            return _SatMapTransform.Position;
        }
    }

    public override Quaternion SatMapRotation {
        get {
            return _SatMapTransform.Rotation;
        }
    }

    /// <summary>
    /// Reads the backing field directly, so unlike the Info getter it does not log when no snapshot
    /// has been set.
    /// </summary>
    public override string Id {
        get {
            return _Info.Id;
        }
    }

    [ExposeProperty()]
    public override string Name {
        get {
            return Info.UnitName;
        }
    }

    [ExposeProperty()]
    public override string ClassId {
        get {
            return Info.UnitClassId;
        }
    }

    /// <summary>
    /// These class-based properties read Class without a null check, so Class must have been
    /// resolved by an Info assignment first.
    /// </summary>
    [ExposeProperty()]
    public override string ClassShortName {
        get {
            return Class.UnitClassShortName;
        }
    }

    [ExposeProperty()]
    public override string ClassLongName {
        get {
            return Class.UnitClassLongName;
        }
    }

    [ExposeProperty()]
    public override string ModelFileName {
        get {
            return Class.UnitModelFileName;
        }
    }

    [ExposeProperty()]
    public override bool IsGroupMainUnit {
        get {
            return _Info.IsGroupMainUnit;
        }
    }

    [ExposeProperty()]
    public override bool HasFormationOrder {
        get {
            return _Info.HasFormationOrder;
        }
    }

	/// <summary>
	/// True for any positive runway style value.
	/// </summary>
	[ExposeProperty()]
	public override bool HasRunway {
		get {
            return Class.CarriedRunwayStyle > 0;
		}
	}

    /// <summary>
    /// Based on the snapshot's group id, so it can be true while Group is still null.
    /// </summary>
    [ExposeProperty()]
    public override bool IsInGroup {
        get {
            return !string.IsNullOrEmpty(_Info.GroupId);
        }
    }

    [ExposeProperty()]
    public override string GroupId {
        get {
            return _Info.GroupId;
        }
    }

    [ExposeProperty()]
    public override bool IsPlayerUnit {
        get {
            // Always true for this class.
            return true;
        }
    }

    [ExposeProperty()]
    public override bool IsMissileOrTorpedo {
        get {
            return Class.IsMissileOrTorpedo;
        }
    }

    [ExposeProperty()]
    public override bool IsLandInstallation {
        get {
            return Class.IsLandbased;
        }
    }

    [ExposeProperty()]
    public override bool IsAircraft {
        get {
            return Class.IsAircraft && !Class.IsMissileOrTorpedo; // Don't want to count missiles as aircraft
        }
    }

    [ExposeProperty()]
    public override bool IsHelicopter {
        get {
            return Class.UnitType == UnitType.Helicopter;
        }
    }

    [ExposeProperty()]
    public override bool IsSubmarine {
        get {
            return Class.IsSubmarine;
        }
    }

    [ExposeProperty()]
    public override bool IsSurfaceShip {
        get {
            return Class.IsSurfaceShip;
        }
    }

    [ExposeProperty()]
    public override bool IsSonobuoy {
        get {
            return Class.UnitType == UnitType.Sonobuoy;
        }
    }

    [ExposeProperty()]
    public override bool IsMine {
        get {
            return Class.UnitType == UnitType.Mine;
        }
    }

    [ExposeProperty()]
    public override int DamagePercent {
        get {
            return Info.DamagePercent;
        }
    }

    [ExposeProperty()]
    public override WeatherSystemInfo WeatherSystem {
        get {
            return Info.WeatherSystem;
        }
    }

    [ExposeProperty()]
    public MissionType MissionType {
        get {
            return _Info.MissionType;
        }
    }

    public MissionTargetType MissionTargetType {
        get {
            return _Info.MissionTargetType;
        }
    }

    /// <summary>
    /// Read from the position snapshot, not from Info.
    /// </summary>
    [ExposeProperty()]
    public int BingoFuelPercent {
        get {
            return _PositionInfo.BingoFuelPercent;
        }
    }

    [ExposeProperty()]
    public override double ActualSpeedKph {
        get {
            return _PositionInfo.ActualSpeedKph;
        }
    }

    /// <summary>
    /// Maps the current km/h to a speed band through the class; with no class it falls back to
    /// Loiter.
    /// </summary>
    [ExposeProperty()]
    public override RALRENOR.NavalWar.NWComms.GameConstants.UnitSpeedType ActualSpeed {
        get {
            if (Class != null) {
                return Class.GetSpeedTypeFromKph(ActualSpeedKph);
            } else {
                return RALRENOR.NavalWar.NWComms.GameConstants.UnitSpeedType.Loiter;
            }
        }
    }

    [ExposeProperty()]
    public RALRENOR.NavalWar.NWComms.GameConstants.UnitSpeedType UserDefinedSpeed {
        get {
            return _Info.UserDefinedSpeed;
        }
    }

    /// <summary>
    /// Falls back to the current height/depth band when no user elevation has been set.
    /// </summary>
    public RALRENOR.NavalWar.NWComms.GameConstants.HeightDepthPoints UserDefinedElevation {
        get {
            if (_Info.IsUserDefinedElevationSet) {
                return _Info.UserDefinedElevation;
            } else {
                return HeightDepth;
            }
        }
    }

    [ExposeProperty()]
    public override FireLevel FireLevel {
        get {
            return _Info.FireLevel;
        }
    }

    /// <summary>
    /// Reports 0 when the position carries no height.
    /// </summary>
    [ExposeProperty()]
    public override float HeightOverSeaLevelM {
        get {
            if (_PositionInfo.HasHeightOverSeaLevel) {
                return _PositionInfo.HeightOverSeaLevelM;
            }
            return 0;
        }
    }

    [ExposeProperty()]
    public override DetectionClassification DetectionClassification {
        get {
            return Class.DetectionClassification;
        }
    }

    [ExposeProperty()]
    public RALRENOR.NavalWar.NWComms.GameConstants.HeightDepthPoints HeightDepth {
        get {
            return _PositionInfo.HeightDepth;
        }
    }

    private List<Waypoint> _Waypoints;
    /// <summary>
    /// List to all Waypoints
    /// </summary>
    public List<Waypoint> Waypoints {
        // A formation member that has a main unit reports that unit's list, so its own stored list
        // is not used while it holds a formation order.
        get {
            if (Group != null && Group.MainUnit != null && !IsGroupMainUnit && HasFormationOrder) {
                return Group.MainUnit.Waypoints;
            }

            return _Waypoints;
        }

        private set {
            _Waypoints = value;
        }
    }

    private List<CarriedUnit> _CarriedUnits;
    public IList<CarriedUnit> CarriedUnits {
        get {
            return _CarriedUnits.AsReadOnly();
        }
    }

    /// <summary>
    /// Same delegation rule as Waypoints but reads HasFormationOrder through Info; with no main
    /// unit it returns a zero TimeSpan.
    /// </summary>
    public TimeSpan EtaAllWaypoints {
        get {
            if (!IsGroupMainUnit && Group != null && Info.HasFormationOrder) {
                // if Unit is part of a Group then display ETA to Formation's next Waypoint in the Waypoint tooltip
                Unit mainUnit = Group.MainUnit;
                if (mainUnit != null) {
                    return mainUnit.EtaAllWaypoints;
                }
                return default(TimeSpan);
            }

            return _PositionInfo.EtaAllWaypoints;
        }
    }

    /// <summary>
    /// With fewer than two waypoints, for example one, the current leg is the whole route, so the
    /// all-waypoints ETA is used; Waypoints here may already be the main unit's list.
    /// </summary>
    public TimeSpan EtaCurrentWaypoint {
        get {
            if (Waypoints.Count < 2) {
                return EtaAllWaypoints;
            }

            if (!IsGroupMainUnit && Group != null && HasFormationOrder) {
                // if Unit is part of a Group then display ETA to Formation's next Waypoint in the Waypoint tooltip
                Unit mainUnit = Group.MainUnit;
                if (mainUnit != null) {
                    return mainUnit.EtaCurrentWaypoint;
                }
                return default(TimeSpan);
            }

            return _PositionInfo.EtaCurrentWaypoint;
        }
    }

    /// <summary>
    /// Set only by UpdateLaunchingStatus.
    /// </summary>
    [ExposeProperty()]
    public bool IsLaunchingUnits {
        get;
        private set;
    }

    /// <summary>
    /// First weapon load of the class whose name equals the snapshot's load name, or null when none
    /// matches.
    /// </summary>
    public UnitClassWeaponLoads CurrentWeaponLoad {
        get {
            return Class.WeaponLoads.Find(wl => wl.Name == Info.CurrentWeaponLoadName);
        }
    }

    /// <summary>
    /// Created in Awake; AddToLaunch caps it at six entries.
    /// </summary>
    public LaunchQueue LaunchQueue;
    /// <summary>
    /// Per-domain maximum ranges, recomputed in UpdateWeapons through GetMaxWeaponRangeM, so they
    /// change only when a new Info snapshot arrives.
    /// </summary>
    public float MaxWeaponRangeAirM { get; private set; }
    public float MaxWeaponRangeSurfaceM { get; private set; }
    public float MaxWeaponRangeLandM { get; private set; }
    public float MaxWeaponRangeSubM { get; private set; }

    /// <summary>
    /// A base group that is not a Group becomes null through the as cast.
    /// </summary>
    public override void SetGroup(BaseGroup baseGroup) {
        Group = baseGroup as Group;
    }

    /// <summary>
    /// True while any carried unit has a launch order sent; it must be called again whenever that
    /// flag changes, as RemoveCarriedUnit does for units that had one.
    /// </summary>
    public void UpdateLaunchingStatus() {
        if (_CarriedUnits.Any(cu => cu.LaunchOrderSent == true)) {
            IsLaunchingUnits = true;
        } else {
            IsLaunchingUnits = false;
        }
    }

    /// <summary>
    /// Matches carried units by id. Existing ones get the new info, unknown ids get a new child
    /// object under the CarriedUnits parent and go through AddCarriedUnit, raising its event.
    /// Entries whose id is absent from the snapshot are removed. A null list leaves the current
    /// carried units untouched, while an empty list removes them all.
    /// </summary>
    private void UpdateCarriedUnits() {
        if (_Info.CarriedUnits != null) {
            foreach (CarriedUnitInfo carriedUnitInfo in _Info.CarriedUnits) {
                // Local copy captured by the lambda below.
                CarriedUnitInfo cui = carriedUnitInfo;

                CarriedUnit carriedUnit = _CarriedUnits.Find(cu => cu.Id == cui.Id);
                if (carriedUnit != null) {
                    carriedUnit.Info = cui;
                } else {
                    carriedUnit = new GameObject(cui.UnitName) {
                        transform = {
                            parent = _CarriedUnitsObj.transform,
                            localPosition = Vector3.zero
                        }
                    }.AddComponent<CarriedUnit>();

                    // CarriedByUnit must point here for AddToLaunch to accept this carried unit
                    // later.
                    carriedUnit.CarriedByUnit = this;
                    carriedUnit.Info = cui;

                    AddCarriedUnit(carriedUnit);
                }
            }

            // Collected into a separate list first because RemoveCarriedUnit modifies
            // _CarriedUnits, which cannot change while it is being enumerated.
            List<CarriedUnit> removeList =
                _CarriedUnits.Where(cu => _Info.CarriedUnits.Find(f => f.Id == cu.Id) == null).
                ToList();

            foreach (CarriedUnit removeCarriedUnit in removeList) {
                RemoveCarriedUnit(removeCarriedUnit);
            }
        }
    }

    /// <summary>
    /// Updates or adds weapons by id; weapons missing from the snapshot stay in the list, unlike
    /// sensors. The range caches are recomputed once all weapons are applied.
    /// </summary>
    private void UpdateWeapons() {
        foreach (WeaponInfo wpi in _Info.Weapons) {
            WeaponInfo wpiClosureVar = wpi;

            Weapon weapon = _Weapons.Find(w => w.Id == wpiClosureVar.Id);
            if (weapon != null) {
                weapon.Info = wpiClosureVar;
            } else {
                _Weapons.Add(new Weapon(wpiClosureVar, this));
            }
        }

        MaxWeaponRangeAirM = GetMaxWeaponRangeM(RALRENOR.NavalWar.NWComms.GameConstants.DomainType.Air);
        MaxWeaponRangeSurfaceM = GetMaxWeaponRangeM(RALRENOR.NavalWar.NWComms.GameConstants.DomainType.Surface);
        MaxWeaponRangeLandM = GetMaxWeaponRangeM(RALRENOR.NavalWar.NWComms.GameConstants.DomainType.Land);
        MaxWeaponRangeSubM = GetMaxWeaponRangeM(RALRENOR.NavalWar.NWComms.GameConstants.DomainType.Subsurface);
    }

    /// <summary>
    /// Refreshes sensors by id and creates new ones as children of the Sensors parent.
    /// </summary>
    private void UpdateSensors() {
        foreach (SensorInfo si in _Info.Sensors) {
            SensorInfo siClosureVar = si;

            Sensor sensor = _Sensors.Find(s => s.Id == siClosureVar.Id);
            if (sensor != null) {
                sensor.Info = siClosureVar;
            } else {
                // ESM sensors are never created here, so they never count toward the radar or
                // sonar figures.
                if (si.SensorType != RALRENOR.NavalWar.NWComms.GameConstants.SensorType.ESM) {

                    sensor = new GameObject() {
                        transform = {
                            parent = _SensorsObj.transform,
                            localPosition = Vector3.zero
                        }
                    }.AddComponent<Sensor>();
                    sensor.Owner = this;
                    sensor.Info = siClosureVar;

                    _Sensors.Add(sensor);
                }
            }
        }

        // Sensors whose id is gone from the snapshot are removed from the list and their objects
        // destroyed; they are collected first because the list changes inside the loop.
        List<Sensor> removeList = _Sensors.Where(sensor => _Info.Sensors.Find(s => sensor.Id == s.Id) == null).ToList();
        foreach (Sensor removeSensor in removeList) {
            _Sensors.Remove(removeSensor);
            Destroy(removeSensor.gameObject);
        }
    }

    /// <summary>
    /// Unity runs this when the component is added, before any Info assignment can happen, and the
    /// Info setter relies on every list and parent object created here.
    /// </summary>
    private void Awake() {
        LaunchQueue = new LaunchQueue();

        _CarriedUnits = new List<CarriedUnit>();
        _Weapons = new List<Weapon>();
        _Sensors = new List<Sensor>();
        Waypoints = new List<Waypoint>();

        _CarriedUnitsObj = new GameObject("CarriedUnits");
        _CarriedUnitsObj.transform.parent = gameObject.transform;
        _CarriedUnitsObj.transform.localPosition = Vector3.zero;

        _SensorsObj = new GameObject("Sensors");
        _SensorsObj.transform.parent = gameObject.transform;
        _SensorsObj.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Advances the sat-map interpolation by the frame time; nothing happens until the first
    /// position exists.
    /// </summary>
    private void Update() {
        if (_SatMapTransform != null) {
            _SatMapTransform.Update(Time.deltaTime);
        }
    }

    /// <summary>
    /// Records whether the unit was killed, removes it from UnitManager, then lets the base class
    /// finish.
    /// </summary>
    public override void DestroyUnit(bool isUnitKilled) {
        IsKilled = isUnitKilled;

        UnitManager.Instance.RemoveUnit(this);
        base.DestroyUnit(isUnitKilled);
    }

    /// <summary>
    /// Ignores null and duplicates, so the added event fires at most once per carried unit.
    /// </summary>
    internal void AddCarriedUnit(CarriedUnit carriedUnit) {
        if (carriedUnit != null && !_CarriedUnits.Contains(carriedUnit)) {
            _CarriedUnits.Add(carriedUnit);

            if (OnCarriedUnitAdded != null) {
                OnCarriedUnitAdded(this, carriedUnit);
            }
        }
    }

    /// <summary>
    /// Always takes the unit out of the launch queue first. It is detached only if still parented
    /// under CarriedUnits, so a unit already moved elsewhere keeps its new parent.
    /// </summary>
    internal void RemoveCarriedUnit(CarriedUnit carriedUnit) {
        if (carriedUnit != null) {
            RemoveFromLaunch(carriedUnit);

            if (_CarriedUnits.Contains(carriedUnit)) {
                _CarriedUnits.Remove(carriedUnit);

                if (carriedUnit.transform.parent == _CarriedUnitsObj.transform) {
                    carriedUnit.transform.parent = null;
                }
            }

            // Launch status is recomputed only if this unit had a launch order; once out of the
            // list it no longer counts.
            if (carriedUnit.LaunchOrderSent) {
                UpdateLaunchingStatus();
            }

            if (OnCarriedUnitRemoved != null) {
                OnCarriedUnitRemoved(this, carriedUnit);
            }
        }
    }

    internal CarriedUnit GetCarriedUnit(string carriedUnitId) {
        CarriedUnit cu = _CarriedUnits.Find(cu1 => cu1.Id == carriedUnitId);

        return cu;
    }

    /// <summary>
    /// Accepts only ready units carried by this unit. With six already queued, a seventh request
    /// posts a high-priority failure message tagged with this unit's id and returns false;
    /// otherwise the queue's Add decides. Units that are not ready or are carried elsewhere return
    /// false with no message.
    /// </summary>
    public bool AddToLaunch(CarriedUnit unit) {
        if (unit.IsReady && unit.CarriedByUnit == this) {
            if (LaunchQueue.Count < 6) {
                return LaunchQueue.Add(unit);
            } else {
                Message message = Message.CreateMessage("[" + Id + "] " + Language.Get("UNIT_ORDER_LAUNCH_FAIL_FULL"), MessageType.UnitOrderFailed, Priority.High);
                UnitySingleton<MessageManager>.Instance.AddMessage(message);
            }
        }

        return false;
    }

    public bool RemoveFromLaunch(CarriedUnit unit) {
        return LaunchQueue.Remove(unit);
    }

    /// <summary>
    /// Checks the snapshot's list of supported order types.
    /// </summary>
    public bool SupportsOrder(RALRENOR.NavalWar.NWComms.GameConstants.OrderType order) {
        return _Info.SupportsOrderType.Contains(order);
    }

    /// <summary>
    /// Maps UI order categories onto the snapshot's order types. Sensors needs either sensor order.
    /// Formation is allowed for any unit already in a group, even without the formation order type.
    /// Unlisted categories are unsupported.
    /// </summary>
    public bool SupportsOrder(OrderManager.OrderType order) {
        switch (order) {
            case OrderManager.OrderType.Move:
                return SupportsOrder(RALRENOR.NavalWar.NWComms.GameConstants.OrderType.Move);

            case OrderManager.OrderType.Attack:
                return SupportsOrder(RALRENOR.NavalWar.NWComms.GameConstants.OrderType.Attack);

            case OrderManager.OrderType.SpecialOrders:
                return SupportsOrder(RALRENOR.NavalWar.NWComms.GameConstants.OrderType.SpecialWeapons);

            case OrderManager.OrderType.Sensors:
                return SupportsOrder(RALRENOR.NavalWar.NWComms.GameConstants.OrderType.SetSensorOperational) ||
                    SupportsOrder(RALRENOR.NavalWar.NWComms.GameConstants.OrderType.SetSensorActivePassive);

            case OrderManager.OrderType.Launch:
                return SupportsOrder(RALRENOR.NavalWar.NWComms.GameConstants.OrderType.LaunchAircraft);

            case OrderManager.OrderType.Formation:
                return IsInGroup || SupportsOrder(RALRENOR.NavalWar.NWComms.GameConstants.OrderType.FormationOrder);

            default:
                return false;
        }
    }

    public bool SupportsSpecialOrder(RALRENOR.NavalWar.NWComms.GameConstants.SpecialOrders order) {
        return _Info.SupportsSpecialOrders.Contains(order);
    }

    /// <summary>
    /// Ships and submarines may group with each other, support units and helicopters only with
    /// their own type, and every other type, such as aircraft, with nothing.
    /// </summary>
    public bool CanBeInGroupWith(RALRENOR.NavalWar.NWComms.GameConstants.UnitType unitType) {
        switch (UnitType) {
            case RALRENOR.NavalWar.NWComms.GameConstants.UnitType.Ship:
            case RALRENOR.NavalWar.NWComms.GameConstants.UnitType.Submarine:
                return (unitType == RALRENOR.NavalWar.NWComms.GameConstants.UnitType.Ship ||
                    unitType == RALRENOR.NavalWar.NWComms.GameConstants.UnitType.Submarine);
            case RALRENOR.NavalWar.NWComms.GameConstants.UnitType.Support:
            case RALRENOR.NavalWar.NWComms.GameConstants.UnitType.Helicopter:
                return unitType == UnitType;
            default:
                return false;
        }
    }

    public bool CanBeInGroupWith(Unit unit) {
        return CanBeInGroupWith(unit.UnitType);
    }

    /// <summary>
    /// Only player units pass; the cast to Unit follows that check.
    /// </summary>
    public bool CanBeInGroupWith(BaseUnit baseUnit) {
        if (baseUnit.IsPlayerUnit) {
            Unit unit = (Unit)baseUnit;

            return CanBeInGroupWith(unit.UnitType);
        }

        return false;
    }

    /// <summary>
    /// A target takes precedence over launching, which takes precedence over the mission type.
    /// Racetrack shows the first waypoint or patrolling; MoveBase reports a return to base only
    /// when fuel percent is exactly 100. Any other mission type gives an empty string.
    /// </summary>
    public string GetCurrentOrderDesc() {
        string desc = string.Empty;

        if (!string.IsNullOrEmpty(_Info.TargetDetectedUnitId)) {
            desc = "Engaging Target " + _Info.TargetDetectedUnitId;
        } else if (IsLaunchingUnits) {
            desc = "Launching Aircrafts";
        } else {
            switch (_Info.MissionType) {
                case MissionType.Racetrack:
                    if (Waypoints.Count > 0) {
                        desc = "Moving To " + Waypoints[0].Info.Position.ToString();
                    } else {
                        desc = "Patrolling";
                    }
                    break;
                case MissionType.MoveBase:
                    if (_PositionInfo.BingoFuelPercent == 100) {
                        desc = "Returning To Base";
                    } else {
                        desc = "Transporting to New Base";
                    }
                    break;
            }
        }

        return desc;
    }

    public Sensor GetSensor(string sensorId) {
        Sensor sensor = _Sensors.Find(s => s.Id == sensorId);

        return sensor;
    }

    public Weapon GetWeapon(string weaponId) {
        Weapon weapon = _Weapons.Find(w => w.Id == weaponId);

        return weapon;
    }

    /// <summary>
    /// Results in order: no weapons, none able to target the unit, none of those with ammo, one
    /// with the target inside its band (Ready), target beyond the longest range, else
    /// TargetAlmostInRange. That last case covers a target within the longest range but outside
    /// every band. Example: weapons 5–50 km and 30–80 km against a target at 90 km give
    /// DisqualRangeMax; at 40 km they give Ready; at 3 km they give TargetAlmostInRange.
    /// </summary>
    public RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType GetEngagementStatus(DetectedUnit target) {
        RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.None;

        if (target == null) {
            Debug.Log("Target is null");
            return status;
        }

        if (_Weapons != null && _Weapons.Count > 0) {
            Position pos = new Position(Position);
            Position targetPos = new Position(target.Position);
            double targetDistance = MapHelper.CalculateDistance3DM(pos, targetPos);
            bool validWeaponFoundForTargetDomain = false;
            bool validWeaponFoundForTargetRange = false;
            double maxWeaponRangeFoundM = 0;
            double minWeaponRangeFoundM = Double.MaxValue;
            bool maxWeaponReady = false;
            foreach (Weapon weapon in _Weapons) {
                // Skips weapons not of the selected class; an empty selection skips none.
                if (!string.IsNullOrEmpty(SelectedWeaponClassId) && (SelectedWeaponClassId != weapon.Class.Id)) continue;

                if (weapon.CanTargetDetectedUnit(target)) {
                    validWeaponFoundForTargetDomain = true;

                    if (weapon.Info.AmmunitionRemaining > 0) {
                        validWeaponFoundForTargetRange = true;

                        if (weapon.Class.MaxWeaponRangeM > maxWeaponRangeFoundM) {
                            maxWeaponRangeFoundM = weapon.Class.MaxWeaponRangeM;
                        }
                        if (weapon.Class.MinWeaponRangeM < minWeaponRangeFoundM) {
                            minWeaponRangeFoundM = weapon.Class.MinWeaponRangeM;
                        }

                        // Check whether weapon is ready using min and max weapon range in case ReadyInSec has latency with server
                        if (weapon.Class.MaxWeaponRangeM >= targetDistance &&
                            weapon.Class.MinWeaponRangeM <= targetDistance) {
                            maxWeaponReady = true;
                        }
                    }
                }
            }

            if (validWeaponFoundForTargetDomain) {
                if (validWeaponFoundForTargetRange) {
                    if (maxWeaponReady) {
                        status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.Ready;
                    } else if (maxWeaponRangeFoundM < targetDistance) {
                        status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.DisqualRangeMax;
                    } else {
                        status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.TargetAlmostInRange;
                    }
                } else {
                    status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.WeaponOutOfAmmo;
                }
            } else {
                status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.NoValidWeaponForTarget;
            }
        } else {
            status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.NoWeaponLoaded;
        }

        return status;
    }

    /// <summary>
    /// Same range logic for a map point, with no domain check. Any weapon with ammo counts, when
    /// none has ammo the result is WeaponOutOfAmmo, and a null position yields None.
    /// </summary>
    public RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType GetEngagementStatus(Position position) {
        RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.None;

        if (position == null) {
            return status;
        }

        if (_Weapons != null && _Weapons.Count > 0) {
            Position pos = new Position(Position);
            double targetDistance = MapHelper.CalculateDistance3DM(pos, position);
            bool validWeaponFoundForTargetDomain = false;
            double maxWeaponRangeFoundM = 0;
            double minWeaponRangeFoundM = Double.MaxValue;
            bool maxWeaponReady = false;
            foreach (Weapon weapon in _Weapons) {
                if (!string.IsNullOrEmpty(SelectedWeaponClassId) && (SelectedWeaponClassId != weapon.Class.Id)) continue;

                if (weapon.Info.AmmunitionRemaining > 0) {
                    validWeaponFoundForTargetDomain = true;

                    if (weapon.Class.MaxWeaponRangeM > maxWeaponRangeFoundM) {
                        maxWeaponRangeFoundM = weapon.Class.MaxWeaponRangeM;
                    }
                    if (weapon.Class.MinWeaponRangeM < minWeaponRangeFoundM) {
                        minWeaponRangeFoundM = weapon.Class.MinWeaponRangeM;
                    }

                    if (weapon.Class.MaxWeaponRangeM >= targetDistance && weapon.Class.MinWeaponRangeM <= targetDistance) {
                        maxWeaponReady = true;
                    }
                }
            }

            if (validWeaponFoundForTargetDomain) {
                if (maxWeaponReady) {
                    status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.Ready;
                } else if (maxWeaponRangeFoundM < targetDistance) {
                    status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.DisqualRangeMax;
                } else {
                    status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.TargetAlmostInRange;
                }
            } else {
                status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.WeaponOutOfAmmo;
            }
        } else {
            status = RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType.NoWeaponLoaded;
        }

        return status;
    }

    /// <summary>
    /// Wraps the PositionInfo in a Position and uses the point-based check.
    /// </summary>
    public RALRENOR.NavalWar.NWComms.GameConstants.EngagementStatusResultType GetEngagementStatus(PositionInfo positionInfo) {
        return GetEngagementStatus(new Position(positionInfo));
    }

    public void ShowWeaponRanges() {
        ShowWeaponRanges(true);
    }

    public void HideWeaponRanges() {
        ShowWeaponRanges(false);
    }

    /// <summary>
    /// This and the other show/hide helpers do nothing until the map graphics exist.
    /// </summary>
    public void ShowWeaponRanges(bool show) {
        if (Graphics != null) {
            Graphics.ShowWeaponRanges(show);
        }
    }

    /// <summary>
    /// Hides the base members of the same name so these calls reach this unit's UnitGraphics.
    /// </summary>
    public new void ShowWaypoints() {
        ShowWaypoints(true);
    }

    public new void HideWaypoints() {
        ShowWaypoints(false);
    }

    public new void ShowWaypoints(bool show) {
        if (Graphics != null) {
            Graphics.ShowWaypoints(show);
        }
    }

    public void ShowTargetLine() {
        ShowTargetLine(true);
    }

    public void HideTargetLine() {
        ShowTargetLine(false);
    }

    public void ShowTargetLine(bool show) {
        if (Graphics != null) {
            Graphics.ShowTargetLine(show);
        }
    }

    public void ShowOperatingRange() {
        ShowOperatingRange(true);
    }

    public void HideOperatingRange() {
        ShowOperatingRange(false);
    }

    public void ShowOperatingRange(bool show) {
        if (Graphics != null) {
            Graphics.ShowOperatingRange(show);
        }
    }

    /// <summary>
    /// Clears waypoints and target line first, then shows only what the mission uses: waypoints for
    /// Racetrack and MoveBase, the target line for Pincer. Other missions end with both hidden.
    /// </summary>
    public void ShowSatMapMissionGraphics() {
        HideSatMapMissionGraphics();

        switch (_Info.MissionType) {
            case MissionType.Racetrack:
            case MissionType.MoveBase:
                ShowWaypoints();
                break;
            case MissionType.Pincer:
                ShowTargetLine();
                break;
        }
    }

    public void HideSatMapMissionGraphics() {
        HideWaypoints();
        HideTargetLine();
    }

    /// <summary>
    /// First weapon flagged as not a weapon whose class carries the requested special order, or
    /// null.
    /// </summary>
    public Weapon GetSpecialWeapon(RALRENOR.NavalWar.NWComms.GameConstants.SpecialOrders specialOrder) {
        return _Weapons.Find(w => w.Class.IsNotWeapon && w.Class.SpecialOrders == specialOrder);
    }

    public override bool SupportsRole(RALRENOR.NavalWar.NWComms.GameConstants.Role role) {
        return Info.RoleList.Contains(role);
    }

    /// <summary>
    /// Aircraft are titled by class short name, others by unit name. Health is 100 minus damage, so
    /// 30 damage shows 70%. Radar and sonar lines appear only when the unit has that sensor kind,
    /// and show YES when all are active, YES in brackets when only some are, and NO when none are.
    /// Fuel is listed for aircraft and carried units for ships and land installations. Altitude is
    /// given for units that are neither.
    /// </summary>
    public override string GetTooltip() {
        string desc = Name;
        if (IsAircraft) {
            desc = ClassShortName;
        }

        desc += string.Format("\n\n" + Language.Get("UNIT_INFO_CLASS") + ": {0}", ClassLongName);

        if (!IsLandInstallation) {
            desc += string.Format("\n" + Language.Get("UNIT_INFO_GROUP") + " {0}", Group != null ? Group.Name : Language.Get("UNIT_INFO_NONE"));
        }
        if (Group != null) {
            desc += string.Format("\n" + Language.Get("UNIT_INFO_IN_FORMATION") + ": {0}",
            (IsGroupMainUnit || IsAtFormationPosition) ? Language.Get("ID_YES").ToUpper() : Language.Get("ID_NO").ToUpper());
        }
        if (IsGroupMainUnit) {
            desc += string.Format(" [{0}]", Language.Get("UNIT_INFO_GROUP_LEADER"));
        }

        if (IsAircraft) {
            desc += string.Format("\n" + Language.Get("UNIT_INFO_WEAPON_LOAD") + ": {0}", CurrentWeaponLoad != null ? CurrentWeaponLoad.Name : Language.Get("UNIT_INFO_NONE"));
        }

        desc += string.Format("\n" + Language.Get("UNIT_INFO_HEALTH") + ": {0}%", (100 - DamagePercent));
        if (FireLevel != FireLevel.NoFire) {
            // The language key is E_FireLevel_ followed by the enum value's name.
            desc += string.Format(" [{0}]", Language.Get("E_FireLevel_" + FireLevel.ToString()).ToUpper());
        }

        if (IsAircraft) {
            desc += string.Format("\n" + Language.Get("UNIT_INFO_FUEL_LEVEL") + ": {0}%", BingoFuelPercent);
        } else if (IsSurfaceShip || IsLandInstallation) {
            desc += string.Format("\n" + Language.Get("UNIT_INFO_CARRIED_UNITS") + ": {0}", CarriedUnits.Count);
        }

        if (HasRadar) {
            desc += string.Format("\n" + Language.Get("DET_INFO_ACTIVE_RADAR_TIP") + ": {0}",
            ActiveRadarCount > 0 ? (ActiveRadarCount == RadarCount ? Language.Get("ID_YES").ToUpper() : "(" + Language.Get("ID_YES").ToUpper() + ")") : Language.Get("ID_NO").ToUpper());
        }
        if (HasSonar) {
            desc += string.Format("\n" + Language.Get("DET_INFO_ACTIVE_SONAR_TIP") + ": {0}",
            ActiveSonarCount > 0 ? (ActiveSonarCount == SonarCount ? Language.Get("ID_YES").ToUpper() : "(" + Language.Get("ID_YES").ToUpper() + ")") : Language.Get("ID_NO").ToUpper());
        }

        if (!IsSurfaceShip && !IsLandInstallation) {
            desc += string.Format("\n" + Language.Get("UNIT_INFO_ALTITUDE") + ": {0:0}M", HeightOverSeaLevelM);
        }

        desc += string.Format("\n" + Language.Get("UI_GENERIC_MISSION") + ": {0}", MissionType.ToString());

        return desc;
    }

    /// <summary>
    /// Land installations use their name. Aircraft use their class short name plus the weapon load
    /// in parentheses when one matches. Others use the name followed by the class short name in
    /// parentheses.
    /// </summary>
    public override string GetLabel() {
        string label;
        if (IsLandInstallation) {
            label = Name;
        } else if (IsAircraft) {
            label = ClassShortName;
            if (CurrentWeaponLoad != null)
                label += " (" + CurrentWeaponLoad.Name + ")";
        } else {
            label = string.Format("{0} ({1})", Name, ClassShortName);
        }
        return label;
    }

    /// <summary>
    /// Gets maximum weapon range in meters
    /// </summary>
    public float GetMaxWeaponRangeM(RALRENOR.NavalWar.NWComms.GameConstants.DomainType domainType) {
        // Counts only weapons for the domain that still have ammunition and will be ready within
        // 60 seconds; the result is the longest of their ranges, or 0 when none qualify.
        List<Weapon> weapons = _Weapons.Where(w => w.CanTargetDomain(domainType) && w.AmmunitionRemaining > 0 && w.ReadyInSec < 60f).ToList();

        if (weapons.Any()) {
            var max = weapons.Max(w => w.MaxWeaponRangeM);
            return max;
        }

        return 0;
    }
}
