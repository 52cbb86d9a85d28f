using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.OrderSystem
{
    /// <summary>
    /// An order to attack a detected unit or group, or to fire at a position.
    /// </summary>
    public class EngagementOrder : BaseOrder
    {
        public EngagementOrder()
        {
            OrderType = OrderType.Attack;
        }

        public EngagementOrder(DetectedUnit targetDetectedUnit, EngagementOrderType engagementOrderType) : this()
        {
            TargetDetectedUnit = targetDetectedUnit;
            EngagementOrderType = engagementOrderType;
        }

        public DetectedUnit TargetDetectedUnit { get; set; }

        public DetectedGroup TargetDetectedGroup { get; set; }

        public EngagementOrderType EngagementOrderType { get; set; }

        public EngagementStrength EngagementStrength { get; set; }

        /// <summary>The weapon class to use; empty lets the unit choose.</summary>
        public string WeaponClassId { get; set; }

        public bool IsGroupAttack { get; set; }

        /// <summary>Rounds still to fire; 0 leaves it to the engagement strength.</summary>
        public int RoundCount { get; set; }

        public Priority Priority { get; set; } = Priority.Normal;
    }
}
