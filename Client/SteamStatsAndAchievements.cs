/*
 * Keeps lifetime combat and multiplayer counters and achievement flags for the player, and mirrors
 * them to Steam through the Steamworks user-stats interface. Update is polled each frame. Once a
 * GameManager exists, it asks Steam for the current stats and, if that request succeeds,
 * subscribes to game-state, target-destroyed and unit-lost events. The OnUserStatsReceived
 * callback loads Steam's values into the local fields and sets _isStatsValid, and only after that
 * does Update push anything back. Event handlers bump counters or unlock achievements and raise
 * _doStoreStats. StoreStatsIfNecessary clears that flag only when StoreStats succeeds, so a failed
 * store is tried again on the next frame.
 */
using System;
using System.Linq;
using RALRENOR.NavalWar.NWComms;
using UnityEngine;
using RALRENOR.NavalWar.NWData;

public class SteamStatsAndAchievements
{
	#region Fields

	/// <summary>
	/// Built from the running app ID; each Steam callback compares its m_nGameID against this and
	/// ignores any result for another game.
	/// </summary>
	private readonly CGameID _gameId;

	//---------------------------------------------------------------
	// SteamUser and SteamUserStats instances.
	//---------------------------------------------------------------
	private readonly ISteamUser _steamUser = null;
	/// <summary>
	/// Update checks both for null: if either is missing, it marks the request as done without
	/// subscribing to any game events, so nothing is counted, unlocked or stored.
	/// </summary>
	private readonly ISteamUserStats _steamUserStats = null;

	//---------------------------------------------------------------
	// Steam callbacks objects.
	//--------------------------------------------------------------
	private CCallback<UserStatsReceived_t> _callbackUserStatsReceived;
	/// <summary>
	/// Each is wired to its handler in the constructor and kept in a field for as long as this
	/// object exists.
	/// </summary>
	private CCallback<UserStatsStored_t> _callbackUserStatsStored;
	private CCallback<UserAchievementStored_t> _callbackAchievementStored;

	//-----------------------------------------
	// Flags for internal logic.
	//-----------------------------------------
	private bool _hasRequestedStats;
	/// <summary>
	/// Set only by an OK OnUserStatsReceived; until then Update never stores, so zeroed local
	/// counters cannot overwrite Steam's values.
	/// </summary>
	private bool _isStatsValid;
	/// <summary>
	/// Dirty flag raised by every counter change and every new unlock; it stays raised until
	/// StoreStats succeeds.
	/// </summary>
	private bool _doStoreStats;

	//-----------------------------------------
	// Statistics names and values.
	//-----------------------------------------
	// Our current statistic values.
	private int _totalNumMpGamesWon;
	private int _totalNumMpGamesLost;
	private int _totalNumAircraftDestroyed;
	private int _totalNumSurfaceShipsDestroyed;
	private int _totalNumSubmarinesDestroyed;
	private int _totalNumLandInstallationsDestroyed;
	private int _totalNumAircraftLost;
	private int _totalNumSurfaceShipsLost;
	private int _totalNumSubmarinesLost;
	private int _totalNumLandInstallationsLost;

