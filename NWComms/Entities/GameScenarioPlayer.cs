using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// One player of a scenario: a person or the computer, with the groups of units it starts
    /// with and the objectives it must reach.
    /// </summary>
    public class GameScenarioPlayer
    {
        public string Id { get; set; }
        public string CountryId { get; set; }
        public LocalizedText GameDescription { get; set; } = new LocalizedText();
        public LocalizedText GameObjectives { get; set; } = new LocalizedText();
        public bool IsPlayableAsHuman { get; set; }
        /// <summary>The player takes part in winning and losing; others only support.</summary>
        public bool IsCompetitivePlayer { get; set; }
        public List<GameScenarioGroup> Groups { get; set; } = new List<GameScenarioGroup>();
        public List<PlayerObjective> Objectives { get; set; } = new List<PlayerObjective>();
        /// <summary>
        /// A tutorial's steps, sent to the player's client one after another: each ends when the
        /// player's action raises the trigger signal in its Tag (none: the next follows at once).
        /// A unit is named by its UnitName.
        /// </summary>
        public List<GameUiControl> TutorialSteps { get; set; } = new List<GameUiControl>();
    }
}
