using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// A client's Steam authentication ticket for the game server to check.
    /// </summary>
    public class SteamClientBeginAuthentication : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.SteamClientBeginAuthentication; }
        }

        public List<byte> Token { get; set; } = new List<byte>();
    }
}
