namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// A client's request that the server send it its objects of one kind again.
    /// </summary>
    public class ClientInfoRequest : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableClientInfoRequest; }
        }

        public CommsMarshaller.ObjectTokens RequestedObjectToken { get; set; }

        public static ClientInfoRequest CreateRequestObject(CommsMarshaller.ObjectTokens objectToken)
        {
            return new ClientInfoRequest { RequestedObjectToken = objectToken };
        }
    }
}
