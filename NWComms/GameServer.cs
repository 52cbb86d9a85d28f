using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System;
using RALRENOR.NavalWar.NWComms.GameConstants;

namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// Serves game clients over TCP. Init listens before it returns; PollNetwork accepts waiting
    /// clients (ids count up from 1), reads what has arrived without waiting and raises the events
    /// on the calling thread; Send may come from any thread. The status is Connected while it
    /// listens.
    /// </summary>
    public class GameServer : IGameServer
    {
        #region Members

        protected Logger _Logger = new Logger();

        TcpListener _Listener;
        readonly object _Lock = new object();
        readonly List<Connection> _Connections = new List<Connection>();
        readonly byte[] _ReadBuffer = new byte[8192];
        int _NextClientId = 1;
        ConnectionStatusEnum _ConnectionStatus = ConnectionStatusEnum.Disconnected;

        class Connection
        {
            public int ClientId;
            public TcpClient TcpClient;
            public NetworkStream Stream;
            public readonly CommsMarshaller CommsMarshaller = new CommsMarshaller();
        }

        #endregion

        public event ServerDataReceivedDelegate DataReceived;
        public event ConnectionStatusChangedDelegate ConnectionStatusChanged;
        public event ConnectionDelegate ClientAdded;
        public event ConnectionDelegate ClientRemoved;

        #region Properties

        /// <summary>The port to listen on; 0 picks a free one, which Init then stores here.</summary>
        public int Port { get; set; }

        public bool IsOpenForNewConnecions { get; set; }

        public ConnectionStatusEnum ConnectionStatus
        {
            get { return _ConnectionStatus; }
            private set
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

        public GameServer()
            : this(2055)
        {
        }

        public GameServer(int port)
        {
            Port = port;
            IsOpenForNewConnecions = true;
        }

        #region Connection

        public void Init()
        {
            _Listener = new TcpListener(IPAddress.Any, Port);
            _Listener.Start();
            Port = ((IPEndPoint)_Listener.LocalEndpoint).Port;
            _Logger.LogInfo("Listening on port " + Port);
            ConnectionStatus = ConnectionStatusEnum.Connected;
        }

        public void Disconnect()
        {
            lock (_Lock)
            {
                foreach (Connection connection in _Connections)
                    connection.TcpClient.Close();
                _Connections.Clear();
            }
            if (_Listener != null)
            {
                _Listener.Stop();
                _Listener = null;
                _Logger.LogInfo("Stopped listening on port " + Port);
            }
            ConnectionStatus = ConnectionStatusEnum.Disconnected;
        }

        #endregion

        #region Receive and send

        public void PollNetwork()
        {
            if (_Listener == null)
                return;

            while (IsOpenForNewConnecions && _Listener.Pending())
            {
                var connection = new Connection { ClientId = _NextClientId++, TcpClient = _Listener.AcceptTcpClient() };
                connection.TcpClient.NoDelay = true;
                connection.Stream = connection.TcpClient.GetStream();
                lock (_Lock)
                    _Connections.Add(connection);
                _Logger.LogInfo("Client " + connection.ClientId + " connected from " + connection.TcpClient.Client.RemoteEndPoint);
                if (ClientAdded != null)
                    ClientAdded(connection.ClientId);
            }

            List<Connection> connections;
            lock (_Lock)
                connections = _Connections.ToList();
            foreach (Connection connection in connections)
            {
                bool closed = Receive(connection);
                while (connection.CommsMarshaller.IsObjectInReceiveBuffer())
                {
                    IMarshallable received = connection.CommsMarshaller.DeSerializeNextObjectInReceiveBuffer();
                    if (DataReceived != null)
                        DataReceived(connection.ClientId, received);
                }
                if (closed)
                    RemoveClient(connection);
            }
        }

        /// <summary>Moves the bytes that have arrived into the client's buffer; true when the client has gone.</summary>
        bool Receive(Connection connection)
        {
            try
            {
                TcpClient tcpClient = connection.TcpClient;
                while (tcpClient.Available > 0)
                {
                    int read = connection.Stream.Read(_ReadBuffer, 0, Math.Min(_ReadBuffer.Length, tcpClient.Available));
                    connection.CommsMarshaller.AddToReceiveBufferEnd(_ReadBuffer, read);
                }
                return tcpClient.Client.Poll(0, SelectMode.SelectRead) && tcpClient.Available == 0;
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
            {
                return true;
            }
        }

        void RemoveClient(Connection connection)
        {
            lock (_Lock)
            {
                if (!_Connections.Remove(connection))
                    return;
                connection.TcpClient.Close();
            }
            _Logger.LogInfo("Client " + connection.ClientId + " disconnected");
            if (ClientRemoved != null)
                ClientRemoved(connection.ClientId);
        }

        public void Send(int clientId, IMarshallable message)
        {
            lock (_Lock)
            {
                Connection connection = _Connections.Find(c => c.ClientId == clientId);
                if (connection == null)
                {
                    _Logger.LogWarning("No client " + clientId + "; dropped " + (message == null ? "nothing" : message.ObjectTypeToken.ToString()));
                    return;
                }
                byte[] bytes = connection.CommsMarshaller.SerializeObjectForSending(message);
                try
                {
                    connection.Stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException ex)
                {
                    _Logger.LogError("Failed to send " + message.ObjectTypeToken + " to client " + clientId + ": " + ex.Message);
                }
            }
        }

        #endregion
    }
}
