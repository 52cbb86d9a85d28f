/*
 * Drives the Steam client from one Unity singleton. On awake it registers callbacks, starts Steam
 * or quits, reads the local user and picks the UI language, and Update then pumps Steam callbacks
 * each frame. Lobby joins come from the command line, Steam join requests or direct calls, and all
 * of them go through a coroutine that first leaves any running game. Lobby lists are fetched one
 * request at a time, and the handler is held until the match-list callback arrives.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;

public class SteamAPI : UnitySingleton<SteamAPI>
{
	public delegate void SteamLobbyListHandler(List<SteamLobby> lobbyList);

	public uint AppId = 200050;

	public ENotificationPosition OverlayNotificationPosition = ENotificationPosition.k_EPositionBottomRight;
	public bool UseSteamNetworking = false;

	private CSteamID _steamIdLocalUser = null;
	private readonly List<SteamLobby> _steamLobbyList = new List<SteamLobby>();

	private SteamLobby _steamLobby;

	SteamStatsAndAchievements _statsAndAchievements;

	CCallback<SteamShutdown_t> m_SteamShutdownCallback;
	CCallback<LobbyMatchList_t> m_SteamCallResultLobbyMatchList;
	CCallback<GameLobbyJoinRequested_t> m_SteamGameLobbyJoinRequest;
	// Callback for when the game is launched via the Steam "Play" button or the Steam overlay friends "Join Game" option
	CCallback<GameRichPresenceJoinRequested_t> m_GameJoinRequested;

	SteamLobbyListHandler m_SteamLobbyListReceivedCallback;

	/// <summary>
	/// True while a lobby list request is pending; it blocks new requests and makes stray
	/// match-list callbacks be ignored.
	/// </summary>
	private bool _isRequestingLobbies = false;

	protected override void AwakeDone()
	{
		try
		{
			m_SteamShutdownCallback = new CCallback<SteamShutdown_t>(OnSteamShutdown);
			m_SteamCallResultLobbyMatchList = new CCallback<LobbyMatchList_t>(OnLobbyMatchListReceived);
			m_SteamGameLobbyJoinRequest = new CCallback<GameLobbyJoinRequested_t>(OnGameLobbyJoinRequested);
			m_GameJoinRequested = new CCallback<GameRichPresenceJoinRequested_t>(OnGameJoinRequested);
	
			// If Steam reports that the game must be relaunched through the client, this instance
			// quits at once.
			if (SteamMono.SteamAPI_RestartAppIfNecessary(AppId))
			{
				Application.Quit();
				return;
			}
	
			if (!SteamMono.SteamAPI_Init())
			{
				Debug.LogError("SteamAPIMono_Init() failed\n");

				iGUISmartPrefab_MessageBox.Create(
						Language.Get("STEAM_FATAL_ERROR"), 
						Language.Get("STEAM_MUST_BE_RUNNING"),
						OnFatalMessageClosed);

				// Disabling the component stops Unity from calling Update, which would otherwise
				// use the still-null stats object.
				enabled = false;
				return;
			}
	
			SteamMono.SteamClient().SetWarningMessageHook(ErrorMessage);
			SteamMono.SteamUtils().SetOverlayNotificationPosition(OverlayNotificationPosition);
	
			if (SteamMono.SteamUser().BLoggedOn())
			{
				// Stays null when the user is not logged on; the local-player getters then return
				// 0 or an empty string.
				_steamIdLocalUser = SteamMono.SteamUser().GetSteamID();
			}
			
			if (enabled)
			{
				_statsAndAchievements = new SteamStatsAndAchievements();

				// A user without a subscription to AppId is treated as demo and always gets
				// English.
				GameManager.IsDemo = !SteamMono.SteamApps().BIsSubscribedApp(AppId);

				if (GameManager.IsDemo)
				{
					Language.SwitchLanguage("EN");
				}
				else
				{
					string gameLanguage = SteamMono.SteamApps().GetCurrentGameLanguage();

					// Maps Steam's language name to a two-letter code; any other language, e.g.
					// "italian", falls to English.
					switch (gameLanguage)
					{
					case "german":
						Language.SwitchLanguage("DE");
						break;

					case "french":
						Language.SwitchLanguage("FR");
						break;

					case "spanish":
						Language.SwitchLanguage("ES");
						break;

					case "russian":
						Language.SwitchLanguage("RU");
						break;

					case "norwegian":
						Language.SwitchLanguage("NO");
						break;

					default:
						Language.SwitchLanguage("EN");
						break;
					}
				}
			}
		}
		catch (Exception e)
		{
			Debug.LogError("[SteamAPI] Fatal error: " + e.Message);

			iGUISmartPrefab_MessageBox.Create(
					Language.Get("STEAM_FATAL_ERROR"), 
					Language.Get("STEAM_INIT_ERROR") + e.Message,
					OnFatalMessageClosed);
			
			enabled = false;
		}
	}

	public void Init()
	{
		// Joins the lobby named by a +connect_lobby argument; with none, the ID stays invalid and
		// nothing happens.
		CSteamID lobbyId = new CSteamID();
		ParseCommandLine(ref lobbyId);
		
		if(lobbyId.IsValid())
		{
			JoinLobby(lobbyId);
		}
	}

	private void OnFatalMessageClosed(bool accepted)
	{
		Application.Quit();
	}

	/// <summary>
	/// Scans the arguments from index 1, which skips the executable, and each +connect_lobby takes
	/// the next argument as a decimal ID, so a later one overwrites an earlier one. For example,
	/// with {exe, "+connect_lobby", "123"}, i=1 matches, i=2 parses 123, and i=3 ends the loop.
	/// </summary>
	private void ParseCommandLine(ref CSteamID lobbyId)
	{
		string[] args = Environment.GetCommandLineArgs();
		
		int i = 1;

		while (i < args.Length)
		{
			if (args[i++] == "+connect_lobby")
			{
				ulong id = Convert.ToUInt64(args[i++]);
				lobbyId = new CSteamID(id);
			}
		}
	}

	protected override void OnDestroyDone()
	{
		SteamMono.SteamAPI_Shutdown();
	}

	void OnApplicationQuit()
	{
		SteamMono.SteamAPI_Shutdown();
	}

	void Update()
	{
		SteamMono.SteamAPI_RunCallbacks();
		_statsAndAchievements.Update();
	}

	public CSteamID GetLocalPlayerSteamID()
	{
		return _steamIdLocalUser;
	}

	public ulong GetLocalPlayerId()
	{
		// The cast to object forces a reference null test, which bypasses any == overload on
		// CSteamID.
		return (object)_steamIdLocalUser != null ? _steamIdLocalUser.ConvertToUint64() : 0;
	}

	public string GetLocalPlayerName()
	{
		return (object)_steamIdLocalUser != null ? SteamMono.SteamFriends().GetFriendPersonaName(_steamIdLocalUser) : string.Empty;
	}

	public string GetFriendPersonaName(ulong steamId)
	{
		return GetFriendPersonaName(new CSteamID(steamId));
	}

	public string GetFriendPersonaName(CSteamID steamId)
	{
		return SteamMono.SteamFriends().GetFriendPersonaName(steamId);
	}

	public void CreateLobby(ELobbyType lobbyType, int maxMembers)
	{
		// Sets the game state and rich presence; the lobby creation result is not handled in this
		// method.
		UnitySingleton<GameManager>.Instance.GameState = EClientGameState.CreatingLobby;
		ulong hSteamAPICall = SteamMono.SteamMatchmaking().CreateLobby(lobbyType, maxMembers);

		SteamMono.SteamFriends().SetRichPresence("status", "Creating a lobby");
	}

	public void JoinLobby(CSteamID lobbyId)
	{
		StartCoroutine(JoinLobbyRoutine(lobbyId));
	}

	IEnumerator JoinLobbyRoutine(CSteamID lobbySteamId)
	{
		ulong lobbyId = lobbySteamId.ConvertToUint64();

		// When a game is running, exits to the menu and waits until the menu exists and is
		// initialized, plus one more frame, before joining.
		if (iGUICode_Game.Instance != null)
		{
			GameManager.ExitToMenu();

			while (iGUICode_Menu.Instance == null || iGUICode_Menu.Instance.IsInitialized == false)
			{
				yield return null;
			}

			yield return null;
		}

		UnitySingleton<GameManager>.Instance.GameState = EClientGameState.JoiningLobby;
		ulong hSteamAPICall = SteamMono.SteamMatchmaking().JoinLobby(new CSteamID(lobbyId));

		SteamMono.SteamFriends().SetRichPresence("status", "Joining a lobby");
	}


	private void OnSteamShutdown(SteamShutdown_t callback)
	{
		Application.Quit();
	}

	private void OnGameJoinRequested(GameRichPresenceJoinRequested_t callback)
	{
		// Reads the lobby from the process command line, not from the callback's data.
		CSteamID lobbyId = new CSteamID();

		ParseCommandLine(ref lobbyId);
		
		if(lobbyId.IsValid())
		{
			JoinLobby(lobbyId);
		}
	}

	public void RequestLobbyList(SteamLobbyListHandler callbackHandler)
	{
		// While a request is pending, further calls are ignored and their handlers are never
		// called.
		if (!_isRequestingLobbies)
		{
			_isRequestingLobbies = true;
			m_SteamLobbyListReceivedCallback = callbackHandler;

			ulong hSteamAPICall = SteamMono.SteamMatchmaking().RequestLobbyList();
		}
	}

	void OnLobbyMatchListReceived(LobbyMatchList_t callback)
	{
		if (!_isRequestingLobbies)
		{
			return;
		}

		_isRequestingLobbies = false;

		// The same list object is cleared and refilled on every result, so a handler that keeps
		// the reference sees it change.
		_steamLobbyList.Clear();

		for (int i = 0; i < callback.m_nLobbiesMatching; i++)
		{
			SteamLobby lobby = new SteamLobby(SteamMono.SteamMatchmaking().GetLobbyByIndex(i));

			// If the lobby doesn't have cached data, the name will be empty so we need to trigger
			// the master server querying.
			if (string.IsNullOrEmpty(lobby.Name))
			{
				lobby.RequestData();
			}

			_steamLobbyList.Add(lobby);
		}

		// The handler fires once per request and is then dropped.
		if (m_SteamLobbyListReceivedCallback != null)
		{
			m_SteamLobbyListReceivedCallback(_steamLobbyList);
			m_SteamLobbyListReceivedCallback = null;
		}
	}

	private void OnGameLobbyJoinRequested(GameLobbyJoinRequested_t callback)
	{
		JoinLobby(callback.m_steamIDLobby);
	}

	public static void SetSteamStatus(string status)
	{
		SteamMono.SteamFriends().SetRichPresence("status", status);
	}

	void ErrorMessage(int severity, String message)
	{
		Debug.LogError(message);
	}
}
