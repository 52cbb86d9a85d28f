using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.NonCommEntities
{
    /// <summary>
    /// A scenario within a campaign, the side the person plays in it, and the news and dialog
    /// shown before it.
    /// </summary>
    public class CampaignScenario
    {
        public string ScenarioId { get; set; }
        public string GameScenarioPlayerId { get; set; }
        public NewsReport News { get; set; }
        public List<DialogEntry> DialogTree { get; set; } = new List<DialogEntry>();
        public string DialogBackgroundImage { get; set; }
        public string DialogBackgroundSound { get; set; }
    }
}
