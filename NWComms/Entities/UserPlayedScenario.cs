namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A scenario a user has played, and the campaign it was played in.
    /// </summary>
    public class UserPlayedScenario
    {
        public string CampaignId { get; set; }
        public string ScenarioId { get; set; }
    }
}
