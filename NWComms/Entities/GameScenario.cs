using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A scenario: its story, its sides (Alliences) and the scenario players on them, as the data
    /// files describe it.
    /// </summary>
    public class GameScenario : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableGameScenario; }
        }

        public string Id { get; set; }
        public LocalizedText GameName { get; set; } = new LocalizedText();
        public LocalizedText GameDescription { get; set; } = new LocalizedText();
        public string PreviewImage { get; set; }
        public NWDateTime StartDateTime { get; set; } = new NWDateTime();
        public bool IsMultiplayer { get; set; }
        public bool IsSkirmishVsAi { get; set; }
        public bool IsTutorial { get; set; }
        public List<GameScenarioAlliance> Alliences { get; set; } = new List<GameScenarioAlliance>();

        /// <summary>The scenario players, of every side, that a person may play.</summary>
        public List<GameScenarioPlayer> GetPlayablePlayers()
        {
            var players = new List<GameScenarioPlayer>();
            foreach (GameScenarioAlliance alliance in Alliences)
                players.AddRange(alliance.ScenarioPlayers.FindAll(p => p.IsPlayableAsHuman));
            return players;
        }
    }
}
