using RALRENOR.NavalWar.NWComms.Entities;

namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// A sonar; a variable depth sonar can be lowered to an intermediate depth.
    /// </summary>
    public class Sonar : BaseSensor
    {
        public bool IsDeployedIntermediateDepth { get; set; }

        public override SensorInfo GetSensorInfo()
        {
            SensorInfo info = base.GetSensorInfo();
            info.IsDeployedIntermediateDepth = IsDeployedIntermediateDepth;
            return info;
        }
    }
}
