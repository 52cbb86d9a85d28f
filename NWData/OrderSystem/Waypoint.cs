using System.Collections.Generic;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// A point a unit moves to, and the orders it carries out there. A waypoint can follow a
    /// unit (a carrier to return to) or a detected unit (a target); its position is theirs.
    /// </summary>
    public class Waypoint
    {
        Position _Position;

        public Waypoint(Position position)
        {
            _Position = position;
            DesiredDistanceToTargetM = 10;
        }

        public Waypoint(Coordinate coordinate) : this(new Position(coordinate))
        {
        }

        public Waypoint(DetectedUnit targetDetectedUnit)
        {
            TargetDetectedUnit = targetDetectedUnit;
            DesiredDistanceToTargetM = 1000;
        }

        public Waypoint(BaseUnit targetBaseUnit)
        {
            TargetBaseUnit = targetBaseUnit;
            DesiredDistanceToTargetM = 500;
        }

        #region Properties

        public Position Position
        {
            get
            {
                if (TargetBaseUnit != null)
                {
                    return TargetBaseUnit.Position;
                }
                if (TargetDetectedUnit != null)
                {
                    return TargetDetectedUnit.Position;
                }
                return _Position;
            }
            set { _Position = value; }
        }

        public BaseUnit TargetBaseUnit { get; set; }

        public DetectedUnit TargetDetectedUnit { get; set; }

        /// <summary>The waypoint counts as reached this close.</summary>
        public double DesiredDistanceToTargetM { get; set; }

        public List<BaseOrder> Orders { get; set; } = new List<BaseOrder>();

        public bool HasOrdersBeenExecuted { get; set; }

        /// <summary>Visited once even when the movement recurs.</summary>
        public bool IsNotRecurring { get; set; }

        /// <summary>Added by the unit itself to evade an attack.</summary>
        public bool IsAutomaticEvasionPoint { get; set; }

        #endregion

        public bool HasEngagementOrder()
        {
            return Orders.Any(o => o is EngagementOrder);
        }

        public WaypointInfo GetWaypointInfo()
        {
            var info = new WaypointInfo(Position == null ? null : Position.GetPositionInfo());
            if (TargetDetectedUnit != null)
            {
                info.TargetDetectedUnitId = TargetDetectedUnit.Id;
            }
            if (TargetBaseUnit != null)
            {
                info.ReturningToUnitId = TargetBaseUnit.Id;
            }
            return info;
        }
    }
}
