using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.OrderSystem;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// What a player knows of an enemy unit its sensors have found. While the unit stays in
    /// sight its position follows the unit; once lost it stays where the unit was last seen.
    /// </summary>
    public class DetectedUnit
    {
        public DetectedUnit(Player ownerPlayer, BaseUnit refersToUnit)
        {
            Id = GameManager.Instance.GetNewId();
            OwnerPlayer = ownerPlayer;
            RefersToUnit = refersToUnit;
            DirtySetting = DirtyStatus.IsDirtyNew;
        }

        #region Properties

        public string Id { get; set; }

        /// <summary>The player who detected the unit.</summary>
        public Player OwnerPlayer { get; set; }

        public BaseUnit RefersToUnit { get; set; }

        public Position Position { get; set; }

        public DetectedGroup DetectedGroup { get; set; }

        public DetectionClassification DetectionClassification
        {
            get { return RefersToUnit.UnitClass.DetectionClassification; }
        }

        public DomainType DomainType
        {
            get { return RefersToUnit.DomainType; }
        }

        public FriendOrFoe FriendOrFoeClassification { get; set; }

        /// <summary>Its class and name are known.</summary>
        public bool IsIdentified { get; set; }

        public bool IsMarkedForDeletion { get; set; }

        public DirtyStatus DirtySetting { get; set; }

        public double LastDetectedGameWorldTimeSec { get; set; }

        /// <summary>The latest sighting by each sensor that saw the unit.</summary>
        public List<DetecedUnitSensorInfo> DetectionSensors { get; } = new List<DetecedUnitSensorInfo>();

        /// <summary>The player's attacks under way on the unit.</summary>
        public List<DetectedUnitTargetted> TargettingList { get; } = new List<DetectedUnitTargetted>();

        public bool CanBeTargeted
        {
            get { return !IsMarkedForDeletion && RefersToUnit != null && !RefersToUnit.IsMarkedForDeletion && RefersToUnit.UnitClass.CanBeTargeted; }
        }

        /// <summary>How much the detection matters: weapons in flight most, then aircraft, submarines, ships.</summary>
        public int ValueScore
        {
            get
            {
                if (RefersToUnit.UnitClass.IsMissileOrTorpedo)
                {
                    return 100;
                }
                switch (DomainType)
                {
                    case DomainType.Air:
                        return 50;
                    case DomainType.Subsurface:
                        return 40;
                    case DomainType.Surface:
                        return 30;
                }
                return 10;
            }
        }

        #endregion

        #region Methods

        public void SetDirty(DirtyStatus newDirtySetting)
        {
            if (newDirtySetting == DirtyStatus.Clean || (int)newDirtySetting > (int)DirtySetting)
            {
                DirtySetting = newDirtySetting;
            }
        }

        /// <summary>The player's missiles on their way to the unit.</summary>
        public int CountTargettingMissiles()
        {
            return TargettingList.Count(t => t.Missile != null && !t.Missile.IsMarkedForDeletion);
        }

        public bool IsKnownToSupportRole(Role role)
        {
            return IsIdentified && RefersToUnit != null && RefersToUnit.SupportsRole(role);
        }

        /// <summary>
        /// True when the detected unit is known to be after the unit: it targets it, or (when
        /// includeWeaponsInFlight) it is a weapon in flight heading for it.
        /// </summary>
        public bool IsKnownToTargetUnit(BaseUnit unit, bool includeWeaponsInFlight)
        {
            if (RefersToUnit == null || IsMarkedForDeletion || unit == null)
            {
                return false;
            }
            DetectedUnit target = RefersToUnit.TargetDetectedUnit;
            if (target != null && target.RefersToUnit == unit)
            {
                return true;
            }
            var missile = RefersToUnit as MissileUnit;
            return includeWeaponsInFlight && missile != null && missile.TargetDetectedUnit == null &&
                   missile.TargetPosition != null && unit.Position != null &&
                   Util.MapHelper.CalculateDistanceM(missile.TargetPosition.Coordinate, unit.Position.Coordinate) <= 5000;
        }

        public DetectedUnitInfo GetDetectedUnitInfo()
        {
            var info = new DetectedUnitInfo
            {
                Id = Id,
                DetectedGroupId = DetectedGroup == null ? null : DetectedGroup.Id,
                DetectionClassification = DetectionClassification,
                DomainType = DomainType,
                FriendOrFoeClassification = FriendOrFoeClassification,
                IsIdentified = IsIdentified,
                IsFixed = true,
                IsKnownToUseActiveRadar = RefersToUnit.IsUsingActiveRadar(),
                IsKnownToUseActiveSonar = RefersToUnit.IsUsingActiveSonar(),
                DetectedGameTimeMs = (long)(LastDetectedGameWorldTimeSec * 1000),
                Position = Position == null ? null : Position.GetPositionInfo(),
                DetectionSensors = DetectionSensors.ToList()
            };
            if (info.Position != null)
            {
                info.Position.UnitId = Id;
                info.Position.IsDetection = true;
                info.Position.ActualSpeedKph = (float)RefersToUnit.ActualSpeedKph;
            }
            Util.WeatherSystem ws = RefersToUnit.GetWeatherSystem();
            if (ws != null)
            {
                info.WeatherSystemInfo = ws.GetWeatherSystemInfo();
            }
            if (IsIdentified)
            {
                info.RefersToUnitName = RefersToUnit.Name;
                info.RefersToUnitClassId = RefersToUnit.UnitClass.Id;
                info.KnownDamagePercent = RefersToUnit.DamagePercent();
                info.KnownFireLevel = RefersToUnit.FireLevel;
            }
            return info;
        }

        public override string ToString()
        {
            return string.Format("Detection [{0}] {1}", Id, IsIdentified ? RefersToUnit.ToString() : DetectionClassification.ToString());
        }

        #endregion
    }
}
