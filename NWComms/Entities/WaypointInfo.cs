namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A waypoint of a unit's movement.
    /// </summary>
    public class WaypointInfo
    {
        public WaypointInfo()
        {
        }

        public WaypointInfo(PositionInfo position)
        {
            Position = position;
        }

        public PositionInfo Position { get; set; }
        /// <summary>A detection the unit heads for, if any.</summary>
        public string TargetDetectedUnitId { get; set; }
        /// <summary>The unit (a carrier or base) the unit returns to, if any.</summary>
        public string ReturningToUnitId { get; set; }
    }
}
