using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// The state of a game as a whole, sent by the server to each client.
    /// </summary>
    public class GameInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableGameInfo; }
        }

        public string ScenarioId { get; set; }
        public string CampaignId { get; set; }
        /// <summary>1 easy, 2 normal, 3 hard.</summary>
        public int SkillLevel { get; set; }
        public List<PlayerInfo> Players { get; set; } = new List<PlayerInfo>();
        public bool IsGamePlayStarted { get; set; }
        /// <summary>Game seconds per real second; 0 while paused.</summary>
        public double RealTimeCompressionFactor { get; set; }
        public NWDateTime GameStartTime { get; set; } = new NWDateTime();
        public NWDateTime GameCurrentTime { get; set; } = new NWDateTime();
        public int MinNonComputerPlayersToStartGame { get; set; }
    }
}
