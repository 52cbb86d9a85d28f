namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// The Steam game server's answer that a client's authentication has passed.
    /// </summary>
    public class SteamServerPassAuthentication : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.SteamServerPassAuthentication; }
        }
    }
}
