using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A side of a scenario: the scenario players who fight together.
    /// </summary>
    public class GameScenarioAlliance
    {
        public string Id { get; set; }
        public List<GameScenarioPlayer> ScenarioPlayers { get; set; } = new List<GameScenarioPlayer>();
    }
}