	// Achievement array which will hold data about the achievements and their state
	private readonly Achievement[] _achievements =
	{
		new Achievement( AchievementID.ACH_TUTORIAL1_WIN ),
		new Achievement( AchievementID.ACH_TUTORIAL2_WIN ),
		new Achievement( AchievementID.ACH_TUTORIAL2_SINK_SUB ),
		new Achievement( AchievementID.ACH_TUTORIAL3_WIN ),
		new Achievement( AchievementID.ACH_TUTORIAL3_WIN_NO_LOSS ),
		new Achievement( AchievementID.ACH_C01S01_WIN ),
		new Achievement( AchievementID.ACH_C01S01_WIN_FEW_LOSS ),
		new Achievement( AchievementID.ACH_C01S01_WIN_HARD_NO_LOSS ),
		new Achievement( AchievementID.ACH_C01S02_WIN_NO_LOSS ),
		new Achievement( AchievementID.ACH_C01S02_WIN ),
		new Achievement( AchievementID.ACH_C01S03_WIN ),
		new Achievement( AchievementID.ACH_C01S04_WIN_NO_LOSS ),
		new Achievement( AchievementID.ACH_C01S04_WIN_HARD ),
		new Achievement( AchievementID.ACH_C01S05_WIN_HARD ),
		new Achievement( AchievementID.ACH_C01S06_WIN ),
		new Achievement( AchievementID.ACH_C01S06_WIN_SHOOT_DOWN_AIR ),
		new Achievement( AchievementID.ACH_C01S07_WIN ),
		new Achievement( AchievementID.ACH_C01S08_WIN ),
		new Achievement( AchievementID.ACH_C01S09_WIN ),
		new Achievement( AchievementID.ACH_C01S10_WIN ),
		new Achievement( AchievementID.ACH_C01S11_WIN ),
		new Achievement( AchievementID.ACH_C01S12_WIN ),
		new Achievement( AchievementID.ACH_C01S12_WIN_HARD ),
		new Achievement( AchievementID.ACH_C02S01_WIN ),
		new Achievement( AchievementID.ACH_C02S02_WIN ),
		new Achievement( AchievementID.ACH_C02S03_WIN_HARD ),
		new Achievement( AchievementID.ACH_C02S04_WIN ),
		new Achievement( AchievementID.ACH_C02S04_WIN_HARD_NO_LOSS ),
		new Achievement( AchievementID.ACH_C02S05_WIN ),
		new Achievement( AchievementID.ACH_C02S06_WIN ),
		new Achievement( AchievementID.ACH_C02S06_WIN_HARD ),
		new Achievement( AchievementID.ACH_C02S07_WIN ),
		new Achievement( AchievementID.ACH_C02S08_WIN ),
		new Achievement( AchievementID.ACH_C02S09_WIN ),
		new Achievement( AchievementID.ACH_C02S10_WIN_HARD ),
		new Achievement( AchievementID.ACH_C02S11_WIN ),
		new Achievement( AchievementID.ACH_C02S11_WIN_HARD ),
		new Achievement( AchievementID.ACH_MP_PLAYED_1 ),
		new Achievement( AchievementID.ACH_MP_PLAYED_5 ),
		new Achievement( AchievementID.ACH_MP_PLAYED_10 ),
		new Achievement( AchievementID.ACH_MP_PLAYED_20 ),
		new Achievement( AchievementID.ACH_MP_PLAYED_50 ),
		new Achievement( AchievementID.ACH_MP_PLAYED_100 ),
		new Achievement( AchievementID.ACH_MP_PLAYED_200 ),
		new Achievement( AchievementID.ACH_MP_PLAYED_500 ),
		new Achievement( AchievementID.ACH_MP_PLAYED_1000 ),
		new Achievement( AchievementID.ACH_MP_WIN_1 ),
		new Achievement( AchievementID.ACH_MP_WIN_10 ),
		new Achievement( AchievementID.ACH_MP_WIN_20 ),
		new Achievement( AchievementID.ACH_MP_WIN_50 ),
		new Achievement( AchievementID.ACH_MP_WIN_100 )
	};

	#endregion


	//-----------------------------------------------------------------------------
	// Purpose: Constructor
	//-----------------------------------------------------------------------------
	public SteamStatsAndAchievements()
	{
		// The ID is taken once at construction, so callbacks are filtered against the app this
		// instance started under.
		_gameId = new CGameID(SteamMono.SteamUtils().GetAppID());

		// Set up event handler delegates for Steam callbacks
		_callbackUserStatsReceived = new CCallback<UserStatsReceived_t>(OnUserStatsReceived);
		_callbackUserStatsStored = new CCallback<UserStatsStored_t>(OnUserStatsStored);
		_callbackAchievementStored = new CCallback<UserAchievementStored_t>(OnAchievementStored);

		_steamUser = SteamMono.SteamUser();
		_steamUserStats = SteamMono.SteamUserStats();
	}

	/// <summary>
	/// Derived rather than stored, e.g. 3 wins and 2 losses give 5, which meets the ACH_MP_PLAYED_5
	/// threshold.
	/// </summary>
	private int TotalNumMpGamesPlayed
	{
		get { return _totalNumMpGamesWon + _totalNumMpGamesLost; }
	}

