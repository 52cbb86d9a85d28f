using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.NonCommEntities;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A campaign: scenarios played in order, with news and dialog between them.
    /// </summary>
    public class Campaign
    {
        public string Id { get; set; }
        public LocalizedText Name { get; set; } = new LocalizedText();
        public LocalizedText Description { get; set; } = new LocalizedText();
        public string Icon { get; set; }
        public string PreviewImage { get; set; }
        public List<CampaignScenario> CampaignScenarios { get; set; } = new List<CampaignScenario>();
        /// <summary>The news shown when the campaign is won.</summary>
        public NewsReport EndNews { get; set; }
    }
}
