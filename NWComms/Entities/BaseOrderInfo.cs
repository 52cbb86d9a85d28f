using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// An order queued on a unit, as the unit's owner sees it.
    /// </summary>
    public class BaseOrderInfo
    {
        public OrderType OrderType { get; set; }
    }
}
