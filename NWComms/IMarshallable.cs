namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// An object that travels between game server and client. The token names its class on the
    /// wire; CommsMarshaller turns its public settable properties into bytes and back.
    /// </summary>
    public interface IMarshallable
    {
        CommsMarshaller.ObjectTokens ObjectTypeToken { get; }
    }
}
