namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// The state of one weapon of a unit.
    /// </summary>
    public class WeaponInfo
    {
        public string Id { get; set; }
        public string OwnerUnitId { get; set; }
        public string WeaponClassId { get; set; }
        public int AmmunitionRemaining { get; set; }
        public double ReadyInSec { get; set; }
    }
}