	// Called every frame
	public void Update()
	{
		//---------------------------------------------
		// Make the Steam API request, for all current stats and achievements
		// We need to wait for the UserStatsReceived callback to be called before we can continue.
		//---------------------------------------------
		if (!_hasRequestedStats)
		{
			// Returns before setting _hasRequestedStats, so the request is retried every frame
			// until a GameManager appears.
			if (UnitySingleton<GameManager>.Instance == null) // We're not even in the game yet...
				return;
			if (_steamUserStats == null || _steamUser == null)
			{
				// Marks the request as done so the null check is not repeated; _isStatsValid stays
				// false, so StoreStatsIfNecessary is never reached.
				_hasRequestedStats = true;
				return;
			}

			// Request user stats and achievements from Steam
			var success = _steamUserStats.RequestCurrentStats();
			// A false return leaves the flag unset, so the request is retried next frame;
			// subscribing only on success means each handler is attached once.
			_hasRequestedStats = success;

			if (_hasRequestedStats)
			{
				UnitySingleton<GameManager>.Instance.OnGameStateChanged += OnGameStateChanged;
				UnitySingleton<GameManager>.Instance.OnTargetDestroyed += OnTargetDestroyed;
				UnitySingleton<GameManager>.Instance.OnUnitLost += OnUnitLost;
			}
		}

		// Stats are pushed only after Steam's values have been loaded by OnUserStatsReceived.
		if (!_isStatsValid)
			return;

		StoreStatsIfNecessary();
	}

	private Achievement GetAchievement(AchievementID id)
	{
		// First throws InvalidOperationException when no entry matches, so every ID passed to
		// UnlockAchievement must be listed in _achievements.
		return _achievements.First(a => a.Id == id);
	}

	/// <summary>
	/// Only win and loss trigger work; GameActive, GameExiting and any unlisted state change
	/// nothing.
	/// </summary>
	private void OnGameStateChanged(EClientGameState newState)
	{
		switch (newState)
		{
			case EClientGameState.GameActive:
				break;
			case EClientGameState.GameWon:
				GameWon();
				break;
			case EClientGameState.GameLost:
				GameLost();
				break;
			case EClientGameState.GameExiting:
				break;
		}
	}

