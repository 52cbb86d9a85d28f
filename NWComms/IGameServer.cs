using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// A game server's connections to its clients, each known by a client id. Events are raised on
    /// the thread that calls Init, PollNetwork or Disconnect.
    /// </summary>
    public interface IGameServer
    {
        event ServerDataReceivedDelegate DataReceived;
        event ConnectionStatusChangedDelegate ConnectionStatusChanged;
        event ConnectionDelegate ClientAdded;
        event ConnectionDelegate ClientRemoved;

        int Port { get; set; }
        bool IsOpenForNewConnecions { get; set; }
        ConnectionStatusEnum ConnectionStatus { get; }

        void Init();
        void PollNetwork();
        void Send(int clientId, IMarshallable message);
        void Disconnect();
    }
}
