using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.Ai
{
    /// <summary>
    /// How well a unit (with one of its weapons) can engage a detected unit; the higher the
    /// score, the better the choice.
    /// </summary>
    public class EngagementStatus
    {
        public EngagementStatus(BaseUnit unit, EngagementStatusResultType engagementStatusResult)
        {
            Unit = unit;
            EngagementStatusResult = engagementStatusResult;
        }

        public BaseUnit Unit { get; set; }

        public BaseWeapon Weapon { get; set; }

        public DetectedUnit TargetDetectedUnit { get; set; }

        public EngagementStatusResultType EngagementStatusResult { get; set; }

        public double DistanceToTargetM { get; set; }

        /// <summary>How much closer the unit must come to fire from its desired distance.</summary>
        public double DistanceToCloseM { get; set; }

        public int Score { get; set; }

        /// <summary>The weapon can engage the target now, once reloaded, or after closing in.</summary>
        public bool WeaponCanBeUsedAgainstTarget { get; set; }
    }
}