	/// <summary>
	/// A multiplayer win bumps the lifetime win count before the thresholds are checked. Campaign
	/// checks read the per-match GameStats, not the lifetime counters, and skill level 3 or above
	/// gates every _HARD unlock.
	/// </summary>
	private void GameWon()
	{
		GameManager gm = UnitySingleton<GameManager>.Instance;

		if (gm.IsMultiplayer)
		{
			_totalNumMpGamesWon++;
			_doStoreStats = true;

			EvaluateMultiplayerAchievements();
		}

		// Only check campaign achievements while in a campaign
		if (gm.CurrentCampaign != null)
		{
			// Plain string switch, so an ID must match exactly, case included; an unlisted
			// scenario unlocks nothing.
			switch (gm.CurrentScenarioId)
			{
				case "tutorialtest":
					UnlockAchievement(AchievementID.ACH_TUTORIAL1_WIN);
					break;

				case "tutorial2":
					UnlockAchievement(AchievementID.ACH_TUTORIAL2_WIN);
					break;

				case "tutorial3":
					UnlockAchievement(AchievementID.ACH_TUTORIAL3_WIN);
					// Zero or fewer aircraft lost in this match counts as no loss.
					if (gm.GameStats.NumberOfAircraftLost <= 0)
						UnlockAchievement(AchievementID.ACH_TUTORIAL3_WIN_NO_LOSS);
					break;

				case "c01s01":
					UnlockAchievement(AchievementID.ACH_C01S01_WIN);
					// Two aircraft lost still unlocks this; three does not.
					if (gm.GameStats.NumberOfAircraftLost <= 2)
						UnlockAchievement(AchievementID.ACH_C01S01_WIN_FEW_LOSS);
					// Requires both skill level 3 or above and no aircraft lost, so a hard win
					// with one aircraft lost unlocks only the two checks above.
					if (gm.CurrentSkillLevel >= 3 && gm.GameStats.NumberOfAircraftLost <= 0)
						UnlockAchievement(AchievementID.ACH_C01S01_WIN_HARD_NO_LOSS);
					break;

				case "c01s02":
					UnlockAchievement(AchievementID.ACH_C01S02_WIN);
					if (gm.GameStats.NumberOfSurfaceShipsLost <= 0)
						UnlockAchievement(AchievementID.ACH_C01S02_WIN_NO_LOSS);
					break;

				case "c01s03":
					UnlockAchievement(AchievementID.ACH_C01S03_WIN);
					break;

				// This scenario has no plain win unlock; a win counts only through its hard or
				// no-loss variants, and the no-loss check needs zero submarines and zero aircraft
				// lost.
				case "c01s04":
					if (gm.CurrentSkillLevel >= 3)
						UnlockAchievement(AchievementID.ACH_C01S04_WIN_HARD);
					if (gm.GameStats.NumberOfSubmarinesLost <= 0 && gm.GameStats.NumberOfAircraftLost <= 0)
						UnlockAchievement(AchievementID.ACH_C01S04_WIN_NO_LOSS);
					break;

				case "c01s05":
					if (gm.CurrentSkillLevel >= 3)
						UnlockAchievement(AchievementID.ACH_C01S05_WIN_HARD);
					break;

				case "c01s06":
					UnlockAchievement(AchievementID.ACH_C01S06_WIN);
					// Needs at least 10 aircraft destroyed in this match: 10 unlocks it, 9 does
					// not.
					if (gm.GameStats.NumberOfAircraftDestroyed >= 10)
						UnlockAchievement(AchievementID.ACH_C01S06_WIN_SHOOT_DOWN_AIR);
					break;

				case "c01s07":
					UnlockAchievement(AchievementID.ACH_C01S07_WIN);
					break;

				case "c01s08":
					UnlockAchievement(AchievementID.ACH_C01S08_WIN);
					break;

				case "c01s09":
					UnlockAchievement(AchievementID.ACH_C01S09_WIN);
					break;

				case "c01s10":
					UnlockAchievement(AchievementID.ACH_C01S10_WIN);
					break;

				case "c01s11":
					UnlockAchievement(AchievementID.ACH_C01S11_WIN);
					break;

				case "c01s12":
					UnlockAchievement(AchievementID.ACH_C01S12_WIN);
					if (gm.CurrentSkillLevel >= 3)
						UnlockAchievement(AchievementID.ACH_C01S12_WIN_HARD);
					break;

				case "c02s01":
					UnlockAchievement(AchievementID.ACH_C02S01_WIN);
					break;

				case "c02s02":
					UnlockAchievement(AchievementID.ACH_C02S02_WIN);
					break;

				case "c02s03":
					if (gm.CurrentSkillLevel >= 3)
						UnlockAchievement(AchievementID.ACH_C02S03_WIN_HARD);
					break;

				case "c02s04":
					UnlockAchievement(AchievementID.ACH_C02S04_WIN);
					if (gm.CurrentSkillLevel >= 3 && gm.GameStats.NumberOfSurfaceShipsLost <= 0)
						UnlockAchievement(AchievementID.ACH_C02S04_WIN_HARD_NO_LOSS);
					break;

				case "c02s05":
					UnlockAchievement(AchievementID.ACH_C02S05_WIN);
					break;

				case "c02s06":
					UnlockAchievement(AchievementID.ACH_C02S06_WIN);
					if (gm.CurrentSkillLevel >= 3)
						UnlockAchievement(AchievementID.ACH_C02S06_WIN_HARD);
					break;

				case "c02s07":
					UnlockAchievement(AchievementID.ACH_C02S07_WIN);
					break;

				case "c02s08":
					UnlockAchievement(AchievementID.ACH_C02S08_WIN);
					break;

				case "c02s09":
					UnlockAchievement(AchievementID.ACH_C02S09_WIN);
					break;

				case "c02s10":
					if (gm.CurrentSkillLevel >= 3)
						UnlockAchievement(AchievementID.ACH_C02S10_WIN_HARD);
					break;

				case "c02s11":
					UnlockAchievement(AchievementID.ACH_C02S11_WIN);
					if (gm.CurrentSkillLevel >= 3)
						UnlockAchievement(AchievementID.ACH_C02S11_WIN_HARD);
					break;
			}
		}
	}

