using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWData.Util
{
    /// <summary>
    /// How one unit moves relative to another (see MapHelper.CalculatePositionRelationship).
    /// </summary>
    public class PositionRelationship
    {
        public RelativeBearing RelativeBearing { get; set; }

        /// <summary>Km/h the distance grows; negative while closing.</summary>
        public double RelativeSpeed { get; set; }
    }
}
