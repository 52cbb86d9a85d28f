namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// The Steam game server's notice to its clients that it is shutting down.
    /// </summary>
    public class SteamServerExiting : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.SteamServerExiting; }
        }
    }
}
