namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// One weapon of a weapon load: its class, rounds and, for a fixed mount, its bearing.
    /// </summary>
    public class UnitClassWeaponLoad
    {
        public string WeaponClassId { get; set; }
        public int MaxAmmunition { get; set; }
        public bool IsPrimaryWeapon { get; set; }
        public double WeaponBearingDeg { get; set; }
    }
}
