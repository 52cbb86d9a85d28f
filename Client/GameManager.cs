/*
 * Holds the client's view of the running game: the server-sent GameInfo and PlayerInfo, the client
 * game state, a local game clock, and runtime-added unit, weapon and sensor classes and scenarios
 * layered over the shared GameData. Assigning GameInfo, PlayerInfo or GameState drives state
 * changes, such as GameActive once gameplay starts and GameWon or GameLost from the player's
 * flags, and raises events for the GUI. HandleGameStateInfo and HandleBattleDamageReport take
 * incoming messages, look units up in UnitManager, post text to MessageManager, update GameStats
 * and remove destroyed units. Loading, pausing, quitting, retrying and continuing go through
 * NetworkManager and scene loads, and QuitGame always ends in Reset, which clears the other
 * managers and all session data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using RALRENOR.NavalWar.NWData.GamePlay;

/// <summary>
/// Manage local game (contains game info).
/// This class should never be directly instanciated. Use UnitySingleton<GameManager> to get or create manager instance.
/// </summary>
[AddComponentMenu("Manager/Game Manager")]
public class GameManager : UnitySingleton<GameManager>
{
  #region Internal data
  /// <summary>
  /// Backing state for GameState; change it only through the property so input enabling, the
  /// network notification and OnGameStateChanged all happen.
  /// </summary>
  EClientGameState _GameState;
  /// <summary>
  /// Null when no game is set. The CurrentScenarioId setter, LoadScenario and LoadCampaign write
  /// into this object directly, so those writes raise no events.
  /// </summary>
  GameInfo _GameInfo = null;
  PlayerInfo _PlayerInfo = null;
  /// <summary>
  /// Last non-zero time compression factor. PauseGame saves into it, the GUI branch of the
  /// RealTimeCompressionFactor setter refreshes it, and ResumeGame restores from it.
  /// </summary>
  int _CurrentTimeCompressionFactor;
  /// <summary>
  /// Classes added through AddUnitClass. Lookups only reach them after GameData has no match for
  /// the id. Reset clears them.
  /// </summary>
  readonly List<UnitClass> _customUnitClasses = new List<UnitClass>();
  readonly List<WeaponClass> _customWeaponClasses = new List<WeaponClass>();
  readonly List<SensorClass> _customSensorClasses = new List<SensorClass>();
  /// <summary>
  /// Scenarios added through AddScenario. The Scenarios property appends them after the built-in
  /// ones.
  /// </summary>
  readonly List<GameScenario> _customScenarios = new List<GameScenario>();
  #endregion

  #region Events

  /// <summary>
  /// Every event below is checked for null before it is raised, so having no subscriber is fine.
  /// </summary>
  public delegate void GameInfoHandler(GameInfo info);
  public event GameInfoHandler OnGameInfoUpdated;

  public delegate void PlayerInfoHandler(PlayerInfo info);
  public event PlayerInfoHandler OnPlayerInfoUpdated;

  public delegate void TimeCompressionChangedHandler(int compression);
  public event TimeCompressionChangedHandler OnTimeCompressionChanged;

  public delegate void PlayerListHandler(List<PlayerInfo> players);
  public event PlayerListHandler OnPlayerListUpdated;

  public delegate void GameScenarioHandler(GameScenario scenario);
  /// <summary>
  /// Raised only from the GameInfo setter, and only when the scenario id differs from the one held
  /// before the assignment.
  /// </summary>
  public event GameScenarioHandler OnScenarioChanged;

  /// <summary>
  /// Raised after the state-specific side effects in the GameState setter have run.
  /// </summary>
  public delegate void GameStateHandler(EClientGameState newState);
  public event GameStateHandler OnGameStateChanged;

  public delegate void GameStateInfoHandler(GameStateInfo info);
  /// <summary>
  /// Raised before HandleGameStateInfo dispatches the message, so subscribers see every info type,
  /// including those the switch ignores.
  /// </summary>
  public event GameStateInfoHandler OnGameStateInfoReceived;

  public delegate void BattleDamageReportHandler(BattleDamageReport report);
  /// <summary>
  /// Raised only while PlayerInfo is set, because HandleBattleDamageReport ignores reports
  /// otherwise.
  /// </summary>
  public event BattleDamageReportHandler OnBattleDamageReportReceived;

  public delegate void BaseUnitHandler(BaseUnit unit);
  /// <summary>
  /// OnTargetDestroyed carries detected enemy units from TargetDestroyed. OnUnitLost carries the
  /// player's own units from UnitLost.
  /// </summary>
  public event BaseUnitHandler OnTargetDestroyed;
  public event BaseUnitHandler OnUnitLost;

  #endregion

  #region Properties

  public EClientGameState GameState
  {
    get { return _GameState; }
    set
    {
      // Assigning the current state again does nothing: input is not changed and no event is
      // raised.
      if (_GameState != value)
      {
        _GameState = value;
        // Menu turns game input off and GameActive turns it on. WaitingToStartGame tells the
        // network layer the game scene is loaded. GameWon, GameLost and GameExiting only raise the
        // event and leave input as it was.
        switch (_GameState)
        {
          case EClientGameState.Menu:
          {
            InputManager.Instance.SetGameInputEnabled(false);
          }
          break;

          case EClientGameState.GameActive:
          {
            InputManager.Instance.SetGameInputEnabled(true);
          }
          break;

          case EClientGameState.WaitingToStartGame:
          {
            NetworkManager.Instance.GameSceneLoaded();
          }
          break;
        }
        if (OnGameStateChanged != null)
        {
          OnGameStateChanged(_GameState);
        }
      }
    }
  }

  public bool IsGameStarted
  {
    get
    {
      // Won and lost count as started. This stops a later GameInfo update with IsGamePlayStarted
      // from switching a finished game back to GameActive.
      return (GameState == EClientGameState.GameActive || GameState == EClientGameState.GameWon || GameState == EClientGameState.GameLost);
    }
  }

  public GameInfo GameInfo
  {
    get { return _GameInfo; }
    set
    {
      // Assigning the same object again skips all derived updates and events.
      if (_GameInfo != value)
      {
        // Both values are read through _GameInfo, so they have to be captured before the field is
        // replaced.
        var oldPlayerCount = this.PlayerCount;
        var oldScenarioId = this.CurrentScenarioId;
        _GameInfo = value;
        if (_GameInfo != null)
        {
          // The first info showing gameplay as started moves the client to GameActive, which
          // enables game input.
          if (_GameInfo.IsGamePlayStarted == true && IsGameStarted == false)
          {
            GameState = EClientGameState.GameActive;
          }
          else if (IsGameStarted == true && _GameInfo.IsGamePlayStarted == false)
          {
            /* Abnormal close of the game (e.g. crash) => Retry Or Continue ? */
          }
          // _GameInfo already holds the new factor, so for a whole-number factor the setter's
          // comparison matches. It then takes the GUI branch and does not send a new time
          // compression order.
          RealTimeCompressionFactor = (int)_GameInfo.RealTimeCompressionFactor;
          // Fires only on a change in count. Swapping one player for another keeps the count (2 →
          // 2) and raises nothing. A first info with zero players after none also raises nothing.
          if (oldPlayerCount != _GameInfo.Players.Count)
          {
            if (OnPlayerListUpdated != null)
            {
              OnPlayerListUpdated(_GameInfo.Players);
            }
          }
          // Re-syncs the local clock to the server on every update. Update advances it between
          // updates.
          GameCurrentTime = _GameInfo.GameCurrentTime.GetDateTime();
          GameStartTime = _GameInfo.GameStartTime.GetDateTime();
          // A first info with a scenario fires this, because the old id was null. If LoadScenario
          // already wrote the same id locally, the old and new ids match and the event is not
          // raised.
          if (oldScenarioId != this.CurrentScenarioId)
          {
            if (OnScenarioChanged != null)
            {
              OnScenarioChanged(this.CurrentScenario);
            }
          }
        }
        else
        {
          // With no game info, both times fall back to the default DateTime.
          GameCurrentTime = new DateTime();
          GameStartTime = new DateTime();
        }
        // Raised last, for both null and non-null info, after the state, player-list and scenario
        // events.
        if (OnGameInfoUpdated != null)
        {
          OnGameInfoUpdated(_GameInfo);
        }
      }
    }
  }

  public PlayerInfo PlayerInfo
  {
    get { return _PlayerInfo; }
    set
    {
      // True only on the first assignment after PlayerInfo was null. Reset nulls it, so the setup
      // below runs once per session.
      var addedPlayerInfo = (_PlayerInfo == null && value != null);
      _PlayerInfo = value;
      if (_PlayerInfo != null)
      {
        // Won or lost is applied only from GameActive, and won is checked before lost.
        if (GameState == EClientGameState.GameActive)
        {
          if (_PlayerInfo.HasPlayerWonGame == true)
          {
            GameState = EClientGameState.GameWon;
          }
          else if (_PlayerInfo.HasPlayerLostGame == true)
          {
            GameState = EClientGameState.GameLost;
          }
        }
      }
      // On the first PlayerInfo, the local user id and name go to the network layer. Stored
      // mission preferences then go to OrderManager, and the server-sent player values are the
      // defaults for keys that were never stored.
      if (addedPlayerInfo == true)
      {
        NetworkManager.Instance.SelectUser(this.GetLocalUserId());
        NetworkManager.Instance.SetPlayerName(this.GetLocalPlayerName());

        // Example: with no stored AutomaticTimeCompressionOnDetection key, the player's
        // IsAutomaticallyChangingTimeOnDetection value is used.
        var automaticActionChanged = PreviewLabs.PlayerPrefs.GetBool("Mission/AutomaticTimeCompressionOnDetection", _PlayerInfo.IsAutomaticallyChangingTimeOnDetection);
        var timeChanged = PreviewLabs.PlayerPrefs.GetInt("Mission/TimeCompressionOnDetection", (int)_PlayerInfo.TimeCompressionOnDetection);
        OrderManager.Instance.SetAutomaticTimeCompressionOnDetection(automaticActionChanged, timeChanged);

        var automaticActionReport = PreviewLabs.PlayerPrefs.GetBool("Mission/AutomaticTimeCompressionOnBattleReport", _PlayerInfo.IsAutomaticallyChangingTimeOnBattleReport);
        var timeReport = PreviewLabs.PlayerPrefs.GetInt("Mission/TimeCompressionOnBattleReport", (int)_PlayerInfo.TimeCompressionOnBattleReport);
        OrderManager.Instance.SetAutomaticTimeCompressionOnBattleReport(automaticActionReport, timeReport);

        var automaticActionNoOrder = PreviewLabs.PlayerPrefs.GetBool("Mission/AutomaticTimeCompressionOnNoOrder", _PlayerInfo.IsAutomaticallyChangingTimeOnNoOrder);
        var timeNoOrder = PreviewLabs.PlayerPrefs.GetInt("Mission/TimeCompressionOnNoOrder", (int)_PlayerInfo.TimeCompressionOnNoOrder);
        OrderManager.Instance.SetAutomaticTimeCompressionOnNoOrder(automaticActionNoOrder, timeNoOrder);

        // Weapon orders have no server default and are applied only when a value was stored.
        // Enum.Parse throws if the stored text is not a WeaponOrders name.
        if (PreviewLabs.PlayerPrefs.HasKey("Mission/WeaponOrders"))
        {
          var weaponOrders = (GameConstants.WeaponOrders)Enum.Parse(typeof(GameConstants.WeaponOrders), PreviewLabs.PlayerPrefs.GetString("Mission/WeaponOrders"));
          OrderManager.Instance.SetGlobalWeaponOrders(weaponOrders, true);
        }

        var treatAsHostile = PreviewLabs.PlayerPrefs.GetBool("Mission/TreatDetectionsAsHostile", _PlayerInfo.IsAllUnknownContactsHostile);
        OrderManager.Instance.SetDefaultFoFDesignation(treatAsHostile);

        var evasionChanged = PreviewLabs.PlayerPrefs.GetBool("Mission/AutomaticEvasion", _PlayerInfo.IsAutomaticallyEvadingAttacks);
        OrderManager.Instance.SetAutomaticEvasionStatus(evasionChanged);

        var activeSensorChanged = PreviewLabs.PlayerPrefs.GetBool("Mission/AutomaticActiveSensorResponse", _PlayerInfo.IsAutomaticallyRespondingToActiveSensor);
        OrderManager.Instance.SetAutomaticActiveSensorResponse(activeSensorChanged);
      }

      // Raised on every assignment, including null and the same object, because this setter has no
      // equality check.
      if (OnPlayerInfoUpdated != null)
      {
        OnPlayerInfoUpdated(_PlayerInfo);
      }
    }
  }

  public GameData GameData
  {
    get
    {
      // GameData belongs to the data-layer manager's singleton. Every lookup below reads that
      // shared instance.
      return RALRENOR.NavalWar.NWData.GameManager.Instance.GameData;
    }
  }

  /// <summary>
  /// Created in AwakeDone, and cleared through Reset.
  /// </summary>
  public GameStats GameStats { get; private set; }

  public bool IsAdministrator
  {
    get
    {
      if (_PlayerInfo != null)
      {
        return _PlayerInfo.IsAdministrator;
      }
      // Don't log error, as this can happen while exiting the game
      return true;
    }
  }

  public bool HasPlayerWonGame
  {
    get
    {
      if (_PlayerInfo != null)
      {
        return _PlayerInfo.HasPlayerWonGame;
      }
      return false;
    }
    // Creates an empty PlayerInfo when there is none. This does not go through the PlayerInfo
    // setter, so no event or first-player setup happens. QuitGame uses it.
    private set
    {
      if (_PlayerInfo == null)
      {
        _PlayerInfo = new PlayerInfo();
      }
      _PlayerInfo.HasPlayerWonGame = value;
    }
  }

  public bool HasPlayerLostGame
  {
    get
    {
      if (_PlayerInfo != null)
      {
        return _PlayerInfo.HasPlayerLostGame;
      }
      return false;
    }
    private set
    {
      if (_PlayerInfo == null)
      {
        _PlayerInfo = new PlayerInfo();
      }
      _PlayerInfo.HasPlayerLostGame = value;
    }
  }

  /// <summary>
  /// Defaults to false when no PlayerInfo is set.
  /// </summary>
  public bool IsPlayerPermittedToOpenFire
  {
    get
    {
      if (_PlayerInfo != null)
      {
        return _PlayerInfo.IsPlayerPermittedToOpenFire;
      }
      return false;
    }
  }

  public string PlayerName
  {
    get
    {
      if (_PlayerInfo != null)
      {
        return _PlayerInfo.Name;
      }
      return string.Empty;
    }
  }

  public string PlayerCountryId
  {
    get
    {
      // The country comes from the local player's entry in the scenario. It is an empty string
      // when there is no scenario, no player info or no matching entry.
      GameScenarioPlayer p = LocalGameScenarioPlayer;
      if (p != null)
      {
        return p.CountryId;
      }
      return string.Empty;
    }
  }

  public GameScenarioPlayer LocalGameScenarioPlayer
  {
    get
    {
      if (CurrentScenario != null && _PlayerInfo != null)
      {
        // Matches the player's ScenarioPlayerId against the scenario's playable players. Returns
        // null if nothing matches.
        return CurrentScenario.GetPlayablePlayers().Find(p => p.Id == _PlayerInfo.ScenarioPlayerId);
      }
      return null;
    }
  }

  public bool IsMultiplayer
  {
    get
    {
      // A game counts as multiplayer when it needs more than one non-computer player to start.
      // PauseGame refuses to pause such games.
      return (_GameInfo != null && _GameInfo.MinNonComputerPlayersToStartGame > 1);
    }
  }

  public int PlayerCount
  {
    get
    {
      if (_GameInfo != null)
      {
        return _GameInfo.Players.Count;
      }
      return 0;
    }
  }

  public IList<GameScenario> Scenarios
  {
    get
    {
      // With custom scenarios present, returns a new list of the built-in scenarios followed by
      // the custom ones. Otherwise it returns GameData's own list.
      if (_customScenarios.Count > 0)
      {
        var list = new List<GameScenario>(GameData.Scenarios);
        list.AddRange(_customScenarios);
        return list;
      }
      return GameData.Scenarios;
    }
  }

  public IList<Formation> Formations
  {
    get
    {
      return GameData.Formations;
    }
  }

  public IList<Campaign> Campaigns
  {
    get
    {
      return GameData.Campaigns;
    }
  }

  public GameScenario CurrentScenario
  {
    get
    {
      // Resolved through GetScenario, so custom scenarios are found as well. Null when no scenario
      // id is set.
      return GetScenario(this.CurrentScenarioId);
    }
  }

  public string CurrentScenarioId
  {
    get
    {
      if (_GameInfo != null)
      {
        return _GameInfo.ScenarioId;
      }
      return null;
    }
    // Creates GameInfo if needed and writes the id directly. No scenario or info events are
    // raised.
    set
    {
      if (_GameInfo == null)
      {
        _GameInfo = new GameInfo();
      }
      _GameInfo.ScenarioId = value;
    }
  }

  public Campaign CurrentCampaign
  {
    get
    {
      // Null for a game outside a campaign, meaning an empty or missing CampaignId.
      if (_GameInfo != null && string.IsNullOrEmpty(_GameInfo.CampaignId) == false)
      {
        return GameData.GetCampaignById(_GameInfo.CampaignId);
      }
      return null;
    }
  }

  public CampaignScenario CurrentCampaignScenario
  {
    get
    {
      if (CurrentCampaign != null)
      {
        // Finds the campaign entry whose ScenarioId equals the current scenario. Null when the
        // scenario is not part of the campaign.
        return CurrentCampaign.CampaignScenarios.Find(c => c.ScenarioId == this.CurrentScenarioId);
      }
      return null;
    }
  }

  public int CurrentSkillLevel
  {
    get
    {
      if (_GameInfo != null)
      {
        return _GameInfo.SkillLevel;
      }
      // -1 stands for "no game info". LoadScenario uses the same -1 to mean "leave the skill level
      // unchanged".
      return -1;
    }
  }

  /// <summary>
  /// Set from each GameInfo and advanced every frame in Update.
  /// </summary>
  public DateTime GameCurrentTime { get; private set; }
  public DateTime GameStartTime { get; private set; }

  public int RealTimeCompressionFactor
  {
    get
    {
      if (_GameInfo != null)
      {
        return (int)_GameInfo.RealTimeCompressionFactor;
      }
      return 0;
    }
    set
    {
      // When game info exists and the factor differs, only a time compression order is sent. The
      // local value and GUI catch up when the server's next GameInfo arrives. Otherwise, with a
      // GUI subscriber, the value is shown at once. Example: Reset assigns 1 with no game info,
      // which takes this second branch.
      if (_GameInfo != null && _GameInfo.RealTimeCompressionFactor != value)
      {
        OrderManager.Instance.SetTimeCompression(value);
      }
      // Even if this is not a local update, fire event to update gui
      else if (OnTimeCompressionChanged != null)
      {
        // Zero, meaning paused, is not stored, so ResumeGame can go back to the factor used before
        // the pause.
        if (value != 0)
        {
          _CurrentTimeCompressionFactor = value;
        }
        OnTimeCompressionChanged(value);
      }
    }
  }

  public bool IsPaused
  {
    get
    {
      // Paused means factor 0. With no game info the factor reads 0, so IsPaused is also true
      // then.
      return (RealTimeCompressionFactor == 0);
    }
  }

  /// <summary>
  /// Static, so it survives Reset and is shared across manager instances.
  /// </summary>
  public static bool IsDemo
  {
    get;
    set;
  }

  /// <summary>
  /// Set once by ExitToDesktop and never cleared. It keeps a second exit request from running the
  /// quit sequence again.
  /// </summary>
  public static bool IsExiting
  {
    get;
    private set;
  }

  #endregion

  #region Base class events

  /// <summary>
  /// Cuts Application.dataPath at its last "/" to get the folder that contains the data folder.
  /// </summary>
  public static string GetApplicationPath()
  {
    // Added to load reference data from the PC hard drive. 
    return Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/"));
  }

  public static string GetDefaultDataRootName()
  {
    // Uses backslash separators and is appended directly to a root path, so it carries its own
    // leading separator.
    return "\\BattleSets";
  }

  public static string GetDefaultDataRootPath()
  {
    // Built from the process's current directory, not from GetApplicationPath.
    return  System.Environment.CurrentDirectory + GetDefaultDataRootName();
  }

  public static string GetDefaultDataPath()
  {
    return GetDefaultDataRootPath() + "\\NWAC";
  }

  public static string GetUserDataPath()
  {
    // A fixed folder under My Documents. Editor runs get an extra "\Editor" subfolder so their
    // user data stays apart from built runs.
    var path = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\My Games\\Naval War Arctic Circle";
    if (Application.isEditor == true)
    {
      path = path + "\\Editor";
    }
    return path;
  }

  /// <summary>
  /// GameStats has to exist before Start, because Reset calls GameStats.Reset. The serialization
  /// folders are set here from the default data path and the user data path.
  /// </summary>
  protected override void AwakeDone()
  {
    GameCurrentTime = new DateTime();
    GameStats = new GameStats();
    SerializationHelper.SetDataFolder(GetDefaultDataPath());
    SerializationHelper.SetUserDataFolder(GetUserDataPath());
  }

  // Use this for initialization
  void Start()
  {
    // Begins with a full Reset so that no earlier session state remains.
    Reset();
  }

  // Update is called once per frame
  void Update()
  {
    if (GameInfo != null)
    {
      // Advances the game clock by frame time multiplied by compression. Example: a 0.02 s frame
      // at factor 10 adds 0.2 s of game time. At factor 0 (paused) the clock stays still.
      GameCurrentTime = GameCurrentTime.AddSeconds(Time.deltaTime * GameInfo.RealTimeCompressionFactor);
    }
  }

  protected override void OnDestroyDone()
  {
  }

  #endregion

  #region Public methods

  /// <summary>
  /// Each other manager is reset only if its instance exists. Then game and player info are nulled,
  /// which raises their events. GameInfo is nulled before the factor is set to 1, so that
  /// assignment takes the setter's GUI branch instead of sending an order.
  /// </summary>
  public void Reset()
  {
    if (FormationViewManager.Instance != null)
    {
      FormationViewManager.Instance.Reset();
    }
    if (GUIManager.Instance != null)
    {
      GUIManager.Instance.Reset();
    }
    if (MessageManager.Instance != null)
    {
      MessageManager.Instance.Reset();
    }
    if (OrderManager.Instance != null)
    {
      OrderManager.Instance.CurrentOrder = OrderManager.OrderType.None;
    }
    if (UnitManager.Instance != null)
    {
      UnitManager.Instance.Reset();
    }
    if (CoolViewManager.Instance != null)
    {
      CoolViewManager.Instance.Reset();
    }
    GameInfo = null;
    // Nulling PlayerInfo re-arms the first-assignment setup for the next session's player.
    PlayerInfo = null;
    RealTimeCompressionFactor = 1;
    _customScenarios.Clear();
    _customUnitClasses.Clear();
    _customWeaponClasses.Clear();
    _customSensorClasses.Clear();
    // Custom classes are cleared first, then the shared class data is initialised again.
    GameData.InitAllClassData();
    GameStats.Reset();
  }

  /// <summary>
  /// Adds the class only if its id resolves neither in GameData nor in the custom list. Returns
  /// false on a duplicate, so built-in classes can't be replaced.
  /// </summary>
  public bool AddUnitClass(UnitClass unitClass)
  {
    if (GetUnitClass(unitClass.Id) == null)
    {
      _customUnitClasses.Add(unitClass);
      return true;
    }
    return false;
  }

  public UnitClass GetUnitClass(string unitClassId)
  {
    // A null or empty id returns null without any lookup.
    if (string.IsNullOrEmpty(unitClassId) == true)
    {
      return null;
    }
    // GameData is searched before the custom list, so a custom class with a built-in id would
    // never be returned.
    UnitClass retVal = GameData.GetUnitClassById(unitClassId);
    if (retVal == null)
    {
      retVal = _customUnitClasses.Find(uc => uc.Id == unitClassId);
    }
    return retVal;
  }

  public Country GetCountry(string countryId)
  {
    return GameData.GetCountryById(countryId);
  }

  public Formation GetFormation(string formationId)
  {
    if (string.IsNullOrEmpty(formationId) == true)
    {
      return null;
    }
    return GameData.GetFormationById(formationId);
  }

  /// <summary>
  /// Same order as GetUnitClass: the empty-id check, then built-in scenarios, then custom ones.
  /// </summary>
  public GameScenario GetScenario(string scenarioId)
  {
    if (string.IsNullOrEmpty(scenarioId) == true)
    {
      return null;
    }
    GameScenario retVal = GameData.GetGameScenarioById(scenarioId);
    if (retVal == null)
    {
      retVal = _customScenarios.Find(s => s.Id == scenarioId);
    }
    return retVal;
  }

  /// <summary>
  /// Rejects null and any id that already resolves, built-in or custom.
  /// </summary>
  public bool AddScenario(GameScenario scenario)
  {
    if (scenario != null && GetScenario(scenario.Id) == null)
    {
      _customScenarios.Add(scenario);
      return true;
    }
    return false;
  }

  public Campaign GetCampaign(string campaignId)
  {
    return GameData.GetCampaignById(campaignId);
  }

  public bool AddSensorClass(SensorClass sensorClass)
  {
    if (GetSensorClass(sensorClass.Id) == null)
    {
      _customSensorClasses.Add(sensorClass);
      return true;
    }
    return false;
  }

  /// <summary>
  /// Same built-in-then-custom lookup as the other class getters, used by AddSensorClass for its
  /// duplicate check.
  /// </summary>
  public SensorClass GetSensorClass(string sensorClassId)
  {
    SensorClass retVal = GameData.GetSensorClassById(sensorClassId);
    if (retVal == null)
    {
      retVal = _customSensorClasses.Find(s => s.Id == sensorClassId);
    }
    return retVal;
  }

  public bool AddWeaponClass(WeaponClass weaponClass)
  {
    if (GetWeaponClass(weaponClass.Id) == null)
    {
      _customWeaponClasses.Add(weaponClass);
      return true;
    }
    return false;
  }

  /// <summary>
  /// Weapon classes follow the same rules. HandleGameStateInfo and HandleBattleDamageReport use
  /// this getter to look up weapons named in messages.
  /// </summary>
  public WeaponClass GetWeaponClass(string weaponClassId)
  {
    if (string.IsNullOrEmpty(weaponClassId) == true)
    {
      return null;
    }
    WeaponClass retVal = GameData.GetWeaponClassById(weaponClassId);
    if (retVal == null)
    {
      retVal = _customWeaponClasses.Find(w => w.Id == weaponClassId);
    }
    return retVal;
  }

  public DialogCharacter GetDialogCharacter(string characterId)
  {
    if (string.IsNullOrEmpty(characterId) == true)
    {
      return null;
    }
    return GameData.GetDialogCharacterById(characterId); ;
  }

  public User GetUser(string userId)
  {
    return GameData.GetUserById(userId);
  }

  /// <summary>
  /// Get the local connected user from the game data users.
  /// </summary>
  /// <returns>the local connected user</returns>
  public User GetLocalUser()
  {
    return GetUser(this.GetLocalUserId());
  }

  /// <summary>
  /// Uses the SteamAPI player id when that instance exists. Otherwise it falls back to the hash
  /// code of the OS user name, written as a decimal string.
  /// </summary>
  public string GetLocalUserId()
  {
    if (SteamAPI.Instance != null)
    {
      return SteamAPI.Instance.GetLocalPlayerId().ToString();
    }
    return System.Environment.UserName.GetHashCode().ToString();
  }

  /// <summary>
  /// The fallback name is the OS user name itself, matching the fallback id above.
  /// </summary>
  public string GetLocalPlayerName()
  {
    if (SteamAPI.Instance != null)
    {
      return SteamAPI.Instance.GetLocalPlayerName();
    }
    return System.Environment.UserName;
  }

  /// <summary>
  /// Each overload funnels into the string version. An empty player id skips player selection, and
  /// skill level -1 keeps the current level.
  /// </summary>
  public void LoadScenario(GameScenario scenario)
  {
    LoadScenario(scenario, string.Empty);
  }

  public void LoadScenario(GameScenario scenario, string playerId)
  {
    LoadScenario(scenario, playerId, -1);
  }

  public void LoadScenario(GameScenario scenario, string playerId, int skillLevel)
  {
    LoadScenario(scenario.Id, playerId, skillLevel);
  }

  public void LoadScenario(string scenarioId)
  {
    LoadScenario(scenarioId, string.Empty, -1);
  }

  public void LoadScenario(string scenarioId, string playerId)
  {
    LoadScenario(scenarioId, playerId, -1);
  }

  public void LoadScenario(string scenarioId, string playerId, int skillLevel)
  {
    // Requires an existing connection. Without one it logs and returns without changing anything,
    // unlike LoadCampaign, which starts a server first.
    if (NetworkManager.Instance.IsConnected == false)
    {
      Debug.LogError("Not connected");
      return;
    }
    if (_GameInfo == null)
    {
      _GameInfo = new GameInfo();
    }
    // The id is written locally before the request, so CurrentScenarioId can be read before the
    // server answers.
    _GameInfo.ScenarioId = scenarioId;
    if (skillLevel != -1)
    {
      _GameInfo.SkillLevel = skillLevel;
    }
    // The skill level, including -1, is passed on unchanged. Player selection is sent only after
    // the scenario load request.
    NetworkManager.Instance.LoadScenario(scenarioId, skillLevel);
    if (string.IsNullOrEmpty(playerId) == false)
    {
      NetworkManager.Instance.SelectPlayer(playerId);
    }
  }

  /// <summary>
  /// Starts a server if not connected, then records and selects the campaign. The campaign is
  /// selected before the scenario is loaded.
  /// </summary>
  public void LoadCampaign(string campaignId, string scenarioId, string playerId, int skillLevel)
  {
    if (NetworkManager.Instance.IsConnected == false)
    {
      NetworkManager.Instance.StartServer(false);
    }
    if (_GameInfo == null)
    {
      _GameInfo = new GameInfo();
    }
    _GameInfo.CampaignId = campaignId;
    NetworkManager.Instance.SelectCampaign(campaignId);
    LoadScenario(scenarioId, playerId, skillLevel);
  }

  /// <summary>
  /// Always loads the scene named "Loading". Callers use it both to return to the menu and to enter
  /// the game.
  /// </summary>
  public void LoadMenuOrGameScene()
  {
    Application.LoadLevel("Loading");
  }

  public void PauseGame()
  {
    // Multiplayer games can't be paused from this client.
    if (IsMultiplayer == true)
    {
      return;
    }
    if (IsPaused == false)
    {
      // Saves the running factor, then asks for 0. Example: at factor 4, 4 is saved and an order
      // for 0 is sent, and ResumeGame later asks for 4 again.
      _CurrentTimeCompressionFactor = RealTimeCompressionFactor;
      RealTimeCompressionFactor = 0;
    }
  }

  public void ResumeGame()
  {
    // Acts only while paused, and restores whatever non-zero factor was last saved.
    if (IsPaused == true)
    {
      RealTimeCompressionFactor = _CurrentTimeCompressionFactor;
    }
  }

  public void QuitGame()
  {
    // Quitting an active game counts as a loss. The lost flag is set, creating a PlayerInfo if
    // needed, and GameLost is raised before GameExiting, so subscribers see both changes.
    if (GameState == EClientGameState.GameActive)
    {
      HasPlayerLostGame = true;
      GameState = EClientGameState.GameLost;
    }
    GameState = EClientGameState.GameExiting;
    // Disconnects before Reset, which clears game and player info and all custom data.
    NetworkManager.Instance.Disconnect();
    Reset();
  }

  public static void ExitToDesktop()
  {
    // Guards against re-entry. Only the first call quits.
    if (IsExiting == false)
    {
      IsExiting = true;
      if (UnitySingleton<GameManager>.Instance != null)
      {
        UnitySingleton<GameManager>.Instance.QuitGame();
      }
      // Demo builds show the DemoEnd scene instead of closing the application.
      if (GameManager.IsDemo == true)
      {
        Application.LoadLevel("DemoEnd");
      }
      else
      {
        Application.Quit();
      }
    }
  }

  /// <summary>
  /// With a manager present, quits the session and then loads the Loading scene. Without one, it
  /// loads that scene directly.
  /// </summary>
  public static void ExitToMenu()
  {
    if (UnitySingleton<GameManager>.Instance != null)
    {
      UnitySingleton<GameManager>.Instance.QuitGame();
      UnitySingleton<GameManager>.Instance.LoadMenuOrGameScene();
    }
    else
    {
      Application.LoadLevel("Loading");
    }
  }

  /// <summary>
  /// Campaign, scenario, skill level and scenario player are read before QuitGame, because Reset
  /// inside it clears the game and player info these values come from.
  /// </summary>
  public void RetryGame()
  {
    var campaign = CurrentCampaign;
    var scenario = CurrentCampaignScenario;
    var scenario2 = CurrentScenario;
    int skillLevel = CurrentSkillLevel;
    var player = LocalGameScenarioPlayer;
    QuitGame();
    // A fresh server is started, then the same setup is loaded again: through the campaign when
    // both campaign and campaign entry exist, otherwise as a plain scenario with the same scenario
    // player.
    NetworkManager.Instance.StartServer(false);
    if (campaign != null && scenario != null)
    {
      LoadCampaign(campaign.Id, scenario.ScenarioId, scenario.GameScenarioPlayerId, skillLevel);
    }
    else
    {
      LoadScenario(scenario2, player.Id, skillLevel);
    }
    LoadMenuOrGameScene();
  }

  /// <summary>
  /// Captures campaign progress and the win flag before QuitGame clears them. After a campaign win
  /// it moves to the next campaign scenario. Example: winning the entry at index 2 loads index 3.
  /// </summary>
  public void ContinueGame()
  {
    var campaign = CurrentCampaign;
    var scenario = CurrentCampaignScenario;
    int skillLevel = CurrentSkillLevel;
    bool hasWon = HasPlayerWonGame;
    QuitGame();
    if (hasWon == true && campaign != null && scenario != null)
    {
      // If the scenario is not in the campaign list, IndexOf returns -1 and the code falls through
      // to the menu path.
      var idx = campaign.CampaignScenarios.IndexOf(scenario);
      if (idx != -1)
      {
        // Demo builds stop at the entry at index 4 or later, which is the fifth scenario onward,
        // and show DemoEnd.
        if (IsDemo == true && idx >= 4)
        {
          Application.LoadLevel("DemoEnd");
          return;
        }
        ++idx;
        if (idx < campaign.CampaignScenarios.Count)
        {
          var nextScenario = campaign.CampaignScenarios[idx];
          LoadCampaign(campaign.Id, nextScenario.ScenarioId, nextScenario.GameScenarioPlayerId, skillLevel);
        }
        else
        {
          // After the last campaign scenario, the campaign's end news is handed to the news screen
          // and the News scene is loaded.
          iGUICode_News.News = campaign.EndNews;
          Application.LoadLevel("News");
          return;
        }
      }
    }
    // Reached after a loss, outside a campaign, or after LoadCampaign for the next scenario, which
    // then enters the Loading scene. Demo builds outside a campaign go to DemoEnd.
    if (IsDemo == true && campaign == null)
    {
      Application.LoadLevel("DemoEnd");
    }
    else
    {
      LoadMenuOrGameScene();
    }
  }

  /// <summary>
  /// Places a pooled map explosion at the unit's satellite-map position. It is sized to twice the x
  /// scale of the unit's visible icon, or of its group's visible icon. Example: icon scale 0.5
  /// gives size 1. If neither icon is visible, the emitter keeps the size it already has.
  /// </summary>
  internal void SpawnMapExplosion(BaseUnit unit)
  {
    // Nothing is spawned for a null unit or when SatelliteMapManager.MapExplosion is not set.
    if (unit != null && SatelliteMapManager.MapExplosion != null)
    {
      var pos = unit.SatMapPosition;
      var expl = ObjectPoolManager.Instance.GetObjectForType("MapExplosion", false);
      if (expl != null)
      {
        expl.transform.position = pos;
        expl.SetActiveRecursively(true);
        var emitter = expl.GetComponent<ParticleEmitter>();
        if (emitter != null)
        {
          if (unit.Graphics != null && unit.Graphics.IsSatMapIconVisible == true)
          {
            var size = unit.Graphics.SatMapIcon.transform.localScale.x * 2;
            emitter.maxSize = size;
            emitter.minSize = size;
          }
          else if (unit.Group != null && unit.Group.Graphics != null && unit.Group.Graphics.IsSatMapIconVisible == true)
          {
            var size = unit.Group.Graphics.SatMapIcon.transform.localScale.x * 2;
            emitter.maxSize = size;
            emitter.minSize = size;
          }
          if (unit.IsMissileOrTorpedo == true)
          {
            // Applied after the icon sizing. Example: icon scale 0.5 gives size 1, and a missile
            // or torpedo makes that 5.
            emitter.maxSize = emitter.minSize = emitter.maxSize * 5;
          }
        }
        StartCoroutine(expl.ResetEffect(0f, true));
      }
    }
  }

  /// <summary>
  /// Records a detected enemy kill in GameStats, then raises OnTargetDestroyed. A null unit is
  /// ignored, so callers can pass lookup results unchecked.
  /// </summary>
  void TargetDestroyed(DetectedUnit unit)
  {
    if (unit == null)
    {
      return;
    }
    GameStats.TargetDestroyed(unit);
    if (OnTargetDestroyed != null)
    {
      OnTargetDestroyed(unit);
    }
  }

  /// <summary>
  /// Records the loss of one of the player's own units, then raises OnUnitLost. A null unit is
  /// ignored.
  /// </summary>
  void UnitLost(BaseUnit unit)
  {
    if (unit == null)
    {
      return;
    }
    GameStats.UnitLost(unit);
    if (OnUnitLost != null)
    {
      OnUnitLost(unit);
    }
  }

  /// <summary>
  /// Id names the main unit, and SecondaryId names the related carrier, tanker or home base where
  /// one is used. Own units are found with GetPlayerUnit and enemy contacts with GetDetectedUnit.
  /// Unknown types fall to the error log in the default case.
  /// </summary>
  public void HandleGameStateInfo(GameStateInfo gameStateInfo)
  {
    if (OnGameStateInfoReceived != null)
    {
      OnGameStateInfoReceived(gameStateInfo);
    }
    var messageManager = MessageManager.Instance;
    var unitManager = UnitManager.Instance;
    switch (gameStateInfo.InfoType)
    {
      // The landed aircraft is removed even if its carrier can't be found. Only the message
      // depends on the carrier.
      case GameConstants.GameStateInfoType.AirUnitLanded:
        var unit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (unit != null)
        {
          var carrier = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
          if (carrier != null)
          {
            var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_LANDED"), carrier.Name), MessageType.UnitMessage, GameConstants.Priority.Low);
            message.From = carrier.Id;
            message.Body = unit.GetLabel();
            message.Icon = unit.GetUnitTypeIcon();
            message.Position = carrier.Position;
            messageManager.AddMessage(message);
          }
          unit.DestroyUnit(false);
        }
        else if (Debug.isDebugBuild == true)
        {
          Debug.LogError("Unable to find aircraft to remove");
        }
        break;
      // Here SecondaryId is the carrier, and Id is the aircraft looked up among the units that
      // carrier holds. That carried entry is removed once the aircraft is airborne.
      case GameConstants.GameStateInfoType.AirUnitTakenOff:
        var airUnit = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
        if (airUnit != null)
        {
          var carriedUnit = airUnit.GetCarriedUnit(gameStateInfo.Id);
          if (carriedUnit != null)
          {
            var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_TAKEOFF"), airUnit.Name), MessageType.UnitMessage, GameConstants.Priority.Low);
            message.From = carriedUnit.Id;
            message.Body = carriedUnit.GetLabel();
            message.Icon = carriedUnit.GetUnitTypeIcon();
            message.Position = airUnit.Position;
            messageManager.AddMessage(message);
            carriedUnit.DestroyUnit(false);
          }
        }
        break;
      // Missile and torpedo groups are dropped silently. Other groups get a high-priority message
      // before they are killed.
      case GameConstants.GameStateInfoType.DetectedGroupLost:
        var group = unitManager.GetDetectedGroup(gameStateInfo.Id);
        if (group != null)
        {
          if (group.IsMissileOrTorpedoGroup == false)
          {
            messageManager.CreateMessage(string.Format(Language.Get("EV_DETETION_GROUP_LOST"), group.Name), MessageType.LostGroupDetection, GameConstants.Priority.High);
          }
          group.Kill();
        }
        break;
      // A lost detected platform is removed with DestroyUnit(true), the same argument used for
      // confirmed destructions. A lost detection below uses false.
      case GameConstants.GameStateInfoType.DetectedPlatformLost:
        var detectedUnit = unitManager.GetDetectedUnit(gameStateInfo.Id);
        if (detectedUnit != null)
        {
          detectedUnit.DestroyUnit(true);
        }
        break;
      case GameConstants.GameStateInfoType.DetectionLost:
        var detectedObject = unitManager.GetDetectedUnit(gameStateInfo.Id);
        if (detectedObject != null)
        {
          if (detectedObject.IsMissileOrTorpedo == false)
          {
            messageManager.CreateMessage(string.Format(Language.Get("EV_DETECTION_LOST"), detectedObject.Name), MessageType.LostDetection, GameConstants.Priority.High);
          }
          detectedObject.DestroyUnit(false);
        }
        break;
      // Cases with an empty body are known types that need no client action. Listing them keeps
      // them out of the default error log.
      case GameConstants.GameStateInfoType.DetectionSensorTypeEliminated:
        break;
      // The firing unit is looked up among the player's units. Its cool-view graphics show a
      // missile launch when the named class is a Missile unit type, otherwise ship fire, repeated
      // Count times.
      case GameConstants.GameStateInfoType.DetectedHasFired:
        var firingUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        var firedWeaponClass = GetUnitClass(gameStateInfo.WeaponClassId);
        if (firingUnit != null)
        {
          var coolViewUnit = firingUnit.CoolViewGraphics;
          if (coolViewUnit != null)
          {
            coolViewUnit.Fire(firedWeaponClass != null && firedWeaponClass.UnitType == GameConstants.UnitType.Missile ? CoolViewUnitGraphics.FirePlatformType.PlayerMissile : CoolViewUnitGraphics.FirePlatformType.PlayerShip, gameStateInfo.Count, Vector3.zero, firingUnit.Class);
          }
        }
        break;
      // Same effect as above, but for a detected unit firing.
      case GameConstants.GameStateInfoType.DetectedHasFiredAtTarget:
        var firingUnit2 = unitManager.GetDetectedUnit(gameStateInfo.Id);
        var firedWeaponClass2 = GetUnitClass(gameStateInfo.WeaponClassId);
        if (firingUnit2 != null)
        {
          var coolViewUnit = firingUnit2.CoolViewGraphics;
          if (coolViewUnit != null)
          {
            coolViewUnit.Fire(firedWeaponClass2 != null && firedWeaponClass2.UnitType == GameConstants.UnitType.Missile ? CoolViewUnitGraphics.FirePlatformType.PlayerMissile : CoolViewUnitGraphics.FirePlatformType.PlayerShip, gameStateInfo.Count, Vector3.zero, firingUnit2.Class);
          }
        }
        break;
      case GameConstants.GameStateInfoType.DetectedUnknownContactHasBingo:
        break;
      // GameStats and OnUnitLost are updated before the message is built and before the unit is
      // destroyed, while the unit is still valid. Missile and torpedo losses get high priority,
      // others normal.
      case GameConstants.GameStateInfoType.PlayerPlatformLost:
        var lostUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (lostUnit != null)
        {
          UnitLost(lostUnit);
          var message = Message.CreateMessage(string.Format(Language.Get("EV_UNIT_DESTROYED_HEADER"), lostUnit.Name), MessageType.UnitDestroyed, lostUnit.IsMissileOrTorpedo ? GameConstants.Priority.High : GameConstants.Priority.Normal);
          message.Position = lostUnit.Position;
          message.From = lostUnit.Id;
          messageManager.AddMessage(message);
          lostUnit.DestroyUnit(true);
        }
        break;
      case GameConstants.GameStateInfoType.PlayerSensorTypeEliminated:
        break;
      // The failing id is appended to the message body.
      case GameConstants.GameStateInfoType.PlayerPlatformFailedToReceiveScenario:
        iGUISmartPrefab_MessageBox.Create(Language.Get("GAME_FAILED_TO_LOAD_SCENARIO_HEADER"), Language.Get("GAME_FAILED_TO_LOAD_SCENARIO_BODY") + gameStateInfo.Id);
        break;
      case GameConstants.GameStateInfoType.PlayerWeaponTypeEliminated:
        break;
      case GameConstants.GameStateInfoType.AirUnitHasBingo:
        break;
      case GameConstants.GameStateInfoType.AirUnitHasReturnedToBase:
        break;
      // Only a message is posted. The aircraft is not removed, unlike a successful landing.
      case GameConstants.GameStateInfoType.AirUnitFailedToLand:
        var landingUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (landingUnit != null)
        {
          var landingCarrier = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
          if (landingCarrier != null)
          {
            var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_LANDING_FAILED"), landingCarrier.Name), MessageType.UnitOrderFailed, GameConstants.Priority.Low);
            message.From = landingUnit.Id;
            message.Body = landingUnit.GetLabel();
            message.Icon = landingUnit.GetUnitTypeIcon();
            message.Position = landingUnit.Position;
            messageManager.AddMessage(message);
          }
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitFailedToTakeOff:
        var groundedUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (groundedUnit != null)
        {
          var message = Message.CreateMessage(Language.Get("UNIT_AIR_TAKEOFF_FAILED"), MessageType.UnitOrderFailed, GameConstants.Priority.Low);
          message.From = groundedUnit.Id;
          message.Body = groundedUnit.GetLabel();
          message.Icon = groundedUnit.GetUnitTypeIcon();
          message.Position = groundedUnit.Position;
          messageManager.AddMessage(message);
        }
        break;
      // The crashed aircraft is looked up among the units held by its carrier (SecondaryId). The
      // carrier's position is used for the message.
      case GameConstants.GameStateInfoType.EmbarkedAirUnitHasCrashed:
        var homeCarrier = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
        if (homeCarrier != null)
        {
          var carriedUnit = homeCarrier.GetCarriedUnit(gameStateInfo.Id);
          if (carriedUnit != null)
          {
            UnitLost(carriedUnit);
            var message = Message.CreateMessage(string.Format(Language.Get("EV_UNIT_CRASHED_TAKEOFF_HEADER"), carriedUnit.Name), MessageType.UnitCrashedOnTakeoff, GameConstants.Priority.Normal);
            message.Position = homeCarrier.Position;
            messageManager.AddMessage(message);
            carriedUnit.DestroyUnit(true);
          }
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitHasCrashed:
        var crashedUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (crashedUnit != null)
        {
          UnitLost(crashedUnit);
          var message = Message.CreateMessage(string.Format(Language.Get("EV_UNIT_CRASHED_LANDING_HEADER"), crashedUnit.Name), MessageType.UnitCrashedOnLanding, GameConstants.Priority.Normal);
          message.Position = crashedUnit.Position;
          messageManager.AddMessage(message);
          crashedUnit.DestroyUnit(true);
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitLacksCarrier:
        var homelessUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (homelessUnit != null)
        {
          var message = Message.CreateMessage(Language.Get("UNIT_AIR_NO_CARRIER"), MessageType.UnitMessage, GameConstants.Priority.Low);
          message.From = homelessUnit.Id;
          message.Body = homelessUnit.GetLabel();
          message.Icon = homelessUnit.GetUnitTypeIcon();
          message.Position = homelessUnit.Position;
          messageManager.AddMessage(message);
        }
        break;
      case GameConstants.GameStateInfoType.UnitHomeBaseSetTo:
        var carriableUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (carriableUnit != null)
        {
          var newCarrier = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
          if (newCarrier != null)
          {
            var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_NEW_CARRIER"), newCarrier.Name), MessageType.UnitMessage, GameConstants.Priority.Low);
            message.From = carriableUnit.Id;
            message.Body = carriableUnit.GetLabel();
            message.Icon = carriableUnit.GetUnitTypeIcon();
            message.Position = carriableUnit.Position;
            messageManager.AddMessage(message);
          }
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitNewCarrierIsFull:
        var lazyUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (lazyUnit != null)
        {
          var carrier = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
          if (carrier != null)
          {
            var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_CARRIER_NOT_READY"), carrier.Name), MessageType.UnitOrderFailed, GameConstants.Priority.Low);
            message.From = lazyUnit.Id;
            message.Body = lazyUnit.GetLabel();
            message.Icon = lazyUnit.GetUnitTypeIcon();
            message.Position = lazyUnit.Position;
            messageManager.AddMessage(message);
          }
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitNewCarrierIsLowOnFuel:
        var badUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (badUnit != null)
        {
          var carrier = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
          if (carrier != null)
          {
            var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_NO_FUEL_NEW_CARRIER"), carrier.Name), MessageType.UnitOrderFailed, GameConstants.Priority.Low);
            message.From = badUnit.Id;
            message.Body = badUnit.GetLabel();
            message.Icon = badUnit.GetUnitTypeIcon();
            message.Position = badUnit.Position;
            messageManager.AddMessage(message);
          }
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitNewCarrierHasWrongRunway:
        var misroutedUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (misroutedUnit != null)
        {
          var carrier = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
          if (carrier != null)
          {
            var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_CARRIER_WRONG_RUNWAY"), carrier.Name), MessageType.UnitOrderFailed, GameConstants.Priority.Low);
            message.From = misroutedUnit.Id;
            message.Body = misroutedUnit.GetLabel();
            message.Icon = misroutedUnit.GetUnitTypeIcon();
            message.Position = misroutedUnit.Position;
            messageManager.AddMessage(message);
          }
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitHasLanded:
        break;
      case GameConstants.GameStateInfoType.AirUnitHasRunOutOfFuel:
        var fuelLessUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (fuelLessUnit != null)
        {
          UnitLost(fuelLessUnit);
          var message = Message.CreateMessage(string.Format(Language.Get("EV_UNIT_CRASHED_FUEL_HEADER"), fuelLessUnit.Name), MessageType.UnitCrashedOutOfFuel, GameConstants.Priority.Normal);
          message.Position = fuelLessUnit.Position;
          messageManager.AddMessage(message);
          fuelLessUnit.DestroyUnit(true);
        }
        break;
      case GameConstants.GameStateInfoType.UnitReceivingAirRefuelingListing:
        var thirstyUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (thirstyUnit != null)
        {
          // With no tanker found, the handler returns. Nothing follows the switch, so this only
          // skips the message.
          var tanker = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
          if (tanker == null)
          {
            return;
          }
          Message message;
          // The text differs by whether the unit providing fuel is itself an aircraft.
          if (tanker.IsAircraft == true)
          {
            message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_BINGO_FUEL_AIR_REFUELING"), tanker.Name), MessageType.UnitMessage, GameConstants.Priority.Low);
          }
          else
          {
            message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_BINGO_FUEL"), tanker.Name), MessageType.UnitMessage, GameConstants.Priority.Low);
          }
          message.From = thirstyUnit.Id;
          message.Body = thirstyUnit.GetLabel();
          message.Icon = thirstyUnit.GetUnitTypeIcon();
          message.Position = thirstyUnit.Position;
          messageManager.AddMessage(message);
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitFailedToRefuel:
        var thirstyUnit2 = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (thirstyUnit2 != null)
        {
          var tanker = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
          if (tanker == null)
          {
            return;
          }
          // The message is sent from the tanker, and its text names the unit that failed to take
          // fuel.
          var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_FAILED_TO_REFUEL"), thirstyUnit2.Name), MessageType.UnitOrderFailed, GameConstants.Priority.Low);
          message.From = tanker.Id;
          message.Body = tanker.GetLabel();
          message.Icon = tanker.GetUnitTypeIcon();
          message.Position = tanker.Position;
          messageManager.AddMessage(message);
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitsHangarAreDamaged:
        var damagedUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (damagedUnit != null)
        {
          var message = Message.CreateMessage(Language.Get("UNIT_AIR_HANGAR_DAMAGED"), MessageType.UnitMessage, GameConstants.Priority.Low);
          message.From = damagedUnit.Id;
          message.Body = damagedUnit.GetLabel();
          message.Icon = damagedUnit.GetUnitTypeIcon();
          message.Position = damagedUnit.Position;
          messageManager.AddMessage(message);
        }
        break;
      case GameConstants.GameStateInfoType.JammingIsForced:
        var jammer = unitManager.GetPlayerUnit(gameStateInfo.Id);
        var jamming = GetWeaponClass(gameStateInfo.WeaponClassId);
        // A jamming area is drawn only when both the jammer and its weapon class are found and the
        // weapon has a positive effect duration.
        if (jammer != null && jamming != null && jamming.MaxEffectDurationSec > 0)
        {
          var range = (float)gameStateInfo.RadiusM;
          var location = jammer.Position;
          // The message's Position overrides the jammer's location when present. The radius comes
          // from RadiusM and the lifetime from MaxEffectDurationSec.
          if (gameStateInfo.Position != null)
          {
            location = gameStateInfo.Position;
          }
          var duration = (float)jamming.MaxEffectDurationSec;
          JammingAreaGfx.Create(location, range, duration);
          var message = Message.CreateMessage(Language.Get("UNIT_ORDER_JAMMING"), MessageType.UnitOrderGiven, GameConstants.Priority.Low);
          message.From = jammer.Id;
          message.Body = jammer.GetLabel();
          message.Icon = jammer.GetUnitTypeIcon();
          message.Position = jammer.Position;
          // The same MessageManager instance as messageManager above.
          MessageManager.Instance.AddMessage(message);
        }
        break;
      case GameConstants.GameStateInfoType.NoLongerUsingSonarSource:
        break;
      case GameConstants.GameStateInfoType.NotSupportingSonarSource:
        break;
      case GameConstants.GameStateInfoType.NowUsingSonarSource:
        break;
      case GameConstants.GameStateInfoType.PlayerPlatformHasNoOrders:
        var idleUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (idleUnit != null)
        {
          var message = Message.CreateMessage(Language.Get("UNIT_NO_ORDERS"), MessageType.UnitMessage, GameConstants.Priority.Low);
          message.From = idleUnit.Id;
          message.Body = idleUnit.GetLabel();
          message.Icon = idleUnit.GetUnitTypeIcon();
          message.Position = idleUnit.Position;
          messageManager.AddMessage(message);
        }
        break;
      case GameConstants.GameStateInfoType.AirUnitIsReady:
        // SecondaryId is the unit holding the aircraft, and Id is the ready aircraft within it.
        // The text names the aircraft's short class name.
        var aircraft = unitManager.GetPlayerUnit(gameStateInfo.SecondaryId);
        if (aircraft != null)
        {
          var carriedUnit = aircraft.GetCarriedUnit(gameStateInfo.Id);
          if (carriedUnit != null)
          {
            var message = Message.CreateMessage(string.Format(Language.Get("UNIT_AIR_READY"), carriedUnit.ClassShortName), MessageType.UnitMessage, GameConstants.Priority.Low);
            message.From = aircraft.Id;
            message.Body = aircraft.GetLabel();
            message.Icon = aircraft.GetUnitTypeIcon();
            message.Position = aircraft.Position;
            messageManager.AddMessage(message);
          }
        }
        break;
      case GameConstants.GameStateInfoType.MultiTimeCompressionChanged:
        break;
      case GameConstants.GameStateInfoType.MultiTimeCompressionBlocked:
        break;
      // Same flow as other own-unit losses: stats and event first, then the message, then removal.
      case GameConstants.GameStateInfoType.PlatformWasDestroyedByFire:
        var platform = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (platform != null)
        {
          UnitLost(platform);
          var message = Message.CreateMessage(string.Format(Language.Get("EV_UNIT_DESTROYED_FIRE_HEADER"), platform.Name), MessageType.UnitDestroyedByFire, GameConstants.Priority.Normal);
          message.Position = platform.Position;
          messageManager.AddMessage(message);
          platform.DestroyUnit(true);
        }
        break;
      case GameConstants.GameStateInfoType.ActiveSensorSupport:
        var controllableUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (controllableUnit != null)
        {
          var message = Message.CreateMessage(Language.Get("UNIT_DETECTED_ACTIVE_SENSOR"), MessageType.UnitMessage, GameConstants.Priority.Low);
          message.From = controllableUnit.Id;
          message.Body = controllableUnit.GetLabel();
          message.Icon = controllableUnit.GetUnitTypeIcon();
          message.Position = controllableUnit.Position;
          messageManager.AddMessage(message);
        }
        break;
      case GameConstants.GameStateInfoType.TransponderActivityDetected:
        break;
      case GameConstants.GameStateInfoType.SonarPassiveDetection:
        break;
      case GameConstants.GameStateInfoType.SonarActiveDetection:
        break;
      case GameConstants.GameStateInfoType.RadarDetection:
        break;
      case GameConstants.GameStateInfoType.PlayerPlatformDamagedAndUnableToMove:
        var landLockeUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (landLockeUnit != null)
        {
          var message = Message.CreateMessage(Language.Get("UNIT_STOPPED_TERRAIN"), MessageType.UnitMessage, GameConstants.Priority.Low);
          message.From = landLockeUnit.Id;
          message.Body = landLockeUnit.GetLabel();
          message.Icon = landLockeUnit.GetUnitTypeIcon();
          message.Position = landLockeUnit.Position;
          messageManager.AddMessage(message);
        }
        break;
      // The detected unit is counted as a kill through TargetDestroyed before its message and
      // removal.
      case GameConstants.GameStateInfoType.RemoveDetectedUnitById:
        var detectedUnit2 = unitManager.GetDetectedUnit(gameStateInfo.Id);
        if (detectedUnit2 != null)
        {
          TargetDestroyed(detectedUnit2);
          var message = Message.CreateMessage(string.Format(Language.Get("EV_TARGET_DESTROYED_FIRE_HEADER"), detectedUnit2.Name), MessageType.UnitDestroyedByFire, GameConstants.Priority.Low);
          message.Position = detectedUnit2.Position;
          messageManager.AddMessage(message);
          detectedUnit2.DestroyUnit(true);
        }
        break;
      case GameConstants.GameStateInfoType.AwacsTargetEngaged:
        var shooterUnit = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (shooterUnit != null)
        {
          var message = Message.CreateMessage(Language.Get("EV_UNIT_EVADING_ENEMY_FIRE"), MessageType.UnitMessage, GameConstants.Priority.Low);
          message.From = shooterUnit.Id;
          message.Body = shooterUnit.GetLabel();
          message.Icon = shooterUnit.GetUnitTypeIcon();
          message.Position = shooterUnit.Position;
          messageManager.AddMessage(message);
        }
        break;
      case GameConstants.GameStateInfoType.GunFireFocus:
        var subMarineGunWeapon = GetWeaponClass(gameStateInfo.WeaponClassId);
        // A weapon with ReferenceAgilityFactor of 3 or more uses the submarine firing effect,
        // below 3 the vessel effect. Example: 3 gives Submarine, 2 gives Vessel.
        var subMarineGunWeaponFocus = subMarineGunWeapon.ReferenceAgilityFactor >= 3 ? CoolViewUnitGraphics.FirePlatformType.Submarine : CoolViewUnitGraphics.FirePlatformType.Vessel;
        var subMarineGunShooter = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (subMarineGunShooter != null && subMarineGunShooter.CoolViewGraphics != null)
        {
          // The bearing in degrees is passed as the y component of the direction vector.
          subMarineGunShooter.CoolViewGraphics.Fire(subMarineGunWeaponFocus, gameStateInfo.Count, Vector3.up * (float)gameStateInfo.BearingDeg, null);
        }
        break;
      case GameConstants.GameStateInfoType.GunFireDetectedFocus:
        var subMarineGunWeapon2 = GetWeaponClass(gameStateInfo.WeaponClassId);
        var subMarineGunWeaponFocus2 = subMarineGunWeapon2.ReferenceAgilityFactor >= 3 ? CoolViewUnitGraphics.FirePlatformType.Submarine : CoolViewUnitGraphics.FirePlatformType.Vessel;
        var subMarineGunShooter2 = unitManager.GetDetectedUnit(gameStateInfo.Id);
        if (subMarineGunShooter2 != null && subMarineGunShooter2.CoolViewGraphics != null)
        {
          subMarineGunShooter2.CoolViewGraphics.Fire(subMarineGunWeaponFocus2, gameStateInfo.Count, Vector3.up * (float)gameStateInfo.BearingDeg, null);
        }
        break;
      case GameConstants.GameStateInfoType.RuntimeError:
        break;
      case GameConstants.GameStateInfoType.PlayerPlatformCastsFlares:
        var subMarine = unitManager.GetPlayerUnit(gameStateInfo.Id);
        if (subMarine != null && subMarine.CoolViewGraphics != null)
        {
          // Unity's integer Random.Range excludes its upper bound, so 7 to 9 flares are cast.
          subMarine.CoolViewGraphics.CastFlares(UnityEngine.Random.Range(7, 10));
        }
        break;
      case GameConstants.GameStateInfoType.DetectedPlatformCastsFlares:
        var subMarine2 = unitManager.GetDetectedUnit(gameStateInfo.Id);
        if (subMarine2 != null && subMarine2.CoolViewGraphics != null)
        {
          subMarine2.CoolViewGraphics.CastFlares(UnityEngine.Random.Range(7, 10));
        }
        break;
      default:
        Debug.LogError("Unhandled game state: " + gameStateInfo.InfoType + " unit id: " + gameStateInfo.Id);
        break;
    }
  }

  /// <summary>
  /// Reports are ignored while no PlayerInfo is set. When another player inflicted the damage, the
  /// local unit is the target and the detected unit is the shooter. When the local player inflicted
  /// it, the roles swap.
  /// </summary>
  public void HandleBattleDamageReport(BattleDamageReport battleReport)
  {
    if (PlayerInfo != null)
    {
      var isPlayerReceivingReport = (battleReport.PlayerInflictingDamageId != PlayerInfo.Id);
      var playerUnit = UnitManager.Instance.GetPlayerUnit(isPlayerReceivingReport ? battleReport.TargetPlatformId : battleReport.PlatformInflictingDamageId);
      var detectedUnit = UnitManager.Instance.GetDetectedUnit(isPlayerReceivingReport ? battleReport.PlatformInflictingDamageId : battleReport.TargetPlatformId);
      if (isPlayerReceivingReport == true && playerUnit != null)
      {
        // Critical damage entries get display names and tooltips only when a local unit was hit.
        // The report is changed in place before it reaches the message manager and subscribers.
        foreach (var critical in battleReport.CriticalDamageList)
        {
          switch (critical.CriticalDamageComponentType)
          {
            case GameConstants.CriticalDamageType.Fire:
              // The fire level is appended to a language key, so each level has its own localized
              // text.
              critical.ComponentGUIName = Language.Get("E_FireLevel_" + critical.FireLevel);
              break;
            case GameConstants.CriticalDamageType.Sensor:
              var sensor = playerUnit.GetSensor(critical.ComponentId);
              if (sensor != null)
              {
                critical.ComponentGUIName = sensor.Name;
                critical.ComponentGUITooltip = sensor.Name;
              }
              else
              {
                Debug.LogError("Unable to find sensor " + critical.ComponentId + " for unit " + playerUnit.Id);
              }
              break;
            case GameConstants.CriticalDamageType.Weapon:
              var weapon = playerUnit.GetWeapon(critical.ComponentId);
              if (weapon != null)
              {
                critical.ComponentGUIName = weapon.ShortName;
                critical.ComponentGUITooltip = weapon.Name;
              }
              else
              {
                Debug.LogError("Unable to find weapon " + critical.ComponentId + " for unit " + playerUnit);
              }
              break;
            case GameConstants.CriticalDamageType.Hangar:
              critical.ComponentGUIName = Language.Get("BATTLE_INFO_HANGAR_DAMAGED");
              break;
            case GameConstants.CriticalDamageType.None:
              Debug.LogWarning("Received a critical damage with no damage: " + battleReport.ToString());
              break;
          }
        }
      }
      // The battle message and event come after the names are filled, so both show the localized
      // component names.
      MessageManager.Instance.CreateBattleReportMessage(battleReport);
      if (OnBattleDamageReportReceived != null)
      {
        OnBattleDamageReportReceived(battleReport);
      }
      // On a hit or a kill, the cool-view explosion is spawned only when the weapon class
      // resolves. The map explosion is spawned either way, on whichever side was the target.
      if (battleReport.IsTargetHit == true || battleReport.IsTargetPlatformDestroyed == true)
      {
        var weapon = GetWeaponClass(battleReport.WeaponClassId);
        if (weapon != null)
        {
          // Both branches are cast to BaseUnit so the conditional expression has one common type.
          CoolViewManager.Instance.SpawnExplosion(isPlayerReceivingReport == true ? (BaseUnit)playerUnit : (BaseUnit)detectedUnit);
        }
        if (isPlayerReceivingReport == true)
        {
          SpawnMapExplosion(playerUnit);
        }
        else
        {
          SpawnMapExplosion(detectedUnit);
        }
      }
      // The unit named by MissileId is removed whenever it exists, hit or miss.
      var missileUnit = UnitManager.Instance.GetUnit(battleReport.MissileId);
      if (missileUnit != null)
      {
        missileUnit.DestroyUnit(false);
      }
      // Destroyed targets are counted before removal. UnitLost and TargetDestroyed ignore null,
      // and DestroyUnit is only called on a unit that was found.
      if (battleReport.IsTargetPlatformDestroyed == true)
      {
        if (isPlayerReceivingReport == true)
        {
          UnitLost(playerUnit);
          if (playerUnit != null)
          {
            playerUnit.DestroyUnit(true);
          }
        }
        else
        {
          TargetDestroyed(detectedUnit);
          if (detectedUnit != null)
          {
            detectedUnit.DestroyUnit(true);
          }
        }
      }
    }
  }

  /// <summary>
  /// FocusGameView loads the Loading scene again, and ExitGame only disconnects. Other request
  /// types are ignored.
  /// </summary>
  public void HandleGameControlRequest(GameControlRequest request)
  {
    switch (request.ControlRequestType)
    {
      case CommsMarshaller.GameControlRequestType.FocusGameView:
        LoadMenuOrGameScene();
        break;
      case CommsMarshaller.GameControlRequestType.ExitGame:
        NetworkManager.Instance.Disconnect();
        break;
    }
  }

  #endregion
}
