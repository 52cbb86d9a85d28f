using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// What a player knows of a detected enemy unit.
    /// </summary>
    public class DetectedUnitInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableDetectedUnitInfo; }
        }

        public string Id { get; set; }
        public string DetectedGroupId { get; set; }
        /// <summary>Known once identified.</summary>
        public string RefersToUnitName { get; set; }
        /// <summary>Known once identified.</summary>
        public string RefersToUnitClassId { get; set; }
        public DetectionClassification DetectionClassification { get; set; }
        public DomainType DomainType { get; set; }
        public FriendOrFoe FriendOrFoeClassification { get; set; }
        public bool IsIdentified { get; set; }
        /// <summary>True when the position is known exactly.</summary>
        public bool IsFixed { get; set; }
        public bool IsKnownToUseActiveRadar { get; set; }
        public bool IsKnownToUseActiveSonar { get; set; }
        public int KnownDamagePercent { get; set; }
        public FireLevel KnownFireLevel { get; set; }
        public long DetectedGameTimeMs { get; set; }
        public PositionInfo Position { get; set; }
        /// <summary>The area the unit is in, while its position is not fixed.</summary>
        public RegionInfo PositionRegion { get; set; } = new RegionInfo();
        public List<DetecedUnitSensorInfo> DetectionSensors { get; set; } = new List<DetecedUnitSensorInfo>();
        public WeatherSystemInfo WeatherSystemInfo { get; set; }
    }
}
