using System.IO;
using System.Net.Sockets;
using System;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// Connects to a game server over TCP. Init connects before it returns; PollNetwork reads
    /// what has arrived without waiting and raises the events on the calling thread.
    /// </summary>
    public class GameClient : IGameClient
    {
        #region Members

        protected Logger _Logger = new Logger();

        TcpClient _TcpClient;
        NetworkStream _Stream;
        readonly CommsMarshaller _CommsMarshaller = new CommsMarshaller();
        readonly byte[] _ReadBuffer = new byte[8192];
        ConnectionStatusEnum _ConnectionStatus = ConnectionStatusEnum.Disconnected;

        #endregion

        public event ClientDataReceivedDelegate DataReceived;
        public event ConnectionStatusChangedDelegate ConnectionStatusChanged;

        #region Properties

        public string Host { get; set; }
        public int Port { get; set; }

        public ConnectionStatusEnum ConnectionStatus
        {
            get { return _ConnectionStatus; }
            protected set
            {
                if (_ConnectionStatus != value)
                {
                    _ConnectionStatus = value;
                    if (ConnectionStatusChanged != null)
                        ConnectionStatusChanged(value);
                }
            }
        }

        #endregion

        public GameClient()
            : this("127.0.0.1", 2055)
        {
        }

        public GameClient(string hostName, int port)
        {
            Host = hostName;
            Port = port;
        }

        #region Connection

        /// <summary>
        /// Connects to Host:Port; throws when the server cannot be reached.
        /// </summary>
        public void Init()
        {
            Close();
            _TcpClient = new TcpClient();
            _TcpClient.NoDelay = true;
            try
            {
                _TcpClient.Connect(Host, Port);
            }
            catch (SocketException ex)
            {
                _Logger.LogError(string.Format("Failed to connect to {0}:{1}: {2}", Host, Port, ex.Message));
                Close();
                throw;
            }
            _Stream = _TcpClient.GetStream();
            _Logger.LogInfo(string.Format("Connected to {0}:{1}", Host, Port));
            ConnectionStatus = ConnectionStatusEnum.Connected;
        }

        public void Disconnect()
        {
            if (_TcpClient != null)
                _Logger.LogInfo(string.Format("Disconnecting from {0}:{1}", Host, Port));
            Close();
            ConnectionStatus = ConnectionStatusEnum.Disconnected;
        }

        void Close()
        {
            if (_TcpClient != null)
            {
                _TcpClient.Close();
                _TcpClient = null;
                _Stream = null;
            }
        }

        #endregion

        #region Receive and send

        public void PollNetwork()
        {
            if (_TcpClient == null)
                return;

            bool closed;
            try
            {
                while (_TcpClient.Available > 0)
                {
                    int read = _Stream.Read(_ReadBuffer, 0, Math.Min(_ReadBuffer.Length, _TcpClient.Available));
                    _CommsMarshaller.AddToReceiveBufferEnd(_ReadBuffer, read);
                }
                closed = _TcpClient.Client.Poll(0, SelectMode.SelectRead) && _TcpClient.Available == 0;
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
            {
                closed = true;
            }

            while (_CommsMarshaller.IsObjectInReceiveBuffer())
            {
                IMarshallable received = _CommsMarshaller.DeSerializeNextObjectInReceiveBuffer();
                if (DataReceived != null)
                    DataReceived(received);
            }

            if (closed && _TcpClient != null)
            {
                _Logger.LogWarning(string.Format("Connection to {0}:{1} closed by the server", Host, Port));
                Disconnect();
            }
        }

        public void Send(IMarshallable obj)
        {
            if (_Stream == null)
            {
                _Logger.LogWarning("Not connected; dropped " + (obj == null ? "nothing" : obj.ObjectTypeToken.ToString()));
                return;
            }
            byte[] bytes = _CommsMarshaller.SerializeObjectForSending(obj);
            try
            {
                _Stream.Write(bytes, 0, bytes.Length);
            }
            catch (IOException ex)
            {
                _Logger.LogError("Failed to send " + obj.ObjectTypeToken + ": " + ex.Message);
            }
        }

        public void Send(string message)
        {
            Send(new MessageString { Message = message });
        }

        #endregion
    }
}
