using System;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// Orders carried out at a game time, and again every TriggerInSec while RecurringCount lasts.
    /// </summary>
    public class ScheduledOrder : BaseOrder
    {
        public DateTime TriggerNextTime { get; set; }

        public double TriggerInSec { get; set; }

        public int RecurringCount { get; set; }
    }
}
