using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A unit aboard a carrier or base: its state and the loads it may change to.
    /// </summary>
    public class CarriedUnitInfo
    {
        public string Id { get; set; }
        public string UnitName { get; set; }
        public string UnitClassId { get; set; }
        public string CarriedByUnitId { get; set; }
        public UnitSubType UnitSubType { get; set; }
        public int DamagePercent { get; set; }
        public double ReadyInSec { get; set; }
        public string CurrentWeaponLoadName { get; set; }
        /// <summary>The whole distance the unit can fly.</summary>
        public double MaxOperatingDistanceM { get; set; }
        /// <summary>How far the unit can fly and still return.</summary>
        public double MaxOperatingRangeM { get; set; }
        public List<Role> RoleList { get; set; } = new List<Role>();
        public List<string> AvailableWeaponLoads { get; set; } = new List<string>();
    }
}
