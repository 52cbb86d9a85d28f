using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Units;

namespace RALRENOR.NavalWar.NWData.GamePlay
{
    /// <summary>
    /// The game's loop and its clients: the server, the clients not yet on a side, and what
    /// each client is sent of the game.
    /// </summary>
    public partial class Game
    {
        /// <summary>Milliseconds the loop waits between ticks.</summary>
        public const int TickIntervalMs = 20;

        /// <summary>Milliseconds between two sendings of what changed.</summary>
        public const int SendIntervalMs = 200;

        /// <summary>Milliseconds between two sendings of the game info, which keeps the clients' clocks right.</summary>
        public const int GameInfoIntervalMs = 5000;

        IGameServer _GameServer;
        volatile bool _IsTerminated;
        long _LastSendMs = -SendIntervalMs;
        long _LastGameInfoMs;
        readonly List<Player> _LobbyPlayers = new List<Player>();
        readonly CommsMarshaller _CommsMarshaller = new CommsMarshaller();
        readonly Dictionary<Player, byte[]> _LastSentPlayerInfos = new Dictionary<Player, byte[]>();

        #region Events

        public event ConnectionDelegate ClientAdded;

        public event ConnectionDelegate ClientRemoved;

        public event ConnectionStatusChangedDelegate ConnectionStatusChanged;

        public event ServerDataReceivedDelegate ServerDataReceived;

        #endregion

        #region Properties

        /// <summary>Setting it opens the game's server, which then listens for clients at once.</summary>
        public bool IsNetworkEnabled
        {
            get { return _GameServer != null; }
            set
            {
                if (value && _GameServer == null)
                {
                    _GameServer = CreateGameServer();
                    _GameServer.ClientAdded += OnClientAdded;
                    _GameServer.ClientRemoved += OnClientRemoved;
                    _GameServer.ConnectionStatusChanged += OnConnectionStatusChanged;
                    _GameServer.DataReceived += OnDataReceived;
                    _GameServer.Init();
                }
            }
        }

        /// <summary>Real milliseconds the loop has run.</summary>
        public long GameEngineTimeMs { get; private set; }

        /// <summary>More than one person must join before play starts.</summary>
        bool IsMultiplayer
        {
            get { return MinNonComputerPlayersToStartGame > 1; }
        }

        /// <summary>The players a client plays: those on a side and those not yet on one.</summary>
        IEnumerable<Player> HumanPlayers
        {
            get { return Players.Where(p => p.TcpPlayerIndex > 0).Concat(_LobbyPlayers); }
        }

        #endregion

        #region Loop

        protected virtual IGameServer CreateGameServer()
        {
            return new GameServer();
        }

        /// <summary>
        /// Runs the game until it is terminated: each tick takes the clients' requests and orders,
        /// advances the world (once play has started) by the real time passed times the
        /// compression factor, and sends each client what changed.
        /// </summary>
        public void StartGameLoop()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            long lastTickMs = 0;
            while (!_IsTerminated)
            {
                long nowMs = stopwatch.ElapsedMilliseconds;
                double realSec = (nowMs - lastTickMs) / 1000.0;
                lastTickMs = nowMs;
                GameEngineTimeMs = nowMs;

                if (_GameServer != null)
                {
                    _GameServer.PollNetwork();
                }
                if (IsGamePlayStarted && RealTimeCompressionFactor > 0)
                {
                    UpdateGameWorld(realSec * RealTimeCompressionFactor);
                }
                if (nowMs - _LastSendMs >= SendIntervalMs)
                {
                    _LastSendMs = nowMs;
                    SendChanges(nowMs);
                }
                Thread.Sleep(TickIntervalMs);
            }
            if (_GameServer != null)
            {
                _GameServer.Disconnect();
            }
        }

        /// <summary>Makes StartGameLoop return.</summary>
        public void Terminate()
        {
            _IsTerminated = true;
        }

        #endregion

        #region Clients

