using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// A client's connection to a game server. Events are raised on the thread that calls Init,
    /// PollNetwork or Disconnect.
    /// </summary>
    public interface IGameClient
    {
        event ClientDataReceivedDelegate DataReceived;
        event ConnectionStatusChangedDelegate ConnectionStatusChanged;

        ConnectionStatusEnum ConnectionStatus { get; }

        void Init();
        void PollNetwork();
        void Send(IMarshallable obj);
        void Send(string message);
        void Disconnect();
    }
}
