using System;
using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Components;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// A unit of a player: ship, submarine, aircraft, base, missile... This part holds its state
    /// and the step the game runs for it each tick.
    /// </summary>
    public partial class BaseUnit : BaseMovableObject
    {
        #region Fields

        private readonly Dictionary<string, BaseComponent> _components = new Dictionary<string, BaseComponent>();
        private readonly List<BaseSensor> _Sensors = new List<BaseSensor>();
        private readonly List<BaseWeapon> _Weapons = new List<BaseWeapon>();
        private readonly List<Role> _RoleList = new List<Role>();
        private readonly List<DetectedUnit> _DetectedUnitsTargettingThis = new List<DetectedUnit>();

        private double? _GameWorldTimeSinceLastSweepSec;
        private double _GameWorldTimeLastTerrainCheck;
        private double _GameWorldTimeNextTerrainCheck = -1;
        private int _TerrainHeightAtPosM;
        private int _TerrainHeight10SecForwardM;
        private int _TerrainHeight30SecForwardM;

        private bool _hasCheckedForNearestCarrier;
        private bool _isRecursiveMovementFlag;
        private MissionType _missionType;
        private UnitSpeedType _UserDefinedSpeed;
        private double _ExtraordinaryNoiseModifyerPercent = 100;

        #endregion

        #region Properties

        public UnitClass UnitClass { get; set; }

        public Player OwnerPlayer { get; set; }

        public int HitPoints { get; set; }

        public bool IsOperational
        {
            get { return !IsMarkedForDeletion && HitPoints > 0; }
        }

        /// <summary>Seconds until the unit can act (take off, launch aircraft) after landing, rearming or damage.</summary>
        public double ReadyInSec { get; set; }

        public bool IsReady
        {
            get { return ReadyInSec <= 0; }
        }

        /// <summary>Seconds the unit has left in the world (missiles, sonobuoys); 0 for no limit.</summary>
        public double TimeToLiveSec { get; set; }

        public DomainType DomainType
        {
            get
            {
                switch (UnitClass.UnitType)
                {
                    case UnitType.Submarine:
                    case UnitType.Torpedo:
                    case UnitType.Mine:
                        return DomainType.Subsurface;
                    case UnitType.Aircraft:
                    case UnitType.Helicopter:
                    case UnitType.Missile:
                        return DomainType.Air;
                    case UnitType.MissileTorpedo:
                        return (ActualHeightOverSeaLevelM ?? 0) < 0 ? DomainType.Subsurface : DomainType.Air;
                    case UnitType.LandInstallation:
                    case UnitType.Farp:
                        return DomainType.Land;
                }
                return DomainType.Surface;
            }
        }

        public bool IsSubmerged
        {
            get { return DomainType == DomainType.Subsurface && (ActualHeightOverSeaLevelM ?? 0) < 0; }
        }

        public bool IsCivilianUnit
        {
            get { return UnitClass.UnitType == UnitType.CivilianShip; }
        }

        public bool IsJetAircraftUnit
        {
            get { return UnitClass.IsJetAircraft; }
        }

        /// <summary>Setting it sets the desired speed and the matching speed the user asked for.</summary>
        public override double ActualSpeedKph
        {
            get { return _ActualSpeedKph; }
            set
            {
                base.ActualSpeedKph = value;
                if (UnitClass != null)
                {
                    _UserDefinedSpeed = UnitClass.GetSpeedTypeFromKph(value);
                }
            }
        }

        /// <summary>The speed the unit was ordered to; setting it sets the desired speed.</summary>
        public UnitSpeedType UserDefinedSpeed
        {
            get { return _UserDefinedSpeed; }
            set
            {
                _UserDefinedSpeed = value;
                if (value != UnitSpeedType.None && UnitClass != null)
                {
                    DesiredSpeedKph = GetSpeedInKphFromSpeedType(value);
                }
            }
        }

        public HeightDepthPoints? UserDefinedElevation { get; set; }

        public BaseUnit CarriedByUnit { get; set; }

        /// <summary>The carrier or base the unit took off from and returns to.</summary>
        public BaseUnit LaunchedFromUnit { get; set; }

        public AircraftHangar AircraftHangar { get; set; }

        /// <summary>Spare rounds carried for the unit's aircraft and weapons.</summary>
        public List<WeaponStoreEntry> CarriedWeaponStores { get; set; } = new List<WeaponStoreEntry>();

        public Group Group { get; set; }

        public string GroupId
        {
            get { return Group == null ? null : Group.Id; }
        }

        public string FormationPositionId { get; set; }

        public bool IsAtFormationPositionFlag { get; set; }

        /// <summary>The unit's route; never null.</summary>
        public MovementOrder MovementOrder { get; set; } = new MovementOrder();

        public Orders<BaseOrder> Orders { get; } = new Orders<BaseOrder>();

        public DetectedUnit TargetDetectedUnit { get; set; }

        public MissionType MissionType
        {
            get { return _missionType; }
            set { _missionType = value; }
        }

        public MissionTargetType MissionTargetType { get; set; }

        public WeaponOrders WeaponOrders { get; set; }

        public bool IsOrderedToReturnToBase { get; set; }

        public TimeSpan EtaAllWaypoints { get; set; }

        public TimeSpan EtaCurrentWaypoint { get; set; }

        public double MostRecentDistanceToTargetM { get; set; }

        public double BingoFuelPercent { get; set; }

        public double MaxRangeCruiseM { get; set; }

        public double FuelDistanceCoveredSinceRefuelM { get; set; }

        /// <summary>How far the unit can still go; unlimited for a unit with no range.</summary>
        public double FuelDistanceRemainingM
        {
            get { return MaxRangeCruiseM > 0 ? MaxRangeCruiseM - FuelDistanceCoveredSinceRefuelM : double.MaxValue; }
        }

        public double CurrentRangeReductionPercent { get; set; }

        public string CurrentWeaponLoadName { get; set; }

        public int LoadIncreasesRadarCrossSection { get; set; }

        public int LoadIncreasesLoadLevelBy { get; set; }

        public int LoadLevel { get; set; }

        public FireLevel FireLevel { get; set; }

        public double ExtraOrdinaryNoiseModifyerRemoveInSec { get; set; }

        /// <summary>The unit's noise in percent of its usual noise; 100 unless it makes extraordinary noise.</summary>
        public double ExtraordinaryNoiseModifyerPercent
        {
            get { return ExtraOrdinaryNoiseModifyerRemoveInSec > 0 ? _ExtraordinaryNoiseModifyerPercent : 100; }
            set { _ExtraordinaryNoiseModifyerPercent = value; }
        }

        public List<Role> RoleList
        {
            get { return _RoleList; }
        }

        public List<BaseSensor> Sensors
        {
            get { return _Sensors; }
        }

        public List<BaseWeapon> Weapons
        {
            get { return _Weapons; }
        }

        public int TerrainHeightAtPosM
        {
            get { return _TerrainHeightAtPosM; }
        }

        public int TerrainHeight10SecForwardM
        {
            get { return _TerrainHeight10SecForwardM; }
        }

        public int TerrainHeight30SecForwardM
        {
            get { return _TerrainHeight30SecForwardM; }
        }

        /// <summary>The range of the unit's farthest-seeing sensor.</summary>
        public double MaxSensorDetectionDistanceM
        {
            get { return _Sensors.Count == 0 ? 0 : _Sensors.Max(s => s.SensorClass.MaxRangeM); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The unit's step in a game tick: its next order, its timers, its movement, and after
        /// each sensor sweep its answer to threats.
        /// </summary>
        public virtual void UpdateUnit(double deltaGameTimeSec)
        {
            if (IsMarkedForDeletion)
            {
                return;
            }

            ExecuteOrders();
            Tick(deltaGameTimeSec);

            if (IsMarkedForDeletion || CarriedByUnit != null || Position == null)
            {
                return;
            }

            CheckForTerrainUpdates();
            MoveToNewCoordinate(deltaGameTimeSec);

            if (IsMarkedForDeletion || Position == null)
            {
                return;
            }

            SensorSweep(deltaGameTimeSec);
            SetMissionStatusFromOrders();

            if (_GameWorldTimeSinceLastSweepSec == 0)
            {
                DetectedUnit threat = GetThreateningDetectedUnit();
                if (threat != null)
                {
                    RespondToImminentThreat(threat);
                }
            }

            if (DomainType == DomainType.Air && !UnitClass.IsMissileOrTorpedo && !IsOrderedToReturnToBase)
            {
                IsOutOfAmmo();
            }
        }

        /// <summary>The waypoint the unit heads for; for a unit keeping formation, its place in it.</summary>
        public Waypoint GetActiveWaypoint()
        {
            if (MovementOrder is MovementFormationOrder && (!IsInGroupWithOthers() || IsGroupMainUnit() || IsAtFormationPositionFlag))
            {
                return null;
            }
            return MovementOrder.GetActiveWaypoint();
        }

        /// <summary>
        /// Sets the desired speed from the speed the user asked for: the group's speed for a
        /// group's main unit, full speed for a unit catching up with its formation place, and
        /// never more than damage and fire allow.
        /// </summary>
        public void ResolveUnitAndGroupSpeed()
        {
            if (MovementOrder is MovementFormationOrder && IsInGroupWithOthers() && !IsGroupMainUnit() && !IsAtFormationPositionFlag)
            {
                DesiredSpeedKph = GetMaxSpeedKph();
            }
            else if (UserDefinedSpeed != UnitSpeedType.None && GetSpeedTypeFromKph(DesiredSpeedKph) != UserDefinedSpeed)
            {
                DesiredSpeedKph = IsInGroupWithOthers() && IsGroupMainUnit()
                                      ? GetGroupSpeedFromSpeedType(UserDefinedSpeed)
                                      : GetSpeedInKphFromSpeedType(UserDefinedSpeed);
            }

            double maxSpeedKph = GetMaxSpeedKph();
            if (DesiredSpeedKph > maxSpeedKph)
            {
                DesiredSpeedKph = maxSpeedKph;
            }
        }

        public void SetSensorsActivePassive(SensorType sensorType, bool isActive)
        {
            foreach (BaseSensor sensor in _Sensors.Where(s => s.SensorClass.SensorType == sensorType && s.SensorClass.IsPassiveActiveSensor))
            {
                sensor.IsActive = isActive;
            }
            SetDirty(DirtyStatus.AttributesChanged);
        }

        /// <summary>Raises the unit's noise to noisePercent of its usual noise for a while.</summary>
        public void MakeExtraordinaryNoise(double noisePercent, double durationSec)
        {
            ExtraordinaryNoiseModifyerPercent = noisePercent;
            ExtraOrdinaryNoiseModifyerRemoveInSec = durationSec;
        }

        public WeatherSystem GetWeatherSystem()
        {
            Game game = GameManager.Instance.Game;
            return game == null ? null : game.WeatherSystem;
        }

        protected BaseUnit GetUnitById(Player player, string unitId)
        {
            return player == null ? null : player.GetUnitById(unitId);
        }

        #endregion
    }
}
