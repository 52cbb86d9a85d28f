using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// An order to move along waypoints, once or round and round.
    /// </summary>
    public class UnitMovementOrder : UnitOrder
    {
        public override CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableUnitMovementOrder; }
        }

        public List<WaypointInfo> Waypoints { get; set; } = new List<WaypointInfo>();
        public bool IsRecurring { get; set; }
    }
}
