using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// All a player knows of one of the player's own units, sent by the server.
    /// </summary>
    public class BaseUnitInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableBaseUnitInfo; }
        }

        public string Id { get; set; }
        public string UnitName { get; set; }
        public string UnitClassId { get; set; }
        public UnitSubType UnitSubType { get; set; }
        public bool IsCivilianUnit { get; set; }
        public bool IsMarkedForDeletion { get; set; }
        public List<Role> RoleList { get; set; } = new List<Role>();
        public PositionInfo Position { get; set; }
        public int DamagePercent { get; set; }
        public FireLevel FireLevel { get; set; }
        public float ReadyInSec { get; set; }
        public float TimeToLiveRemainingSec { get; set; }
        public float ActualSpeedKph { get; set; }
        public float CalculatedMaxSpeedKph { get; set; }
        public float CalculatedMaxRangeCruiseM { get; set; }
        public WeatherSystemInfo WeatherSystem { get; set; }

        public string GroupId { get; set; }
        public bool IsGroupMainUnit { get; set; }
        public string FormationPositionId { get; set; }
        public bool HasFormationOrder { get; set; }
        public PositionOffset PositionOffset { get; set; }

        public MissionType MissionType { get; set; }
        public MissionTargetType MissionTargetType { get; set; }
        public string TargetDetectedUnitId { get; set; }
        public WeaponOrders WeaponOrders { get; set; }
        public UnitSpeedType UserDefinedSpeed { get; set; }
        public bool IsUserDefinedElevationSet { get; set; }
        public HeightDepthPoints UserDefinedElevation { get; set; }
        public List<WaypointInfo> Waypoints { get; set; } = new List<WaypointInfo>();
        public List<BaseOrderInfo> OrderQueue { get; set; } = new List<BaseOrderInfo>();
        public List<OrderType> SupportsOrderType { get; set; } = new List<OrderType>();
        public List<SpecialOrders> SupportsSpecialOrders { get; set; } = new List<SpecialOrders>();

        public List<WeaponInfo> Weapons { get; set; } = new List<WeaponInfo>();
        public List<WeaponStoreEntry> CarriedWeaponStores { get; set; } = new List<WeaponStoreEntry>();
        public string CurrentWeaponLoadName { get; set; }
        public List<SensorInfo> Sensors { get; set; } = new List<SensorInfo>();
        public bool IsUsingActiveRadar { get; set; }
        public bool IsUsingActiveSonar { get; set; }

        public string CarriedByUnitId { get; set; }
        public List<CarriedUnitInfo> CarriedUnits { get; set; } = new List<CarriedUnitInfo>();
        /// <summary>The carrier or base the unit took off from, or the platform that fired the missile.</summary>
        public string LaunchPlatformId { get; set; }
        public string LaunchWeaponClassId { get; set; }
    }
}
