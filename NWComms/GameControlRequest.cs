namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// A request about the game as a whole (not about one unit), from a client to the server or
    /// back. What the parameters mean depends on the request type; OrderFactory fills them.
    /// </summary>
    public class GameControlRequest : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableGameControlRequest; }
        }

        public CommsMarshaller.GameControlRequestType ControlRequestType { get; set; }

        /// <summary>An id or text the request is about.</summary>
        public string ControlParameterString { get; set; }

        public int ControlParameterValue { get; set; }

        public bool IsParameter { get; set; }

        public static GameControlRequest CreateControlRequestObject(CommsMarshaller.GameControlRequestType requestType)
        {
            return new GameControlRequest { ControlRequestType = requestType };
        }

        public static GameControlRequest CreateControlRequestObject(CommsMarshaller.GameControlRequestType requestType, string parameter)
        {
            return new GameControlRequest { ControlRequestType = requestType, ControlParameterString = parameter };
        }
    }
}
