using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Units;
using RALRENOR.NavalWar.NWData.Util;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// An order to keep a place in the group's formation: an offset from the group's main unit.
    /// Its only waypoint is that place.
    /// </summary>
    public class MovementFormationOrder : MovementOrder
    {
        public MovementFormationOrder(BaseUnit mainUnit, PositionOffset positionOffset)
        {
            OrderType = OrderType.MoveFormation;
            MainUnit = mainUnit;
            PositionOffset = positionOffset;
        }

        public BaseUnit MainUnit { get; set; }

        public PositionOffset PositionOffset { get; set; }

        public override int CountWaypoints
        {
            get { return 0; }
        }

        public override bool HasMoreWaypoints
        {
            get { return false; }
        }

        /// <summary>The place in the formation now; null while the main unit is not in the world.</summary>
        public override Waypoint GetActiveWaypoint()
        {
            if (MainUnit == null || MainUnit.Position == null || PositionOffset == null)
            {
                return null;
            }
            return new Waypoint(MapHelper.CalculatePositionFromOffset2(MainUnit.Position, PositionOffset)) { DesiredDistanceToTargetM = 100 };
        }

        public override void ActivateNextWaypoint()
        {
        }
    }
}
