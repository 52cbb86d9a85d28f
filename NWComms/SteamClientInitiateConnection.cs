namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// A client's first message to a Steam game server: it asks for the server's details.
    /// </summary>
    public class SteamClientInitiateConnection : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.SteamClientGetGameServerInfo; }
        }
    }
}