        /// <summary>
        /// A client joins, not on a side. The host's client is the administrator: the Steam server
        /// gives it 1, and the TCP server numbers its clients from 1, the host's connecting first.
        /// </summary>
        void OnClientAdded(int clientId)
        {
            var player = new Player
            {
                Name = "Player " + clientId,
                TcpPlayerIndex = clientId,
                IsAdministrator = clientId == 1
            };
            _LobbyPlayers.Add(player);
            if (ClientAdded != null)
            {
                ClientAdded(clientId);
            }
            SendGameInfo();
            SendPlayerInfo(player);
        }

        void OnClientRemoved(int clientId)
        {
            Player player = GetPlayerByClientId(clientId);
            if (player != null)
            {
                _LobbyPlayers.Remove(player);
                _LastSentPlayerInfos.Remove(player);
                player.TcpPlayerIndex = 0;
                player.IsClientReady = false;
                player.IsComputerPlayer = true;
            }
            if (ClientRemoved != null)
            {
                ClientRemoved(clientId);
            }
            SendGameInfo();
        }

        void OnConnectionStatusChanged(ConnectionStatusEnum status)
        {
            if (ConnectionStatusChanged != null)
            {
                ConnectionStatusChanged(status);
            }
        }

        void OnDataReceived(int clientId, IMarshallable data)
        {
            if (ServerDataReceived != null)
            {
                ServerDataReceived(clientId, data);
            }
            Player player = GetPlayerByClientId(clientId);
            if (player == null)
            {
                return;
            }
            if (data is GameControlRequest)
            {
                HandleGameControlRequest(player, (GameControlRequest)data);
            }
            else if (data is UnitOrder)
            {
                HandleUnitOrder(player, (UnitOrder)data);
            }
            else if (data is MessageInfo)
            {
                HandleChatMessage(player, (MessageInfo)data);
            }
        }

        Player GetPlayerByClientId(int clientId)
        {
            return HumanPlayers.FirstOrDefault(p => p.TcpPlayerIndex == clientId);
        }

        #endregion

        #region Sending

        void SendToClient(Player player, IMarshallable message)
        {
            if (_GameServer != null && player.TcpPlayerIndex > 0)
            {
                _GameServer.Send(player.TcpPlayerIndex, message);
            }
        }

        GameInfo GetGameInfo()
        {
            return new GameInfo
            {
                ScenarioId = CurrentScenario == null ? null : CurrentScenario.Id,
                CampaignId = CampaignId,
                SkillLevel = SkillLevel,
                Players = HumanPlayers.Select(p => p.GetPlayerInfo()).ToList(),
                IsGamePlayStarted = IsGamePlayStarted,
                RealTimeCompressionFactor = RealTimeCompressionFactor,
                GameStartTime = new NWDateTime(GameStartTime),
                GameCurrentTime = new NWDateTime(GameCurrentTime),
                MinNonComputerPlayersToStartGame = MinNonComputerPlayersToStartGame
            };
        }

        /// <summary>
        /// Sends the game info to every client once a scenario is loaded: one without a scenario
        /// would take away the one a client is selecting or loading.
        /// </summary>
        void SendGameInfo()
        {
            if (CurrentScenario == null)
            {
                return;
            }
            _LastGameInfoMs = GameEngineTimeMs;
            GameInfo gameInfo = GetGameInfo();
            foreach (Player player in HumanPlayers)
            {
                SendToClient(player, gameInfo);
            }
        }

        void SendPlayerInfo(Player player)
        {
            PlayerInfo playerInfo = player.GetPlayerInfo();
            _LastSentPlayerInfos[player] = _CommsMarshaller.SerializeObjectForSending(playerInfo);
            SendToClient(player, playerInfo);
        }

