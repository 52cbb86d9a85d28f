using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A named set of weapons a unit class can carry. Enumerating it enumerates its weapons.
    /// </summary>
    public class UnitClassWeaponLoads
    {
        public string Name { get; set; }
        public WeaponLoadType WeaponLoadType { get; set; }
        public int IncreasesCruiseRangePercent { get; set; }
        /// <summary>How many levels the load adds to the unit's weight, which shortens its range.</summary>
        public int IncreasesLoadRangeByLevels { get; set; }
        /// <summary>How many sizes the load adds to the unit's radar cross section.</summary>
        public int IncreasesRadarCrossSection { get; set; }
        public double TimeToChangeLoadoutHour { get; set; }
        public List<UnitClassWeaponLoad> WeaponLoads { get; set; } = new List<UnitClassWeaponLoad>();

        public List<UnitClassWeaponLoad>.Enumerator GetEnumerator()
        {
            return WeaponLoads.GetEnumerator();
        }
    }
}
