using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// An order to attack a detection or group (SecondId), or to fire at a position.
    /// </summary>
    public class UnitEngagementOrder : UnitOrder
    {
        public override CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableUnitEngagementOrder; }
        }

        /// <summary>The weapon class to use; empty lets the unit choose.</summary>
        public string WeaponClassId { get; set; }
        public EngagementOrderType EngagementOrderType { get; set; }
        public EngagementStrength EngagementStrength { get; set; }
        /// <summary>The unit's whole group attacks.</summary>
        public bool IsGroupAttack { get; set; }
        /// <summary>SecondId is a detected group rather than a detected unit.</summary>
        public bool IsTargetAGroup { get; set; }
        /// <summary>Rounds to fire; 0 leaves it to the engagement strength.</summary>
        public int RoundCount { get; set; }
    }
}
