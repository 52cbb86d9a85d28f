using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// An order queued on a unit, as the unit's owner sees it.
    /// </summary>
    public class BaseOrderInfo
    {
        public OrderType OrderType { get; set; }
        public string SecondId { get; set; }
        public PositionInfo Position { get; set; }
        public bool IsComputerGenerated { get; set; }
    }
}
