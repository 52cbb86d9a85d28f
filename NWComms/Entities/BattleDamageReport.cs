using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// The outcome of one attack on one target, for the attacking or the attacked player.
    /// </summary>
    public class BattleDamageReport : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableBattleDamageReport; }
        }

        public string PlayerInflictingDamageId { get; set; }
        public string PlatformInflictingDamageId { get; set; }
        public string PlatformInflictingDamageClassId { get; set; }
        public string PlatformInflictingDamageUnitName { get; set; }
        public string WeaponClassId { get; set; }
        /// <summary>The missile or torpedo that hit, if any.</summary>
        public string MissileId { get; set; }
        public string PlayerSustainingDamageId { get; set; }
        public string TargetPlatformId { get; set; }
        public string TargetPlatformClassId { get; set; }
        public string TargetPlatformUnitName { get; set; }
        public List<Role> TargetPlatformRoles { get; set; } = new List<Role>();
        public bool IsTargetHit { get; set; }
        public bool IsTargetPlatformDestroyed { get; set; }
        public bool IsProjectileSoftKilled { get; set; }
        public bool IsMissileOutOfFuel { get; set; }
        public bool IsTargetCivilianUnit { get; set; }
        public bool IsTargetNeutralUnit { get; set; }
        public int DamagePercent { get; set; }
        public double GameTimeSec { get; set; }
        public Priority AttackerPriority { get; set; } = Priority.Normal;
        public Priority AttackeePriority { get; set; } = Priority.Normal;
        public PositionInfo Position { get; set; }
        public List<CriticalDamage> CriticalDamageList { get; set; } = new List<CriticalDamage>();

        public BattleDamageReport Clone()
        {
            return CommsMarshaller.Copy(this);
        }

        /// <summary>
        /// Forgets which platform attacked, for a player who cannot see it; who fired stays known.
        /// </summary>
        public void RemoveAttackingPlatformData()
        {
            PlatformInflictingDamageId = null;
            PlatformInflictingDamageClassId = null;
            PlatformInflictingDamageUnitName = null;
        }
    }
}
