/*
 * Connects the client to the naval-war server, sends its requests, and hands each incoming object
 * to the game, unit, GUI or message manager. Objects raised by the client's DataReceived event are
 * only queued; FixedUpdate polls the client and then empties the queue, so handlers run inside
 * Unity's update loop. Connection status changes are passed on through ConnectionStatusChanged.
 * Two coroutines do LAN discovery: Broadcast sends a pipe-separated announcement every second by
 * UDP broadcast, and LANQuery listens on the same port, parses announcements into ServerInfo and
 * calls a callback. Connecting ends any LAN query, and dropping the client stops both coroutines
 * through their flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

/// <summary>
/// A single instance through UnitySingleton. _receiveQueue is only created in AwakeDone, so
/// FixedUpdate and OnDataReceived depend on AwakeDone having run.
/// </summary>
[AddComponentMenu("Manager/Network Manager")]
public class NetworkManager : UnitySingleton<NetworkManager>
{
    #region Members

    /// <summary>
    /// Loop flag of the Broadcast coroutine. Clearing it ends that coroutine when it next wakes,
    /// and the coroutine then closes its own socket.
    /// </summary>
    private bool _broadcasting;
    /// <summary>
    /// The current transport client, or null when disconnected. Most request methods below check
    /// only for null and do nothing without a client.
    /// </summary>
    private IGameClient _client;

    /// <summary>
    /// Filled by OnDataReceived and emptied in FixedUpdate. It is a non-generic queue, so each
    /// entry is cast back to IMarshallable when dequeued.
    /// </summary>
    private Queue _receiveQueue;

    private bool _querying;

    /// <summary>
    /// Socket owned by the running LANQuery. StopLANQuery closes it. A LANQuery coroutine also
    /// exits once this field no longer refers to its own socket.
    /// </summary>
    private Socket _querySocket;

    /// <summary>
    /// Target of the parameterless Connect when Steam networking is off. Connect(host, port)
    /// overwrites it, and StartServer resets it to the local address.
    /// </summary>
    private string HostName = "127.0.0.1";
    /// <summary>
    /// Paired with HostName. It is also written into the LAN announcement as the port clients
    /// should join.
    /// </summary>
    private int Port = 2055;
    #endregion

    #region ConnectionStatusChanged EventHandling

    public event ConnectionStatusChangedDelegate ConnectionStatusChanged;

    #endregion

    #region Properties

    /// <summary>
    /// False when no client exists. Otherwise it is true only while the client reports the
    /// Connected status.
    /// </summary>
    public bool IsConnected
    {
        get
        {
            if (_client == null)
                return false;

            return (_client.ConnectionStatus == GameConstants.ConnectionStatusEnum.Connected);
        }
    }

    /// <summary>
    /// Set by StartServer and cleared by Disconnect after NWBackend.Stop, so only a server started
    /// by this instance is stopped here.
    /// </summary>
    public bool IsServerRunning { get; private set; }

    #endregion

    #region UnitySingleton Implementation

    protected override void AwakeDone()
    {
        IsServerRunning = false;
        _receiveQueue = new Queue();
    }

    /// <summary>
    /// Each physics step polls the client first and then empties the queue, so objects queued
    /// during polling are handled in the same step. An exception is logged and ends that step's
    /// draining. The object that failed has already been dequeued; the others stay queued for the
    /// next step.
    /// </summary>
    private void FixedUpdate()
    {
        if (_client != null)
        {
            try
            {
                _client.PollNetwork();

                while (_receiveQueue.Count > 0)
                {
                    HandleDataReceived((IMarshallable) _receiveQueue.Dequeue());
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("FATAL: Network fail. " + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }

    #endregion

    #region Monobehaviour Implementation

    /// <summary>
    /// Stops the client and, if this instance started one, the local backend when the application
    /// exits.
    /// </summary>
    private void OnApplicationQuit()
    {
        Disconnect();
    }

    #endregion

    #region Connect/Disconnect

    /// <summary>
    /// Picks the transport. If a SteamAPI instance exists with UseSteamNetworking set, it connects
    /// to the local Steam game server's ID, or returns false when there is none. Otherwise it
    /// connects to the stored HostName and Port.
    /// </summary>
    public bool Connect()
    {
        if (SteamAPI.Instance != null && SteamAPI.Instance.UseSteamNetworking)
        {
            if (SteamMono.SteamGameServer() != null)
            {
                return Connect(SteamMono.SteamGameServer().GetSteamID());
            }

            else
                return false;
        }

        else
            return Connect(HostName, Port);
    }

    /// <summary>
    /// Connects to a game server by its SteamID.
    /// </summary>
    public bool Connect(CSteamID steamIDGameServer)
    {
        Debug.Log("Connect");
        // _Connect drops any existing client before it adopts this one.
        return _Connect(new NWSteamGameClient(steamIDGameServer));
    }

    /// <summary>
    /// Connects to a game server.
    /// </summary>
    public bool Connect(string host, int port)
    {
        // Drops the old client before storing the new address. The second DisconnectClient inside
        // _Connect then finds _client null and only clears the LAN flags again.
        DisconnectClient();
        HostName = host;
        Port = port;

        return _Connect(new NWGameClient(HostName, Port));
    }

    /// <summary>
    /// Connects to a game server.
    /// </summary>
    /// <param name="client">The game client instance.</param>
    private bool _Connect(IGameClient client)
    {
        // The old client is disconnected first, so only one client feeds this manager. Handlers
        // are attached before Init, so status changes raised during Init still reach listeners.
        // True only means Init returned without throwing; IsConnected reports whether the link is
        // actually up. If Init throws, _client stays assigned.
        DisconnectClient();

        try
        {
            _client = client;
            _client.ConnectionStatusChanged += OnConnectionStatusChanged;
            _client.DataReceived += OnDataReceived;
            _client.Init();
            // A connection has been made, so LAN server discovery is no longer needed.
            StopLANQuery();
            return true;
        }

        catch (Exception ex)
        {
            Debug.LogError("Failed to connect: " + ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Request loading of a scenario with a certain skill level.
    /// </summary>
    /// <param name="scenarioId">id of scenario</param>
    /// <param name="skillLevel">skill level</param>
    public void LoadScenario(string scenarioId, int skillLevel)
    {
        // This is sent whenever a client exists, even before it is connected; Send, by contrast,
        // needs the Connected status.
        if (_client != null)
        {
            GameControlRequest req = OrderFactory.CreatePlayerSelectScenarioOrder(scenarioId, skillLevel);
            _client.Send(req);
        }
    }

    /// <summary>
    /// Request loading of a scenario.
    /// </summary>
    /// <param name="scenarioId">id of scenario</param>
    public void LoadScenario(string scenarioId)
    {
        LoadScenario(scenarioId, -1);
    }

    /// <summary>
    /// Order the server to switch over to the GameScene.
    /// </summary>
    public void LoadGameScene()
    {
        if (_client != null)
        {
            // After the battle is confirmed, the server stops announcing itself on the LAN.
            GameControlRequest obj = GameControlRequest.CreateControlRequestObject(
                CommsMarshaller.GameControlRequestType.BattleConfirmation);
            _client.Send(obj);
            StopBroadcasting();
        }
    }

    /// <summary>
    /// Tell the server that you loaded the game scene.
    /// </summary>
    public void GameSceneLoaded()
    {
        if (_client != null)
        {
            GameControlRequest obj =
                GameControlRequest.CreateControlRequestObject(CommsMarshaller.GameControlRequestType.ClientGameStart);
            _client.Send(obj);
        }
    }

    /// <summary>
    /// Tells the server to start the game.
    /// </summary>
    public void StartGame()
    {
        if (_client != null)
        {
            GameControlRequest obj = GameControlRequest.CreateControlRequestObject(
                CommsMarshaller.GameControlRequestType.ServerGameStart);
            _client.Send(obj);
            // Starting the game also ends the LAN announcement, the same as LoadGameScene.
            StopBroadcasting();
        }
    }

    /// <summary>
    /// Tells the server to terminate the game.
    /// </summary>
    public void TerminateGame()
    {
        if (_client != null)
        {
            // Built directly instead of through CreateControlRequestObject, with only the request
            // type set.
            var req = new GameControlRequest();
            req.ControlRequestType = CommsMarshaller.GameControlRequestType.ServerGameTerminate;
            _client.Send(req);
        }
    }

    /// <summary>
    /// Disconnect from game server.
    /// </summary>
    public void Disconnect()
    {
        // The client is dropped before the backend stops. The backend is stopped only when
        // StartServer started it here.
        DisconnectClient();
        if(IsServerRunning)
        {
            NWBackend.Stop();
            IsServerRunning = false;
        }
    }

    private void DisconnectClient()
    {
        StopBroadcasting();
        StopLANQuery();
        if (_client != null)
        {
            _client.Disconnect();
            _client = null;
        }
    }

    #endregion

    #region Send function

    /// <summary>
    /// Unlike the request helpers, this needs a non-null object and a Connected client. Otherwise
    /// the object is dropped without any log.
    /// </summary>
    public void Send(IMarshallable obj)
    {
        if (obj != null && _client != null && _client.ConnectionStatus == GameConstants.ConnectionStatusEnum.Connected)
            _client.Send(obj);
    }

    #endregion

    #region LAN convenience functions

    /// <summary>
    /// Starts the server (if not already running).
    /// </summary>
    public void StartServer()
    {
        // Defaults to no Steam networking; the next overload defaults to a minimum of one player.
        StartServer(false);
    }

    /// <summary>
    /// Starts the server (if not already running).
    /// </summary>
    public void StartServer(bool useSteam)
    {
        StartServer(useSteam, 1);
    }

    /// <summary>
    /// Starts the server (if not already running).
    /// </summary>
    /// <param name="useSteam">Use Steam networking.</param>
    /// <param name="playerCount">Minimum player count to start the game.</param>
    public void StartServer(bool useSteam, int playerCount)
    {
        if (!IsServerRunning)
        {
            if (SteamAPI.Instance != null)
            {
                SteamAPI.Instance.UseSteamNetworking = useSteam;
            }
            HostName = "127.0.0.1";
            Port = 2055;
            NWBackend.Start(playerCount);
            IsServerRunning = true;
            if (!useSteam)
            {
                Connect();
            }
        }
        else
        {
            Debug.LogWarning("Server already started.");
        }
    }

    /// <summary>
    /// Sends a ClientInfoRequest for the given token. Any reply comes back through the receive
    /// queue and HandleDataReceived.
    /// </summary>
    public void RequestObject(CommsMarshaller.ObjectTokens objectToken)
    {
        if (_client != null)
        {
            ClientInfoRequest reqObj = ClientInfoRequest.CreateRequestObject(objectToken);
            _client.Send(reqObj);
        }
    }

    public void SelectPlayer(string id)
    {
        if (_client != null)
        {
            GameControlRequest reqObj = GameControlRequest.CreateControlRequestObject(
                CommsMarshaller.GameControlRequestType.SelectPlayer, id);
            _client.Send(reqObj);
        }
    }

    public void SelectUser(string userId)
    {
        if (_client != null)
        {
            // The order is built by OrderFactory and sent without waiting for a reply.
            GameControlRequest reqObj = OrderFactory.CreateSetPlayerSelectUserOrder(userId);
            _client.Send(reqObj);
        }
    }

    /// <summary>
    /// Choose a player name to be displayed during a scenario.
    /// </summary>
    /// <param name="playerName">player name</param>
    public void SetPlayerName(string playerName)
    {
        if (_client != null)
        {
            GameControlRequest reqObj = OrderFactory.CreateSetPlayerNameOrder(playerName);
            _client.Send(reqObj);
        }
    }

    /// <summary>
    /// Selects a campaign and loads it.
    /// </summary>
    public void SelectCampaign(string campaignId)
    {
        if (_client != null)
        {
            GameControlRequest reqObj = OrderFactory.CreateSetPlayerSelectCampaignOrder(campaignId);
            _client.Send(reqObj);
        }
    }

    #endregion

    #region Game Server Location

    /// <summary>
    /// Downloads a page synchronously, which blocks the calling thread, and parses its body as an
    /// IP address. A WebException is logged and gives null. Text that is not a plain address makes
    /// IPAddress.Parse throw FormatException, which reaches the caller.
    /// </summary>
    public static IPAddress GetExternalIp()
    {
        string url = @"http://www.whatismyip.org";
        var webClient = new WebClient();
        var encoding = new UTF8Encoding();
        var responseStr = string.Empty;
        try
        {
            byte[] responseXML = webClient.DownloadData(url);
            responseStr = encoding.GetString(responseXML);
        }
        catch (WebException exWeb)
        {
            Debug.LogError(exWeb.ToString());
            return null;
        }
        IPAddress ip = IPAddress.Parse(responseStr);
        return ip;
    }

    #endregion

    #region Server Query

    /// <summary>
    /// Signature of the callback that StartLANQuery calls for each valid announcement.
    /// </summary>
    public delegate void ServerQueryCallback(ServerInfo info);

    /// <summary>
    /// Start to broadcast the local game server.
    /// </summary>
    public void StartBroadcasting()
    {
        // The flag stops a second Broadcast coroutine from starting while one is running.
        if (_broadcasting == false)
        {
            _broadcasting = true;
            StartCoroutine(Broadcast());
        }
    }

    /// <summary>
    /// Stop to broadcast the local game server.
    /// </summary>
    public void StopBroadcasting()
    {
        // Only clears the flag. The coroutine notices within about one second, and its socket is
        // closed then.
        _broadcasting = false;
    }

    private IEnumerator Broadcast()
    {
        // UDP socket with the broadcast option set, sending to the limited broadcast address on
        // port 9050, the port LANQuery binds.
        var sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        var iep = new IPEndPoint(IPAddress.Broadcast, 9050);
        sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
        while (_broadcasting)
        {
            // Nothing is sent until a scenario is selected. The loop keeps waking every second
            // until then.
            if (GameManager.Instance.CurrentScenario != null)
            {
                int playerCount = GameManager.Instance.PlayerCount;
                int maxPlayercount = 2;
                string hostId = GameManager.Instance.GetLocalUserId();
                string hostname = Dns.GetHostName();
                string scenarioID = GameManager.Instance.CurrentScenario.Id;
                // The field order scenarioId|port|hostname|hostId|playerCount|maxPlayers must
                // match the indices LANQuery reads. Example: "S1|2055|PC|u7|1|2". The maximum is
                // fixed at 2.
                string dataString = scenarioID + "|" + Port + "|" + hostname + "|" + hostId + "|" + playerCount + "|" +
                                    maxPlayercount;
                byte[] data = Encoding.ASCII.GetBytes(dataString);
                sock.SendTo(data, iep);
            }
            yield return new WaitForSeconds(1.0f);
        }
        sock.Close();
    }

    /// <summary>
    /// Start to search for game servers in the local lan.
    /// </summary>
    /// <param name="callback">ServerQueryCallback [function(server_info)]
    /// A callback function that will be executed when a server is found</param>
    public void StartLANQuery(ServerQueryCallback callback)
    {
        // The flag stops a second listener coroutine from starting.
        if (_querying == false)
        {
            _querying = true;
            StartCoroutine(LANQuery(callback));
        }
    }

    /// <summary>
    /// Stops the lan query
    /// </summary>
    public void StopLANQuery()
    {
        // Closing the socket here and nulling the field also makes the coroutine's socket check
        // fail, so it exits on its next wake.
        _querying = false;
        if (_querySocket != null)
        {
            _querySocket.Close();
            _querySocket = null;
        }
    }

    private IEnumerator LANQuery(ServerQueryCallback callback)
    {
        var sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        var iep = new IPEndPoint(IPAddress.Any, 9050);
        // Binds port 9050 on every local address, so it receives Broadcast's datagrams, including
        // this machine's own.
        sock.Bind(iep);
        _querySocket = sock;
        EndPoint ep = iep;
        byte[] data = new byte[1024];
        // Exits when the query stops, or when _querySocket was replaced or nulled, so an older
        // coroutine stops once a newer one takes over.
        while (_querying && _querySocket == sock)
        {
            // Checking Available first keeps ReceiveFrom from blocking the main thread. At most
            // one datagram is read per one-second wake.
            if (sock.Available > 0)
            {
                // ep is rewritten with the sender's address. data is reused, so only the first
                // recv bytes are decoded.
                int recv = sock.ReceiveFrom(data, ref ep);
                String[] stringData = Encoding.ASCII.GetString(data, 0, recv).Split('|');
                int port;
                int playerCount;
                int maxPlayerCount;
                string endPoint = ep.ToString();
                int separator = endPoint.IndexOf(':');
                // Accepts at least six fields, a numeric port within IPEndPoint's range, and
                // numeric counts. Extra fields are ignored, and anything else is logged and
                // skipped.
                if (stringData.Length >= 6
                    && separator > 0
                    && int.TryParse(stringData[1], out port)
                    && port >= IPEndPoint.MinPort && port <= IPEndPoint.MaxPort
                    && int.TryParse(stringData[4], out playerCount)
                    && int.TryParse(stringData[5], out maxPlayerCount))
                {
                    var info = new ServerInfo
                                   {
                                       HostId = stringData[3],
                                       HostName = stringData[2],
                                       IPAddress = endPoint.Substring(0, separator),
                                       Port = port,
                                       LevelID = stringData[0],
                                       PlayerCount = playerCount,
                                       MaxPlayerCount = maxPlayerCount
                                   };
                    // Runs in the coroutine on the main thread, once per valid datagram. A server
                    // broadcasting every second is reported again each time.
                    callback(info);
                }
                else
                {
                    Debug.LogWarning("Ignoring malformed server announcement from " + endPoint);
                }
            }
            yield return new WaitForSeconds(1.0f);
        }
        sock.Close();
    }

    #endregion

    #region NWComms Handling

    /// <summary>
    /// Triggered, when NWComms connection status changed
    /// </summary>
    private void OnConnectionStatusChanged(GameConstants.ConnectionStatusEnum status)
    {
        // Passes the client's status change on to subscribers of this manager's event, if there
        // are any.
        if (ConnectionStatusChanged != null)
            ConnectionStatusChanged(status);
    }

    /// <summary>
    /// Triggered when new data is received via NWComms.
    /// </summary>
    private void OnDataReceived(IMarshallable dataReceived)
    {
        // Handling is not done here. It waits until FixedUpdate dequeues the object.
        _receiveQueue.Enqueue(dataReceived);
    }

    private void HandleDataReceived(IMarshallable dataReceived)
    {
        // Dispatches on the object's type token. Each handler casts with as, and unknown tokens
        // are only logged.
        switch (dataReceived.ObjectTypeToken)
        {
            case (RALRENOR.NavalWar.NWComms.CommsMarshaller.ObjectTokens.MarshallableGameControlRequest):
                HandleGameControlRequest(dataReceived);
                break;
            case (RALRENOR.NavalWar.NWComms.CommsMarshaller.ObjectTokens.MarshallableGameStateInfo):
                HandleGameStateInfo(dataReceived);
                break;
            case (RALRENOR.NavalWar.NWComms.CommsMarshaller.ObjectTokens.MarshallableGameUiControl):
                HandleGameUIControlInfo(dataReceived);
                break;
            case RALRENOR.NavalWar.NWComms.CommsMarshaller.ObjectTokens.MarshallableMessageInfo:
                HandleMessageInfo(dataReceived);
                break;
            case RALRENOR.NavalWar.NWComms.CommsMarshaller.ObjectTokens.MarshallableMessageString:
                var msgString = dataReceived as MessageString;
                if (msgString != null)
                    MessageManager.Instance.CreateGeneralMessage(msgString);
                break;
            case (RALRENOR.NavalWar.NWComms.CommsMarshaller.ObjectTokens.MarshallableBattleDamageReport):
                HandleBattleDamageReport(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableGameInfo:
                HandleGameInfo(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallablePlayerInfo:
                HandlePlayerInfo(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallablePositionInfo:
                HandlePositionInfo(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableBaseUnitInfo:
                HandleBaseUnitInfo(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableGroupInfo:
                HandleGroupInfo(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableDetectedUnitInfo:
                HandleDetectedUnitInfo(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableDetectedGroupInfo:
                HandleDetectedGroupInfo(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableUnitClass:
                HandleUnitClass(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableWeaponClass:
                HandleWeaponClass(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableSensorClass:
                HandleSensorClass(dataReceived);
                break;
            case CommsMarshaller.ObjectTokens.MarshallableGameScenario:
                HandleScenario(dataReceived);
                break;
            default:
                Debug.LogWarning("Unhandled token in NetworkManager: " + dataReceived.ObjectTypeToken);
                break;
        }
    }

    private void HandleGameControlRequest(IMarshallable dataReceived)
    {
        var request = dataReceived as GameControlRequest;
        if ((request != null) && (GameManager.Instance != null))
        {
            GameManager.Instance.HandleGameControlRequest(request);
        }
    }

    private void HandleGameUIControlInfo(IMarshallable dataReceived)
    {
        var guiRequest = dataReceived as GameUiControl;
        if ((guiRequest != null) && (GUIManager.Instance != null))
        {
            GUIManager.Instance.HandleGameUiControl(guiRequest);
        }
    }

    private void HandleScenario(IMarshallable dataReceived)
    {
        var scenario = dataReceived as GameScenario;
        if (scenario != null)
        {
            GameManager.Instance.AddScenario(scenario);
        }
    }

    private void HandleGameInfo(IMarshallable dataReceived)
    {
        // Replaces GameManager's GameInfo with the latest received object.
        GameManager.Instance.GameInfo = dataReceived as GameInfo;
    }

    private void HandleGroupInfo(IMarshallable dataReceived)
    {
        var groupInfo = dataReceived as GroupInfo;
        if (groupInfo != null)
        {
            UnitManager.Instance.AddOrUpdateGroup(groupInfo);
        }
    }

    private void HandlePlayerInfo(IMarshallable dataReceived)
    {
        // Replaces GameManager's PlayerInfo with the latest received object.
        GameManager.Instance.PlayerInfo = dataReceived as PlayerInfo;
    }

    private void HandleMessageInfo(IMarshallable dataReceived)
    {
        var msg = dataReceived as MessageInfo;
        if ((msg != null) && (MessageManager.Instance != null))
        {
            MessageManager.Instance.HandleMessageInfo(msg);
        }
    }

    private void HandleBattleDamageReport(IMarshallable dataReceived)
    {
        var report = dataReceived as BattleDamageReport;
        if (report != null && GameManager.Instance != null)
        {
            GameManager.Instance.HandleBattleDamageReport(report);
        }
    }

    /// <summary>
    /// Only updates units that already exist. Detections and own units are looked up separately,
    /// and a position for an unknown id is logged and dropped.
    /// </summary>
    private void HandlePositionInfo(IMarshallable dataReceived)
    {
        var info = dataReceived as PositionInfo;
        if (info != null)
        {
            if (info.IsDetection)
            {
                DetectedUnit dUnit = UnitManager.Instance.GetDetectedUnit(info.UnitId);

                if (dUnit != null)
                {
                    dUnit.Position = info;
                }

                else
                {
                    Debug.LogWarning("Trying to update position for non-existing detection: " + info.UnitId);
                }
            }
            else
            {
                Unit unit = UnitManager.Instance.GetPlayerUnit(info.UnitId);

                if (unit != null)
                {
                    unit.Position = info;
                }

                else
                {
                    Debug.LogWarning("Trying to update position for non-existing unit: " + info.UnitId);
                }
            }
        }
    }

    private void HandleGameStateInfo(IMarshallable dataReceived)
    {
        var stateInfo = dataReceived as GameStateInfo;
        if ((stateInfo != null) && (GameManager.Instance != null))
        {
            GameManager.Instance.HandleGameStateInfo(stateInfo);
        }
    }

    private void HandleDetectedUnitInfo(IMarshallable dataReceived)
    {
        var unitInfo = dataReceived as DetectedUnitInfo;
        if (unitInfo != null)
        {
            // Adds a new detection or updates an existing one. A failed cast is logged as an error
            // instead of being ignored.
            UnitManager.Instance.AddOrUpdateDetection(unitInfo);
        }
        else
        {
            Debug.LogError("Received DetectedUnitInfo is null!");
        }
    }

    private void HandleUnitClass(IMarshallable dataReceived)
    {
        var uClass = dataReceived as UnitClass;
        // A false result is logged as a class that already exists. This relies on AddUnitClass
        // reporting duplicates that way.
        bool handled = GameManager.Instance.AddUnitClass(uClass);
        if (!handled)
            Debug.LogWarning("UnitClass already exists: " + uClass.ToString());
    }

    private void HandleWeaponClass(IMarshallable dataReceived)
    {
        var weapClass = dataReceived as WeaponClass;
        // Same duplicate handling as HandleUnitClass, for weapon classes.
        bool handled = GameManager.Instance.AddWeaponClass(weapClass);
        if (!handled)
            Debug.LogWarning("WeaponClass already exists: " + weapClass.ToString());
    }

    private void HandleSensorClass(IMarshallable dataReceived)
    {
        var sClass = dataReceived as SensorClass;
        // Same duplicate handling as HandleUnitClass, for sensor classes.
        bool handled = GameManager.Instance.AddSensorClass(sClass);
        if (!handled)
            Debug.LogWarning("SensorClass already exists: " + sClass.ToString());
    }

    private void HandleBaseUnitInfo(IMarshallable dataReceived)
    {
        var unit = dataReceived as BaseUnitInfo;
        if (unit != null)
        {
            // Adds the unit or updates it through UnitManager. A failed cast is silently skipped.
            UnitManager.Instance.AddOrUpdateUnit(unit);
        }
    }

    private void HandleDetectedGroupInfo(IMarshallable dataReceived)
    {
        var group = dataReceived as DetectedGroupInfo;
        if (group != null)
        {
            // Detected groups are added or updated the same way as own groups in HandleGroupInfo.
            UnitManager.Instance.AddOrUpdateDetectedGroup(group);
        }
    }

    #endregion
}
