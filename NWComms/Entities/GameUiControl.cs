using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// An instruction from the server to a client's user interface, as tutorials use.
    /// </summary>
    public class GameUiControl : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableGameUiControl; }
        }

        public GameUiControlType GameUiControlType { get; set; }
        public string Id { get; set; }
        public string Tag { get; set; }
        public PositionInfo Position { get; set; }
    }
}
