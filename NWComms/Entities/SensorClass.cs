using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A kind of sensor, as the data files describe it.
    /// </summary>
    public class SensorClass : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableSensorClass; }
        }

        public string Id { get; set; }
        public string SensorClassName { get; set; }
        public string SensorClassShortName { get; set; }
        public SensorType SensorType { get; set; }
        public double MaxRangeM { get; set; }
        /// <summary>What the sensor can detect.</summary>
        public bool CanTargetAir { get; set; }
        public bool CanTargetSurface { get; set; }
        public bool CanTargetSubmarine { get; set; }
        /// <summary>Can switch between active and passive.</summary>
        public bool IsPassiveActiveSensor { get; set; }
        public bool IsDeployableSensor { get; set; }
        public bool IsVariableDepthSensor { get; set; }
        public double MaxSpeedDeployedKph { get; set; }
        public double MaxHeightDeployedM { get; set; }
        public double TimeToDeploySec { get; set; }
        public double AESAfactorPercent { get; set; }
    }
}
