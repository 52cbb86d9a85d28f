using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms
{
    public delegate void ConnectionStatusChangedDelegate(ConnectionStatusEnum status);

    public delegate void ClientDataReceivedDelegate(IMarshallable data);

    public delegate void ServerDataReceivedDelegate(int clientId, IMarshallable data);

    public delegate void ConnectionDelegate(int clientId);
}
