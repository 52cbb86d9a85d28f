namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// A line of plain text, shown by a client as a general message.
    /// </summary>
    public class MessageString : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableMessageString; }
        }

        public string Message { get; set; }
    }
}
