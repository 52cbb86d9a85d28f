using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A kind of weapon (or of special equipment: mines, sonobuoys, jammers, decoys), as the data files describe it.
    /// </summary>
    public class WeaponClass : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableWeaponClass; }
        }

        public string Id { get; set; }
        public string WeaponClassName { get; set; }
        public string WeaponClassShortName { get; set; }
        /// <summary>Special equipment rather than a weapon.</summary>
        public bool IsNotWeapon { get; set; }
        public SpecialOrders SpecialOrders { get; set; }
        public bool CanTargetAir { get; set; }
        public bool CanTargetSurface { get; set; }
        public bool CanTargetSubmarine { get; set; }
        public bool CanTargetLand { get; set; }
        public bool CanFireBearingOnly { get; set; }
        public bool IsAntiRadiationWeapon { get; set; }
        public double MinWeaponRangeM { get; set; }
        public double MaxWeaponRangeM { get; set; }
        public double EffectiveWeaponRangeM { get; set; }
        public double TerminalSpeedRangeM { get; set; }
        /// <summary>The arc, centred on the mount's bearing, the weapon can fire into.</summary>
        public double WeaponBearingRangeDeg { get; set; }
        public int MaxAmmunition { get; set; }
        public int MaxSimultanousShots { get; set; }
        public double TimeBetweenShotsSec { get; set; }
        public double HitPercent { get; set; }
        public int DamageHitPoints { get; set; }
        public double StrengthPercent { get; set; }
        public double EffectRangeM { get; set; }
        public double MaxEffectDurationSec { get; set; }
        public int MaxSeaState { get; set; }
        public double ReferenceAgilityFactor { get; set; }
        /// <summary>Firing launches a unit (missile, torpedo, mine, sonobuoy) of class SpawnUnitClassId.</summary>
        public bool SpawnsUnitOnFire { get; set; }
        public string SpawnUnitClassId { get; set; }
        public EwCounterMeasuresType EwCounterMeasures { get; set; }
        public double EwCounterMeasureResistancePercent { get; set; }
    }
}
