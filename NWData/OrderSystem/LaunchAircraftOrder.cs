using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// An order to a carrier or base to launch aircraft into a group; Orders go to the group's
    /// lead aircraft.
    /// </summary>
    public class LaunchAircraftOrder : BaseOrder
    {
        public LaunchAircraftOrder(Player ownerPlayer) : base(ownerPlayer, OrderType.LaunchAircraft)
        {
        }

        public List<AircraftUnit> UnitList { get; set; } = new List<AircraftUnit>();
    }
}
