using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// The state of one sensor of a unit.
    /// </summary>
    public class SensorInfo
    {
        public string Id { get; set; }
        public string SensorClassId { get; set; }
        public SensorType SensorType { get; set; }
        public bool IsActive { get; set; }
        public bool IsOperational { get; set; }
        public bool IsDeployed { get; set; }
        public bool IsDeployedIntermediateDepth { get; set; }
        public double ReadyInSec { get; set; }
    }
}