	/// <summary>
	/// Only multiplayer losses are counted; a campaign loss changes no stat and unlocks nothing.
	/// </summary>
	private void GameLost()
	{
		GameManager gm = UnitySingleton<GameManager>.Instance;

		if (gm.IsMultiplayer)
		{
			_totalNumMpGamesLost++;
			_doStoreStats = true;

			// A loss still raises the games-played total, so it can unlock the ACH_MP_PLAYED_*
			// achievements.
			EvaluateMultiplayerAchievements();
		}
	}

	/// <summary>
	/// Counts every destroyed target in any mode. Helicopters share the aircraft counter, and an
	/// unlisted unit type changes no counter and leaves the store flag untouched.
	/// </summary>
	private void OnTargetDestroyed(BaseUnit unit)
	{
		switch (unit.UnitType)
		{
			case GameConstants.UnitType.Aircraft:
			case GameConstants.UnitType.Helicopter:
				_totalNumAircraftDestroyed++;
				_doStoreStats = true;
				break;
			case GameConstants.UnitType.Ship:
				_totalNumSurfaceShipsDestroyed++;
				_doStoreStats = true;
				break;
			case GameConstants.UnitType.Submarine:
				_totalNumSubmarinesDestroyed++;
				_doStoreStats = true;
				break;
			case GameConstants.UnitType.LandInstallation:
				_totalNumLandInstallationsDestroyed++;
				_doStoreStats = true;
				break;
		}

		GameManager gm = UnitySingleton<GameManager>.Instance;

		// Tutorial achievement
		if (gm.CurrentCampaign != null && gm.CurrentScenarioId == "tutorial2" && unit.ClassId == "astute")
		{
			// Unlocks only inside a campaign, in scenario tutorial2, when the destroyed unit's
			// ClassId is exactly "astute".
			UnlockAchievement(AchievementID.ACH_TUTORIAL2_SINK_SUB);
		}
	}

	/// <summary>
	/// Same mapping as OnTargetDestroyed, applied to the player's own lost units.
	/// </summary>
	private void OnUnitLost(BaseUnit unit)
	{
		switch (unit.UnitType)
		{
			case GameConstants.UnitType.Aircraft:
			case GameConstants.UnitType.Helicopter:
				_totalNumAircraftLost++;
				_doStoreStats = true;
				break;
			case GameConstants.UnitType.Ship:
				_totalNumSurfaceShipsLost++;
				_doStoreStats = true;
				break;
			case GameConstants.UnitType.Submarine:
				_totalNumSubmarinesLost++;
				_doStoreStats = true;
				break;
			case GameConstants.UnitType.LandInstallation:
				_totalNumLandInstallationsLost++;
				_doStoreStats = true;
				break;
		}
	}

