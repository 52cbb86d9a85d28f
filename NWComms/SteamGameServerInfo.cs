namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// The Steam game server's details, sent to a client that asked for them.
    /// </summary>
    public class SteamGameServerInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.SteamGameServerInfo; }
        }

        public ulong SteamIDServer { get; set; }
        public bool IsSecure { get; set; }
        public string ServerName { get; set; }
    }
}
