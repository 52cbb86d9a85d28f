namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// One sighting of a detected unit: which platform and sensor saw it, when and from how far.
    /// </summary>
    public class DetecedUnitSensorInfo
    {
        public string PlatformId { get; set; }
        public string PlatformName { get; set; }
        public string SensorName { get; set; }
        public double DetectedGameWorldTimeSec { get; set; }
        public double DistanceToTargetM { get; set; }
    }
}
