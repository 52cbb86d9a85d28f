namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// Tells the Steam game server, or its other clients, that a client is leaving.
    /// </summary>
    public class ClientLeavingServer : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.ClientLeavingServer; }
        }

        /// <summary>The leaving client's Steam id, as a decimal number.</summary>
        public string ClientID { get; set; }
    }
}
