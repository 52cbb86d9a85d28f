using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A unit a scenario player starts with: its class, name, place and load, and the units it
    /// carries.
    /// </summary>
    public class GameScenarioUnit
    {
        public string Id { get; set; }
        public string UnitClassId { get; set; }
        public string UnitName { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double HeightOverSeaLevelM { get; set; }
        public double BearingDeg { get; set; }
        public string WeaponLoadName { get; set; }
        public List<GameScenarioUnit> CarriedUnits { get; set; } = new List<GameScenarioUnit>();
    }
}
