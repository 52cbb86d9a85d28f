using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// One critical hit in a battle damage report: which component it hit and how.
    /// </summary>
    public class CriticalDamage
    {
        public CriticalDamageType CriticalDamageComponentType { get; set; }
        /// <summary>The damaged weapon or sensor, if any.</summary>
        public string ComponentId { get; set; }
        public string ComponentGUIName { get; set; }
        public string ComponentGUITooltip { get; set; }
        public FireLevel FireLevel { get; set; }
        public double ReadyInSec { get; set; }
    }
}
