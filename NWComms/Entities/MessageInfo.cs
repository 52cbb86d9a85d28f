using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A message for players: a chat line from a player, or news from the server.
    /// </summary>
    public class MessageInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableMessageInfo; }
        }

        public string FromPlayerId { get; set; }
        /// <summary>Empty for a message from the server.</summary>
        public string FromPlayerName { get; set; }
        /// <summary>Empty for a message to all players.</summary>
        public string ToPlayerId { get; set; }
        public string Message { get; set; }
        public Priority Priority { get; set; } = Priority.Normal;
    }
}
