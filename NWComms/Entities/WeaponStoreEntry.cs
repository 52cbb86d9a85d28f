namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// Spare rounds of one weapon class that a unit carries.
    /// </summary>
    public class WeaponStoreEntry
    {
        public string WeaponClassId { get; set; }
        public int Count { get; set; }
    }
}
