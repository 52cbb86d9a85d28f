/*
 * Runs a multiplayer game lobby window in one of two modes. With Steam, it follows a Steam lobby
 * through Steam callbacks, builds the player list from lobby members and lobby data, and carries
 * chat and alliance choices as lobby chat messages. Without Steam, it mirrors the scenario and
 * player lists that GameManager events push to it. Steam callbacks only raise flags, and Update
 * does the showing and the GetLobbyData refresh on the next frame. The owner settles alliance
 * choices by answering "ALSEL_" requests with "ALSET_" broadcasts, and a "game_starting" lobby key
 * moves every client towards the game once its connection reports Connected.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;

public class iGUISmartPrefab_GameLobbyWindow : MenuWindowBase
{
	[HideInInspector]
	public iGUI.iGUILoadingIndicator loadingIndicator1;
	[HideInInspector]
	public iGUI.iGUILabel headerLbl;
	[HideInInspector]
	public iGUI.iGUIDropDownList gamePrivacyDrpDwnLst;
	[HideInInspector]
	public iGUI.iGUIDropDownList gameTimeCompressionDrpDwnLst;
	[HideInInspector]
	public iGUI.iGUIButton invitePlayerBtn;
	[HideInInspector]
	public iGUI.iGUIContainer playerListContainer;
	[HideInInspector]
	public iGUI.iGUILabel scenarioNameLbl;
	[HideInInspector]
	public iGUI.iGUIImage scenarioPreviewImg;
	[HideInInspector]
	public iGUI.iGUILabel descHeaderLbl;
	[HideInInspector]
	public iGUI.iGUITextarea descTextArea;
	[HideInInspector]
	public iGUI.iGUILabel objHeaderLbl;
	[HideInInspector]
	public iGUI.iGUITextarea objTextArea;
	[HideInInspector]
	public iGUI.iGUIButton startGameBtn;
	[HideInInspector]
	public iGUI.iGUIPanel chatPanel;
	[HideInInspector]
	public iGUIChatScrollView chatScrollView;
	[HideInInspector]
	public iGUI.iGUITextfield chatTxtField;

	/// <summary>
	/// Set by Awake to the first instance; any later instance destroys its own game object at once.
	/// </summary>
	public static iGUISmartPrefab_GameLobbyWindow Instance;
	private MenuWindowBase _CallerWindow;
	private GameScenario _Scenario;
	/// <summary>
	/// Id of the scenario currently shown; SetScenario compares against it so a repeated scenario
	/// does not reload the labels or reset the host's automatic pick.
	/// </summary>
	private string _GameScenarioID;

	private SteamLobby _SteamLobby;
	/// <summary>
	/// Rebuilt from scratch by each GetLobbyData call and null until the first one; the
	/// GetLobbyMember and GetOtherMembersSelectedPlayer lookups read it.
	/// </summary>
	private List<SteamLobbyMember> _SteamLobbyMembers;
	/// <summary>
	/// Set from Steam callbacks and consumed in Update, so the window work happens on the next
	/// frame.
	/// </summary>
	private bool _showOnNextUpdate = false;
	private bool _getLobbyDataOnNextUpdate = false;
	/// <summary>
	/// Makes the owner auto-pick a random competitive scenario player only once per scenario;
	/// cleared whenever the scenario changes or is cleared.
	/// </summary>
	private bool _hostPlayerSelected = false;

	#region Steam
	// Steam Callbacks
	private CCallback<LobbyEnter_t> _steamCallResultLobbyEntered;
	private CCallback<LobbyChatMsg_t> _steamLobbyChatMsgCallback;
	private CCallback<LobbyDataUpdate_t> _steamLobbyDataUpdateCallback;
	private CCallback<LobbyChatUpdate_t> _steamChatDataUpdateCallback;
	private CCallback<LobbyGameCreated_t> _steamLobbyGameCreatedCallback;
#endregion

	#region Unity interface 
	void Awake()
	{
		if(Instance == null) Instance = this;
		else DestroyImmediate(gameObject);
	}

	protected override void Start()
	{
		base.Start();

		//--set default display values
		gamePrivacyDrpDwnLst.setEnabled(false);
		gameTimeCompressionDrpDwnLst.setEnabled(false);
		playerListContainer.removeAll();
		SetScenario(null);

		// Steam mode listens to Steam callbacks and connection status, while non-Steam mode
		// listens to GameManager. OnDestroy removes the GameManager handlers in both modes, which
		// C# allows for handlers never added.
		if (SteamAPI.Instance != null)
		{
			_steamCallResultLobbyEntered = new CCallback<LobbyEnter_t>(OnSteamLobbyEntered);
			_steamLobbyChatMsgCallback = new CCallback<LobbyChatMsg_t>(OnSteamLobbyChatMsg);
			_steamLobbyDataUpdateCallback = new CCallback<LobbyDataUpdate_t>(OnSteamLobbyDataUpdate);
			_steamChatDataUpdateCallback = new CCallback<LobbyChatUpdate_t>(OnSteamLobbyChatDataUpdate);
			_steamLobbyGameCreatedCallback = new CCallback<LobbyGameCreated_t>(OnSteamLobbyGameCreated);

			if (NetworkManager.Instance != null)
			{
				NetworkManager.Instance.ConnectionStatusChanged += OnConnectionStatusChanged;
			}
		}
		else
		{
			GameManager.Instance.OnScenarioChanged += OnGameScenarioChanged;
			GameManager.Instance.OnPlayerListUpdated += OnPlayerListUpdated;
			GameManager.Instance.OnPlayerInfoUpdated += OnPlayerInfoUpdated;
		}
	}

	void FixedUpdate()
	{
		// Checked on every physics step: once the backend is connected, the owner writes its game
		// server's Steam ID into the lobby, and this stops as soon as GetGameServer returns a
		// value.
		if(_SteamLobby != null && IsLobbyOwner() && _SteamLobby.GetGameServer() == null && NWBackend.ConnectionStatus == ConnectionStatusEnum.Connected)
		{
			_SteamLobby.SetGameServer(SteamMono.SteamGameServer().GetSteamID());
		}
	}

	void Update()
	{
		if(_showOnNextUpdate)
		{
			Show();
			_showOnNextUpdate = false;
		}
		if(_getLobbyDataOnNextUpdate)
		{
			GetLobbyData();
			_getLobbyDataOnNextUpdate = false;
		}
	}

	void OnDestroy()
	{
		if(GameManager.Instance != null)
		{
			GameManager.Instance.OnScenarioChanged -= OnGameScenarioChanged;
			GameManager.Instance.OnPlayerListUpdated -= OnPlayerListUpdated;
			GameManager.Instance.OnPlayerInfoUpdated -= OnPlayerInfoUpdated;
		}
		if (NetworkManager.Instance != null)
		{
			NetworkManager.Instance.ConnectionStatusChanged -= OnConnectionStatusChanged;
		}
		// The lobby is left only while Steam matchmaking is still available.
		if (_SteamLobby != null && SteamMono.SteamMatchmaking() != null)
		{
			_SteamLobby.Leave();
			_SteamLobby = null;
		}
	}
	#endregion

	#region From GameManager
	void OnGameScenarioChanged(GameScenario scenario)
	{
		SetScenario(scenario);
	}

	void SetScenario(GameScenario scenario)
	{
		_Scenario = scenario;

		if (scenario != null)
		{
			// The same id arriving again only refreshes _Scenario and leaves the displayed texts
			// as they are.
			if (scenario.Id != _GameScenarioID)
			{
				_GameScenarioID = scenario.Id;
				_hostPlayerSelected = false;

				scenarioNameLbl.label = new GUIContent(scenario.GameName.GetLocalized());
				// "as Texture" yields null when the resource path loads nothing or loads a
				// non-texture asset.
				scenarioPreviewImg.image = Resources.Load(scenario.PreviewImage) as Texture;
				descTextArea.setValue(scenario.GameDescription.GetLocalized());
				objTextArea.setValue(string.Empty);
			}
		}
		else
		{
			_GameScenarioID = string.Empty;
			_hostPlayerSelected = false;

			scenarioNameLbl.label = GUIContent.none;
			descTextArea.setValue(string.Empty);
			objTextArea.setValue(string.Empty);
		}
		// On null the preview image is hidden rather than cleared, so the old texture stays
		// assigned.
		scenarioPreviewImg.setEnabled(scenario != null);
	}
	#endregion

	#region CalledFromOthers

	public void Show(MenuWindowBase caller)
	{
		_CallerWindow = caller;
		Show();
	}
	#endregion

	protected override void OnShow()
	{
		//--Prepare controls
		rootWindow.passive = false;
		// The start button starts out passive and becomes clickable only once the player list or
		// lobby data shows enough players.
		startGameBtn.passive = true;
		startGameBtn.setEnabled(true);
		closeBtn.setEnabled(true);
		closeXBtn.setEnabled(true);
		loadingIndicator1.setEnabled(false);

		// In Steam mode the list is kept up to date item by item by GetLobbyData, so it is not
		// cleared here.
		if (SteamAPI.Instance == null)
		{
			playerListContainer.removeAll();
		}
		
		//--clear chat
		chatScrollView.removeAll();
		// Resets the scroll area's height after its messages are removed.
		chatScrollView.areaHeight = 1;
	}

	protected override void OnHide()
	{
		//--Reset state variables
		SetScenario(null);

		//--Leaving lobby
		if (_SteamLobby != null)
		{
			_SteamLobby.Leave();
			_SteamLobby = null;
		}

		//--Disconnect	
		NetworkManager.Instance.Disconnect();

		//--Show parent window
		if (_CallerWindow != null)
		{
			_CallerWindow.Show();
			_CallerWindow = null;
		}
	}

	protected override void GetLocalizedData()
	{
		headerLbl.label.text = Language.Get("GAME_LOBBY_HEADER");
		descHeaderLbl.label.text = Language.Get("UI_GENERIC_DESCRIPTION_HEADER");
		objHeaderLbl.label.text = Language.Get("UI_GENERIC_OBJECTIVES_HEADER");
		chatPanel.label.text = Language.Get("GAMELOBBY_CHAT");
		invitePlayerBtn.label.text = Language.Get("GAMELOBBY_INVITE");
		closeBtn.label.text = Language.Get("UI_GENERIC_CLOSE");
	}

	void OnPlayerListUpdated(List<PlayerInfo> players)
	{
		// Non-Steam mode rebuilds the whole list on every update instead of matching existing
		// items.
		playerListContainer.removeAll();
		//--create the player list
		foreach (PlayerInfo pl in players)
		{
			iGUI.iGUIElement el = playerListContainer.addSmartObject("GameLobbyPlayerItem");
			iGUISmartPrefab_GameLobbyPlayerItem item = el.GetComponent<iGUISmartPrefab_GameLobbyPlayerItem>();
			item.SetPlayerInfo(pl);
		}

		// With exactly one player the button is passive and shows a tooltip. With any other count,
		// zero included, only the owner gets an enabled button, and a non-owner's button is left
		// as it was.
		if(players.Count == 1)
		{
			startGameBtn.passive = true;
			startGameBtn.label.tooltip = Language.Get("GAMELOBBY_NEED_MORE_PLAYERS");
		}
		else if(IsLobbyOwner())
		{
			startGameBtn.passive = false;
			startGameBtn.label.tooltip = string.Empty;
		}
	}

	void OnPlayerInfoUpdated(PlayerInfo playerInfo)
	{
		if(playerInfo != null)
		{
			// Linear search by PlayerId that stops at the first matching item.
			for(int i = 0; i < playerListContainer.itemCount; i++)
			{
				iGUISmartPrefab_GameLobbyPlayerItem item = playerListContainer.items[i].GetComponent<iGUISmartPrefab_GameLobbyPlayerItem>();
				if(item.PlayerId == playerInfo.Id)
				{
					item.SetPlayerInfo(playerInfo);
					break;
				}
			}

			if(!IsLobbyOwner())
			{
				startGameBtn.label.text = Language.Get("GAMELOBBY_WAITING_FOR_HOST");
				startGameBtn.passive = true;
			}
			else
			{
				startGameBtn.label.text = Language.Get("GAMELOBBY_START_GAME");
				if(_Scenario != null && !_hostPlayerSelected)
				{
					// Flattens every alliance's ScenarioPlayers and keeps the competitive ones.
					// For example, alliances of 2 and 3 players with 3 competitive give Range(0,
					// 3), which picks index 0, 1 or 2 because the integer upper bound is
					// exclusive.
					List<GameScenarioPlayer> humanPlayers = _Scenario.Alliences.SelectMany((al) => al.ScenarioPlayers, (al, pl) => new { al, pl }).Where(a => a.pl.IsCompetitivePlayer).Select(a => a.pl).ToList();
					if(humanPlayers.Count > 0)
					{
						int r = UnityEngine.Random.Range(0, humanPlayers.Count);
						NetworkManager.Instance.SelectPlayer(humanPlayers[r].Id);
						_hostPlayerSelected = true;
					}
				}
			}
		}
	}

	#region CallBacks
	public void startGameBtn_Click(iGUI.iGUIButton caller)
	{
		// Steam mode marks the lobby as starting so other clients see it in lobby data, then
		// starts a server sized to the current member count. Without Steam, the game scene loads
		// only if a server is already running.
		if(_SteamLobby != null)
		{
			_SteamLobby.SetData("game_starting", "1");
			NetworkManager.Instance.StartServer(true, _SteamLobby.GetNumLobbyMembers());
		}
		else if(NetworkManager.Instance.IsServerRunning)
		{
			NetworkManager.Instance.LoadGameScene();
			GameManager.Instance.LoadMenuOrGameScene();
		}
	}

	public void invitePlayerBtn_Init(iGUI.iGUIButton caller)
	{
		// Inviting is only possible when Steam is present.
		caller.setEnabled(SteamAPI.Instance != null);
		caller.passive = false;
	}

	public void invitePlayerBtn_Click(iGUI.iGUIButton caller)
	{
		// Opens Steam's overlay invite dialog for the current lobby.
		SteamMono.SteamFriends().ActivateGameOverlay("LobbyInvite");
	}

	public void chatTxtField_EnterKey(iGUI.iGUITextfield caller)
	{
		// Empty text or no lobby sends nothing, but the field is still cleared and refocused.
		if(!string.IsNullOrEmpty(caller.value) && _SteamLobby != null)
		{
			_SteamLobby.SendChatMsg(caller.value);
		}
		caller.setValue(string.Empty);
		caller.focus();
	}
	#endregion

	#region Private
	//--Steam Callbacks
	private void OnSteamLobbyEntered(LobbyEnter_t callback)
	{
		// The lobby object is created even on failure so that it can be left below.
		_SteamLobby = new SteamLobby(callback.m_ulSteamIDLobby);

		// Any non-success response is shown as a message box, with a specific text for the common
		// reasons and the raw response name otherwise.
		if (callback.m_EChatRoomEnterResponse != (uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess)
		{
			EChatRoomEnterResponse response = (EChatRoomEnterResponse)callback.m_EChatRoomEnterResponse;

			switch(response)
			{
			case EChatRoomEnterResponse.k_EChatRoomEnterResponseDoesntExist:
				iGUISmartPrefab_MessageBox.Create(Language.Get("GAMELOBBY_LOBBY_FAIL"), Language.Get("GAMELOBBY_NOT_VALID"));
				break;
			case EChatRoomEnterResponse.k_EChatRoomEnterResponseFull:
				iGUISmartPrefab_MessageBox.Create(Language.Get("GAMELOBBY_LOBBY_FAIL"), Language.Get("GAMELOBBY_LOBBY_FULL"));
                break;
			case EChatRoomEnterResponse.k_EChatRoomEnterResponseBanned:
			case EChatRoomEnterResponse.k_EChatRoomEnterResponseCommunityBan:
				iGUISmartPrefab_MessageBox.Create(Language.Get("GAMELOBBY_LOBBY_FAIL"), Language.Get("GAMELOBBY_BANNED_FROM_STEAM"));
				break;
			case EChatRoomEnterResponse.k_EChatRoomEnterResponseMemberBlockedYou:
			case EChatRoomEnterResponse.k_EChatRoomEnterResponseYouBlockedMember:
				iGUISmartPrefab_MessageBox.Create(Language.Get("GAMELOBBY_LOBBY_FAIL"), Language.Get("GAMELOBBY_BLOCKED"));
				break;
			default:
				iGUISmartPrefab_MessageBox.Create(Language.Get("GAMELOBBY_LOBBY_FAIL"), Language.Get("GAMELOBBY_FAILED_TO_ENTER") + " (" + response.ToString() + ")");
				break;
			}

			//--Leaving lobby
			_SteamLobby.Leave();
			_SteamLobby = null;
		}
		else
		{
			// On success the list is cleared, and both showing the window and reading the lobby
			// data are deferred to Update.
			GameManager.Instance.GameState = EClientGameState.InLobby;
			playerListContainer.removeAll();
			SteamAPI.SetSteamStatus("In a lobby");
			_showOnNextUpdate = true;
			_getLobbyDataOnNextUpdate = true;
		}
	}

	private void OnSteamLobbyDataUpdate(LobbyDataUpdate_t callback)
	{
		// Callbacks for any lobby other than the current one are ignored, here and in the handlers
		// below.
		if (_SteamLobby == null || !_SteamLobby.Equals(callback.m_ulSteamIDLobby))
		{
			return;
		}
		_getLobbyDataOnNextUpdate = true;
	}

	private void OnSteamLobbyChatDataUpdate(LobbyChatUpdate_t callback)
	{
		if (_SteamLobby == null || !_SteamLobby.Equals(callback.m_ulSteamIDLobby))
		{
			return;
		}
		_getLobbyDataOnNextUpdate = true;
	}

	private void OnSteamLobbyGameCreated(LobbyGameCreated_t callback)
	{
		if (_SteamLobby == null || !_SteamLobby.Equals(callback.m_ulSteamIDLobby))
		{
			return;
		}

		// Connects to the game server the lobby reports, but only if not connected yet and a
		// server ID is set.
		if (!NetworkManager.Instance.IsConnected && _SteamLobby.GetGameServer() != null)
		{
			NetworkManager.Instance.Connect(_SteamLobby.GetGameServer());
		}
	}

	private void OnSteamLobbyChatMsg(LobbyChatMsg_t callback)
	{
		if (_SteamLobby == null || !_SteamLobby.Equals(callback.m_ulSteamIDLobby))
		{
			return;
		}

		// Every chat entry is either a plain message or one of the two alliance commands below.
		string entry = _SteamLobby.GetChatEntry((int)callback.m_iChatID);

		// Format "ALSEL_<id>_", sent by OnAllianceSelectValueChange, and only the owner acts on
		// it. "ALSEL_p2_" splits into ["ALSEL", "p2", ""], so str[1] is "p2", and an id is cut at
		// its first underscore.
		if(entry.StartsWith("ALSEL_")) //--Alliance select
		{
			if(IsLobbyOwner())
			{
				string[] str = entry.Split('_');
				string alId = str[1];
				SteamLobbyMember lm = GetLobbyMember(callback.m_ulSteamIDUser);

				// If no member already holds that id, the owner stores it under "AL_<steamId>" and
				// broadcasts it. Otherwise the owner re-broadcasts the sender's current choice so
				// their list reverts, and sends nothing if the sender is not among the known
				// members.
				if(_SteamLobbyMembers.Find((SteamLobbyMember m) => m.SelectedPlayerId == alId) == null)
				{
					_SteamLobby.SetData("AL_" + callback.m_ulSteamIDUser.ToString(), alId);
					_SteamLobby.SendChatMsg("ALSET_" + callback.m_ulSteamIDUser.ToString() + "_" + alId + "_");
				}
				else if(lm != null)
				{
					_SteamLobby.SendChatMsg("ALSET_" + lm.SteamID.ToString() + "_" + lm.SelectedPlayerId + "_");
				}
			}
		}
		else if(entry.StartsWith("ALSET_")) //--Alliance set
		{
			ulong senderId = callback.m_ulSteamIDUser;
			// Alliance assignments are accepted only from the lobby owner.
			if(senderId != _SteamLobby.GetLobbyOwner().ConvertToUint64())
			{
				return;
			}

			// "ALSET_123_p2_" splits into ["ALSET", "123", "p2", ""]: str[1] is the member's Steam
			// ID and str[2] the chosen scenario player. Entries with fewer than 3 parts or a
			// non-numeric ID are dropped.
			string[] str = entry.Split('_');
			if(str.Length < 3)
			{
				return;
			}
			string alId = str[2];
			ulong steamId;
			if(!UInt64.TryParse(str[1], out steamId))
			{
				return;
			}

			SteamLobbyMember lm = GetLobbyMember(steamId);
			if(lm != null)
			{
				lm.SelectedPlayerId = alId;

				//--set selected alliance on all items
				for(int i=0; i < playerListContainer.itemCount; i++)
				{
					if(playerListContainer.items[i] != null)
					{
						iGUISmartPrefab_GameLobbyPlayerItem item = playerListContainer.items[i].GetComponent<iGUISmartPrefab_GameLobbyPlayerItem>();
						if(item != null)
						{
							SteamLobbyMember player = GetLobbyMember(item.PlayerId);
							if(player != null)
							{
								item.UpdateAllianceList(GetOtherMembersSelectedPlayer(player));
								item.SetSelectedScenarioPlayer (player.SelectedPlayerId);
							}
						}
					}
				}
			}
		}
		else //--Chat message
		{
			// Anything without a command prefix is shown as chat under the sender's persona name.
			string username = SteamAPI.Instance.GetFriendPersonaName(callback.m_ulSteamIDUser);
			chatScrollView.addChatMessage(username, entry);
		}
	}

	/// <summary>
	/// Collects the non-empty selections of every other member, compared by 64-bit Steam ID. With
	/// A(p1), B(empty) and C(p3), calling it for A returns [p3].
	/// </summary>
	private List<string> GetOtherMembersSelectedPlayer(SteamLobbyMember member)
	{
		return(_SteamLobbyMembers
			.Where((SteamLobbyMember m) => m.SteamID.ConvertToUint64() != member.SteamID.ConvertToUint64() && !string.IsNullOrEmpty(m.SelectedPlayerId))
			.Select<SteamLobbyMember, string>((SteamLobbyMember m) => m.SelectedPlayerId)
				   .ToList());
	}

	/// <summary>
	/// Matches the decimal string form of the Steam ID, which is how list items store PlayerId.
	/// </summary>
	private SteamLobbyMember GetLobbyMember(string memberId)
	{
		return(_SteamLobbyMembers.Find((SteamLobbyMember m) => m.SteamID.ConvertToUint64().ToString() == memberId));
	}

	private SteamLobbyMember GetLobbyMember(ulong memberId)
	{
		return(_SteamLobbyMembers.Find((SteamLobbyMember m) => m.SteamID.ConvertToUint64() == memberId));
	}

	/// <summary>
	/// Get the lobby members and display any changes to the user interface. Set the scenario is it has not been set.
	/// </summary>
	private void GetLobbyData()
	{
		if (_SteamLobby == null)
		{
			return;
		}
		//--get get scenario info if not already set
		if(_Scenario == null)
		{
			// The scenario is taken once from the lobby's "levelid" key and then kept until the
			// window is hidden.
			GameScenario scenario = GameManager.Instance.GetScenario(_SteamLobby.GetData("levelid"));
			SetScenario(scenario);
			GameManager.Instance.CurrentScenarioId = _GameScenarioID;
		}

		// Members are rebuilt on each call, while list items are reused by matching PlayerId
		// against each member's decimal Steam ID.
		_SteamLobbyMembers = new List<SteamLobbyMember>();
		int numOfMembers = _SteamLobby.GetNumLobbyMembers();
		
		// Get members
		for (int i = 0; i < numOfMembers; i++)
		{
			CSteamID playerId = _SteamLobby.GetLobbyMemberByIndex(i);
			
			// Invalid IDs never enter _SteamLobbyMembers, so any item they had is removed below.
			if (!playerId.IsValid()) continue;

			//--look for existing item
			iGUISmartPrefab_GameLobbyPlayerItem item = null;
			for (int j = 0; j < playerListContainer.itemCount; j++)
			{
				if (playerListContainer.items[j] != null)
				{
					iGUISmartPrefab_GameLobbyPlayerItem curItem = playerListContainer.items[j].GetComponent<iGUISmartPrefab_GameLobbyPlayerItem>();
					if (curItem != null)
					{
						if (curItem.PlayerId == playerId.ConvertToUint64().ToString())
						{
							item = curItem;
						}
					}
				}
			}

			//--update member data
			SteamLobbyMember member = new SteamLobbyMember(playerId);
			// The selection comes from the "AL_<steamId>" lobby key, which only the owner writes,
			// in OnSteamLobbyChatMsg.
			member.SelectedPlayerId = _SteamLobby.GetData("AL_" + playerId.ConvertToUint64().ToString());
			_SteamLobbyMembers.Add(member);

			//--create list item
			if (item == null)
			{
				iGUI.iGUIElement el = playerListContainer.addSmartObject("GameLobbyPlayerItem");
				if (el != null)
				{
					item = el.GetComponent<iGUISmartPrefab_GameLobbyPlayerItem>();
					string username = SteamAPI.Instance.GetFriendPersonaName(playerId);
					//--add chat message
					chatScrollView.addChatMessage(String.Format(Language.Get("PLAYER_JOINED_LOBBY"), username), Color.green);
                    //--player admin control
                    item.allianceSelectDrpDwnLst.valueChangeCallback = OnAllianceSelectValueChange;
					item.UpdateAllianceList(GetOtherMembersSelectedPlayer(member));
					item.SetSelectedScenarioPlayer(member.SelectedPlayerId);
				}
			}
			if (item != null)
			{
				item.SetSteamUser(playerId);
			}
		}
		
		//--remove players who have left
		for (int j = 0; j < playerListContainer.itemCount; j++)
		{
			if (playerListContainer.items[j] != null)
			{
				iGUISmartPrefab_GameLobbyPlayerItem curItem = playerListContainer.items[j].GetComponent<iGUISmartPrefab_GameLobbyPlayerItem>();
				if (curItem != null)
				{
					if (GetLobbyMember(curItem.PlayerId) == null)
					{
						//--add chat message
						chatScrollView.addChatMessage(String.Format(Language.Get("PLAYER_LEFT_LOBBY"), curItem.playerNameLbl.label.text), Color.green);
						DestroyImmediate(curItem.gameObject);
					}
				}
			}
		}
		playerListContainer.refreshRect();

		//--update button states
		if (!IsLobbyOwner())
		{
			startGameBtn.label.text = Language.Get("GAMELOBBY_WAITING_FOR_HOST");
			startGameBtn.passive = true;
		}
		else if(numOfMembers == 1)
		{
			startGameBtn.label.text = Language.Get("GAMELOBBY_START_GAME");
			startGameBtn.passive = true;
			startGameBtn.label.tooltip = Language.Get("GAMELOBBY_NEED_MORE_PLAYERS");
		}
		else if(IsLobbyOwner())
		{
			startGameBtn.label.text = Language.Get("GAMELOBBY_START_GAME");
			startGameBtn.passive = false;
			startGameBtn.label.tooltip = string.Empty;
		}
		// Inviting turns passive while the lobby is full, and the tooltip gives the reason.
		invitePlayerBtn.passive = _SteamLobby.IsFull();
		if(invitePlayerBtn.passive)
		{
			invitePlayerBtn.label.tooltip = Language.Get("GAMELOBBY_LOBBY_FULL");
		}
		else
		{
			invitePlayerBtn.label.tooltip = Language.Get("GAMELOBBY_INVITE_FRIEND");
		}

		// Once the game is starting, closing and starting are locked and the loading indicator is
		// shown until the scene changes.
		if (_SteamLobby.GetData("game_starting") == "1")
		{
			startGameBtn.setEnabled(false);
			closeBtn.setEnabled(false);
			closeXBtn.setEnabled(false);
			loadingIndicator1.setEnabled(true);
		}
	}

	private void OnConnectionStatusChanged(ConnectionStatusEnum status)
	{
		switch(status)
		{
		// Only the Connected status is handled; every other status is ignored.
		case ConnectionStatusEnum.Connected:
		{
			//--get scenario id for server
			if (_SteamLobby != null)
			{
				// The administrator loads the lobby's scenario on the server and enables starting
				// when anyone else is present.
				if (GameManager.Instance.IsAdministrator)
				{
					NetworkManager.Instance.LoadScenario(_SteamLobby.GetData("levelid"));
					if(_SteamLobby.GetNumLobbyMembers() > 1)
					{
						startGameBtn.passive = false;
						startGameBtn.label.tooltip = string.Empty;
					}
				}
				
				//--check for game starting, and go to HQ
				if (_SteamLobby.GetData("game_starting") == "1")
				{
					SteamLobbyMember member = GetLobbyMember(SteamAPI.Instance.GetLocalPlayerId());
					if(member != null)
					{
						if(!string.IsNullOrEmpty(member.SelectedPlayerId))
						{
							NetworkManager.Instance.SelectPlayer(member.SelectedPlayerId);
						}
						else if(_Scenario != null && GameManager.Instance.IsAdministrator)
						{
							List<string> selectedPlayers = GetOtherMembersSelectedPlayer(member);
							List<GameScenarioPlayer> humanPlayers = _Scenario.Alliences.SelectMany((al) => al.ScenarioPlayers, (al, pl) => new { al, pl }).Where(a => a.pl.IsPlayableAsHuman && !selectedPlayers.Contains(a.pl.Id)).Select(a => a.pl).ToList();
							if(humanPlayers.Count > 0)
							{
								int r = UnityEngine.Random.Range(0, humanPlayers.Count);
								NetworkManager.Instance.SelectPlayer(humanPlayers[r].Id);
							}
						}
					}
						
					GameManager.Instance.CurrentScenarioId = _SteamLobby.GetData("levelid");
					GameManager.Instance.LoadMenuOrGameScene();
				}
			}
		}
		break;
		}
	}

	/// <summary>
	/// With a lobby, the local user id is compared with the owner's decimal Steam ID; without one,
	/// the administrator flag decides.
	/// </summary>
	private bool IsLobbyOwner()
	{
		if(_SteamLobby != null)
		{
			return GameManager.Instance.GetLocalUserId() == _SteamLobby.GetLobbyOwner().ConvertToUint64().ToString();
		}
		return GameManager.Instance.IsAdministrator;
	}

    private void OnAllianceSelectValueChange(iGUI.iGUIElement caller)
    {
        Debug.Log("OnAllianceSelectValueChange");
		iGUISmartPrefab_GameLobbyPlayerItem item = caller.container.GetComponent<iGUISmartPrefab_GameLobbyPlayerItem>();
		if(item != null)
		{
            Debug.Log("Got player item");
			// Sends only a request, and the owner's ALSET_ reply is what actually changes the
			// selections shown to everyone.
			_SteamLobby.SendChatMsg("ALSEL_" + item.GetSelectedScenarioPlayer() + "_");
		}
    }
	#endregion
}
