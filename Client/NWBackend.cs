/*
 * Starts and stops the one match this client hosts. Start sets the terrain and log folders, resets
 * shared game data, builds either a Steam-backed or a plain game, wires its events, then runs its
 * game loop on a high-priority background thread. Stop tells the shared game manager to terminate,
 * waits for that thread to end, reports the final state and clears everything. All state is
 * static, so only one match exists at a time, and Start must come before Stop.
 */
using UnityEngine;

using System;

using System.Threading;

using RALRENOR.NavalWar.NWData;
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWData.Util;

using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.GameConstants;

public static class NWBackend
{
    static Thread _gameThread;
    static bool m_bUseSteam = false;

    /// <summary>
    /// Set to Disconnected on Start and Stop, and otherwise updated from the game's status-changed
    /// event.
    /// </summary>
    public static ConnectionStatusEnum ConnectionStatus { get; private set; }

    public static void Start(int playerCount)
    {
        ConnectionStatus = ConnectionStatusEnum.Disconnected;

        // The editor reads terrain from AssetsRaw next to the project's Assets folder, while a
        // built player reads it from Data under the application path.
        if (Application.isEditor)
            TerrainReader.TerrainFilePath = Application.dataPath + "/../AssetsRaw/Terrain";
        else
            TerrainReader.TerrainFilePath = GameManager.GetApplicationPath() + "/Data/Terrain";

        string logPath = GameManager.GetUserDataPath() + "/Logs";
        if (!System.IO.Directory.Exists(logPath)) System.IO.Directory.CreateDirectory(logPath);
        RALRENOR.NavalWar.NWData.Logger.LogDir = logPath;
        RALRENOR.NavalWar.NWComms.Logger.LogDir = logPath;

        // Steam is used only when the SteamAPI singleton exists, is enabled and has Steam
        // networking turned on.
        m_bUseSteam = UnitySingleton<SteamAPI>.Instance != null && UnitySingleton<SteamAPI>.Instance.enabled == true &&
                        UnitySingleton<SteamAPI>.Instance.UseSteamNetworking;

        RALRENOR.NavalWar.NWData.GameManager.Instance.ResetAll();
        RALRENOR.NavalWar.NWData.GameManager.Instance.GameData.InitAllData();
        
        _game = m_bUseSteam ? new NWSteamGame() : new Game();
        _game.GameName = "nwac";
        _game.ClientAdded += game_ClientAdded;
        _game.ClientRemoved += game_ClientRemoved;
        _game.ConnectionStatusChanged += game_ConnectionStatusChanged;
        _game.ServerDataReceived += _game_ServerDataReceived;
        _game.IsNetworkEnabled = true;
        _game.MinNonComputerPlayersToStartGame = playerCount;
        _game.MaxNonComputerPlayers = playerCount;              
        // The game is registered with the data-layer manager before the thread starts, so the
        // TerminateGame call in Stop can reach it.
        RALRENOR.NavalWar.NWData.GameManager.Instance.SetGame(_game);              
        
        ReportGameInfo(_game);

        _gameThread = new Thread(MainLoop);
        _gameThread.IsBackground = true;
        _gameThread.Priority = System.Threading.ThreadPriority.Highest;
        // Start then spins until the thread reports alive, so it returns only once the loop thread
        // is running.
        _gameThread.Start();
        while (!_gameThread.IsAlive) ;
    }
    
    public static void Stop()
    {
        // _game being non-null marks a running match, so a second Stop, or a Stop without a Start,
        // does nothing.
        if (_game != null)
        {
            RALRENOR.NavalWar.NWData.GameManager.Instance.TerminateGame();
            
            // Busy-waits on the calling thread until MainLoop returns from StartGameLoop.
            while (_gameThread.IsAlive)
            { };

            ReportConsoleAndLog("*** Game Over! ***");
            ReportGameInfo(_game);

            // The reset comes after the report, so the final players and units are logged before
            // they are cleared.
            RALRENOR.NavalWar.NWData.GameManager.Instance.ResetAll();
            
            _game = null;
            ConnectionStatus = ConnectionStatusEnum.Disconnected;
        }
    }
    
    #region Event Handling
    
    static void MainLoop()
    {
        _game.StartGameLoop();
    }
    
    static void _game_ServerDataReceived(int clientID, IMarshallable dataReceived)
    {
        ReportConsoleAndLog("ServerDataReceived. ClientId=" + clientID + "  DataReceived=" + dataReceived.ObjectTypeToken);
    }
    static void game_ConnectionStatusChanged(ConnectionStatusEnum status)
    {
        ReportConsoleAndLog("Status changed. Status=" + status );
        // This handler only logs and stores the new status; the other handlers only log.
        ConnectionStatus = status;
    }
    static void game_ClientAdded(int clientId)
    {
        ReportConsoleAndLog("NWBackend: New connection. Id=" + clientId);
    }

    static void game_ClientRemoved(int clientId)
    {
        ReportConsoleAndLog("NWBackend: Client disconnected. Id=" + clientId);
    }

    static void ReportGameInfo(Game game)
    {
        ReportConsoleAndLog(String.Format(" *** Game: [{0}] {1}  Player Count: {2}   Tick: {3}",
            game.Id, game.GameName, game.Players.Count, game.GameEngineTimeMs));

        foreach (Player player in game.Players)
        {
            ReportPlayerInfo(player);
        }
    }
    
    static void ReportPlayerInfo(Player player)
    {
        ReportConsoleAndLog("Player: " + player.ToLongString());

        foreach (var unit in player.Units)
        {
            ReportConsoleAndLog(unit.ToLongString());
        }
    }
    
    static void ReportConsoleAndLog(string info)
    {

    }

    #endregion

    static Game _game = null;
}