        /// <summary>
        /// Sends each client whose game view is loaded what changed of its player: units (a moving
        /// unit its position only), groups, detections, the messages for it, and its player info;
        /// every client gets the game info now and then. Computer players' messages are dropped.
        /// </summary>
        void SendChanges(long nowMs)
        {
            foreach (Player player in Players.Concat(_LobbyPlayers).ToList())
            {
                if (player.TcpPlayerIndex == 0 || !player.IsClientReady)
                {
                    player.MessagesToSend.Clear();
                    continue;
                }

                foreach (BaseUnit unit in player.Units.Where(u => u.DirtySetting != DirtyStatus.Clean))
                {
                    if (unit.Position != null)
                    {
                        SendToClient(player, unit.DirtySetting == DirtyStatus.Movement ? unit.GetPositionInfo() : unit.GetBaseUnitInfo());
                    }
                    unit.SetDirty(DirtyStatus.Clean);
                }
                foreach (Group group in player.Groups.Where(g => g.DirtySetting != DirtyStatus.Clean))
                {
                    SendToClient(player, group.GetGroupInfo());
                    group.DirtySetting = DirtyStatus.Clean;
                }
                foreach (DetectedUnit detectedUnit in player.DetectedUnits.Where(d => d.DirtySetting != DirtyStatus.Clean))
                {
                    if (detectedUnit.DirtySetting == DirtyStatus.Movement && detectedUnit.Position != null)
                    {
                        PositionInfo position = detectedUnit.Position.GetPositionInfo();
                        position.UnitId = detectedUnit.Id;
                        position.IsDetection = true;
                        position.ActualSpeedKph = (float)detectedUnit.RefersToUnit.ActualSpeedKph;
                        SendToClient(player, position);
                    }
                    else
                    {
                        SendToClient(player, detectedUnit.GetDetectedUnitInfo());
                    }
                    detectedUnit.SetDirty(DirtyStatus.Clean);
                }
                foreach (DetectedGroup detectedGroup in player.DetectedGroups.Where(g => g.DirtySetting != DirtyStatus.Clean))
                {
                    SendToClient(player, detectedGroup.GetDetectedGroupInfo());
                    detectedGroup.DirtySetting = DirtyStatus.Clean;
                }

                List<IMarshallable> messages = player.MessagesToSend.ToList();
                player.MessagesToSend.Clear();
                foreach (IMarshallable message in messages)
                {
                    SendToClient(player, message);
                    ChangeTimeCompressionOn(player, message);
                }

                byte[] playerInfo;
                if (!_LastSentPlayerInfos.TryGetValue(player, out playerInfo) ||
                    !playerInfo.SequenceEqual(_CommsMarshaller.SerializeObjectForSending(player.GetPlayerInfo())))
                {
                    SendPlayerInfo(player);
                }
            }
            if (nowMs - _LastGameInfoMs >= GameInfoIntervalMs)
            {
                SendGameInfo();
            }
        }

        /// <summary>
        /// In a game of one person, slows the time to the compression the player chose for new
        /// detections, battle reports or units without orders, when it asked for that.
        /// </summary>
        void ChangeTimeCompressionOn(Player player, IMarshallable message)
        {
            if (IsMultiplayer)
            {
                return;
            }
            var gameStateInfo = message as GameStateInfo;
            int compression = 0;
            if (message is BattleDamageReport && player.IsAutomaticallyChangingTimeOnBattleReport)
            {
                compression = player.TimeCompressionOnBattleReport;
            }
            else if (gameStateInfo != null && player.IsAutomaticallyChangingTimeOnDetection &&
                     (gameStateInfo.InfoType == GameStateInfoType.RadarDetection || gameStateInfo.InfoType == GameStateInfoType.SonarActiveDetection ||
                      gameStateInfo.InfoType == GameStateInfoType.SonarPassiveDetection))
            {
                compression = player.TimeCompressionOnDetection;
            }
            else if (gameStateInfo != null && player.IsAutomaticallyChangingTimeOnNoOrder && gameStateInfo.InfoType == GameStateInfoType.PlayerPlatformHasNoOrders)
            {
                compression = player.TimeCompressionOnNoOrder;
            }
            if (compression > 0 && RealTimeCompressionFactor > compression)
            {
                RealTimeCompressionFactor = compression;
                SendGameInfo();
            }
        }

        #endregion
    }
}
