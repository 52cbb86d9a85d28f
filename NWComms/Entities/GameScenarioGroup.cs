using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A group of units a scenario player starts with; the first unit leads it.
    /// </summary>
    public class GameScenarioGroup
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string FormationId { get; set; }
        public List<GameScenarioUnit> Units { get; set; } = new List<GameScenarioUnit>();
    }
}