	/// <summary>
	/// Rechecks every threshold on each call; achievements already held return early in
	/// UnlockAchievement. For example, going from 9 to 10 games played newly unlocks only
	/// ACH_MP_PLAYED_10.
	/// </summary>
	private void EvaluateMultiplayerAchievements()
	{
		if (TotalNumMpGamesPlayed >= 1)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_1);
		if (TotalNumMpGamesPlayed >= 5)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_5);
		if (TotalNumMpGamesPlayed >= 10)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_10);
		if (TotalNumMpGamesPlayed >= 20)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_20);
		if (TotalNumMpGamesPlayed >= 50)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_50);
		if (TotalNumMpGamesPlayed >= 100)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_100);
		if (TotalNumMpGamesPlayed >= 200)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_200);
		if (TotalNumMpGamesPlayed >= 500)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_500);
		if (TotalNumMpGamesPlayed >= 1000)
			UnlockAchievement(AchievementID.ACH_MP_PLAYED_1000);

		if (_totalNumMpGamesWon >= 1)
			UnlockAchievement(AchievementID.ACH_MP_WIN_1);
		if (_totalNumMpGamesWon >= 10)
			UnlockAchievement(AchievementID.ACH_MP_WIN_10);
		if (_totalNumMpGamesWon >= 20)
			UnlockAchievement(AchievementID.ACH_MP_WIN_20);
		if (_totalNumMpGamesWon >= 50)
			UnlockAchievement(AchievementID.ACH_MP_WIN_50);
		if (_totalNumMpGamesWon >= 100)
			UnlockAchievement(AchievementID.ACH_MP_WIN_100);
	}

	/// <summary>
	/// Looks the ID up in _achievements and hands the entry to the overload that does the
	/// unlocking.
	/// </summary>
	private void UnlockAchievement(AchievementID achId)
	{
		Achievement ach = GetAchievement(achId);

		if (ach != null)
		{
			UnlockAchievement(ach);
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: Unlock an achievement and send the achievement status to Steam.
	//-----------------------------------------------------------------------------
	private void UnlockAchievement(Achievement ach)
	{
		// Returning early keeps an achievement already held, whether loaded from Steam or unlocked
		// this session, from being set again or marking the stats dirty.
		if (ach.IsAchieved)
			return;

		// The local flag is set before telling Steam. SetAchievement only records the unlock; it
		// is uploaded with the next successful StoreStats from Update.
		ach.IsAchieved = true;

		// mark it down
		_steamUserStats.SetAchievement(ach.IdString);

		// Store stats end of frame
		_doStoreStats = true;
	}

	//-----------------------------------------------------------------------------
	// Purpose: Store stats in the Steam database.
	//-----------------------------------------------------------------------------
	private void StoreStatsIfNecessary()
	{
		// Writes all ten stats each time, not just changed ones. After StoreStats, the flag is set
		// to the opposite of its result, so a failed store is retried on the next Update.
		if (_doStoreStats)
		{
			// already set any achievements in UnlockAchievement

			// set stats
			_steamUserStats.SetStat("NumMPGamesWon", _totalNumMpGamesWon);
			_steamUserStats.SetStat("NumMPGamesLost", _totalNumMpGamesLost);
			// Stored from the derived sum, so it always equals NumMPGamesWon plus NumMPGamesLost
			// as written here.
			_steamUserStats.SetStat("NumMPGamesPlayed", TotalNumMpGamesPlayed);
			_steamUserStats.SetStat("NumAircraftDestroyed", _totalNumAircraftDestroyed);
			_steamUserStats.SetStat("NumSurfaceShipsDestroyed", _totalNumSurfaceShipsDestroyed);
			_steamUserStats.SetStat("NumSubmarinesDestroyed", _totalNumSubmarinesDestroyed);
			_steamUserStats.SetStat("NumLandInstallationsDestroyed", _totalNumLandInstallationsDestroyed);
			_steamUserStats.SetStat("NumAircraftLost", _totalNumAircraftLost);
			_steamUserStats.SetStat("NumSurfaceShipsLost", _totalNumSurfaceShipsLost);
			_steamUserStats.SetStat("NumSubmarinesLost", _totalNumSubmarinesLost);
			_steamUserStats.SetStat("NumLandInstallationsLost", _totalNumLandInstallationsLost);

			// Store stats in the Steam database
			var success = _steamUserStats.StoreStats();

			// don't want to set it if unsuccessful anyway
			_doStoreStats = !success;
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: We have stats data from Steam. It is authoritative, so update
	//			our data with those results now.
	//-----------------------------------------------------------------------------
	private void OnUserStatsReceived(UserStatsReceived_t stats)
	{
		// Guards the GetAchievement and GetStat calls below, which need the interface.
		if (_steamUserStats == null)
		{
			return;
		}

		// Steam can report stats for other games; only this app's ID is accepted.
		if (_gameId.ToUint64() == stats.m_nGameID)
		{
			if (stats.m_eResult == EResult.k_EResultOK)
			{
				Debug.Log("Received stats and achievements from Steam\n");

				// Set before loading, so storing can begin on the next Update. Every local counter
				// below is replaced outright by Steam's value, including any increments made
				// between event subscription and this callback.
				_isStatsValid = true;

				// load achievements
				foreach (var ach in _achievements)
				{
					// Passed by ref, so each entry's IsAchieved is overwritten with Steam's state,
					// including any unlock made locally before this load.
					_steamUserStats.GetAchievement(ach.IdString, ref ach.IsAchieved);
				}

				// load stats
				_steamUserStats.GetStat("NumMPGamesWon", ref _totalNumMpGamesWon);
				_steamUserStats.GetStat("NumMPGamesLost", ref _totalNumMpGamesLost);
				_steamUserStats.GetStat("NumAircraftDestroyed", ref _totalNumAircraftDestroyed);
				_steamUserStats.GetStat("NumSurfaceShipsDestroyed", ref _totalNumSurfaceShipsDestroyed);
				_steamUserStats.GetStat("NumSubmarinesDestroyed", ref _totalNumSubmarinesDestroyed);
				_steamUserStats.GetStat("NumLandInstallationsDestroyed", ref _totalNumLandInstallationsDestroyed);
				_steamUserStats.GetStat("NumAircraftLost", ref _totalNumAircraftLost);
				_steamUserStats.GetStat("NumSurfaceShipsLost", ref _totalNumSurfaceShipsLost);
				_steamUserStats.GetStat("NumSubmarinesLost", ref _totalNumSubmarinesLost);
				_steamUserStats.GetStat("NumLandInstallationsLost", ref _totalNumLandInstallationsLost);
			}
			else
			{
				// _isStatsValid stays false and _hasRequestedStats is already true, so Update
				// neither re-requests nor stores after this failure.
				Debug.LogError("RequestStats - failed, " + stats.m_eResult);
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: Our stats data was stored!
	//-----------------------------------------------------------------------------
	private void OnUserStatsStored(UserStatsStored_t stats)
	{
		// we may get callbacks for other games' stats arriving, ignore them
		if (_gameId.ToUint64() == stats.m_nGameID)
		{
			// Only OK, InvalidParam and other results are distinguished; each outcome is just
			// logged except InvalidParam.
			if (stats.m_eResult == EResult.k_EResultOK)
			{
				Debug.Log("StoreStats - success\n");
			}
			else if (stats.m_eResult == EResult.k_EResultInvalidParam)
			{
				// For InvalidParam, a synthetic OK stats-received record for this game is built
				// and fed to OnUserStatsReceived. This reloads every counter and achievement flag
				// from Steam, so the local values match what Steam accepted.
				Debug.LogWarning("StoreStats - some failed to validate\n");
				// One or more stats were over-achieved.  Typical only for Bounds checking.
				// In this case we set them identical to the achieved values locally, so they agree with Steamworks. 

				var userStatsReceived = new UserStatsReceived_t
				{
					m_eResult = EResult.k_EResultOK,
					m_nGameID = _gameId.ToUint64(),
				};

				// Reuses the normal load path, which also sets _isStatsValid again.
				OnUserStatsReceived(userStatsReceived);
			}
			else
			{
				Debug.LogError("StoreStats - failed, " + stats.m_eResult);
			}
		}
	}

	//-----------------------------------------------------------------------------
	// Purpose: An achievement was stored
	//-----------------------------------------------------------------------------
	private void OnAchievementStored(UserAchievementStored_t ach)
	{
		// We may get callbacks for other games' stats arriving, ignore them
		if (_gameId.ToUint64() == ach.m_nGameID)
		{
			// A maximum progress of zero is treated as a full unlock; any other value is logged as
			// a progress update with current and maximum values.
			if (0 == ach.m_nMaxProgress)
			{
				Debug.Log(string.Format("Achievement '{0}' unlocked!", ach.m_rgchAchievementName));
			}
			else
			{
				Debug.Log(string.Format("Achievement '{0}' progress callback, ({1},{2})\n", ach.m_rgchAchievementName, ach.m_nCurProgress, ach.m_nMaxProgress));
			}
		}
	}
}
