/*
 * Lets the player pick a game to join, from Steam lobbies when the Steam singleton exists and from
 * a LAN query otherwise. Found servers become rows in the scroll view, merged by HostId. The
 * selected row is kept in the scroll view's userData, and its scenario fills the detail panel.
 * With Steam, the list is requested again after each reply while the window is enabled, and the
 * move to the game lobby waits for the lobby-entered callback. A LAN or manual IP connect moves to
 * the lobby at once.
 */
using UnityEngine;
using System.Collections.Generic;

using RALRENOR.NavalWar.NWComms.Entities;

using iGUI;

public class iGUISmartPrefab_JoinGameWindow : MenuWindowBase
{
	[HideInInspector]
	public iGUILoadingIndicator loadingIndicator1;
	[HideInInspector]
	public iGUILabel headerLbl;
	[HideInInspector]
	public iGUIPanel serverFilterPnl;
	[HideInInspector]
	public iGUIDropDownList serverPrivacyFilterDrpDwnLst;
	[HideInInspector]
	public iGUILabel serverNameLbl;
	[HideInInspector]
	public iGUILabel serverScenarioLbl;
	[HideInInspector]
	public iGUIStyleScrollview scenariosScrollView;
	[HideInInspector]
	public iGUILabel scenarioNameLbl;
	[HideInInspector]
	public iGUIImage scenarioPreviewImg;
	[HideInInspector]
	public iGUILabel descHeaderLbl;
	[HideInInspector]
	public iGUITextarea descTextArea;
	[HideInInspector]
	public iGUILabel alliancesHeaderLbl;
	[HideInInspector]
	public iGUIContainer alliancesContainer;
	[HideInInspector]
	public iGUIImage allianceNatoImg;
	[HideInInspector]
	public iGUIImage allianceRussiaImg;
	[HideInInspector]
	public iGUIButton joinGameBtn;
	[HideInInspector]
	public iGUIButton connectIPBtn;

	private ServerInfo _SelectedServer = null;
	private GameScenario _SelectedServerScenario = null;

	private iGUIElement _ConnectIPDialog = null;

	private bool m_bRequestLobbyList = false;

	private CCallback<LobbyEnter_t> _steamCallResultLobbyEntered;

	protected override void Start()
	{
		base.Start();

		// The lobby-entered callback is registered only when Steam is present.
		if(UnitySingleton<SteamAPI>.Instance != null)
			_steamCallResultLobbyEntered = new CCallback<LobbyEnter_t>(OnSteamLobbyEntered);
	}

	void Update()
	{
		if(m_bRequestLobbyList && UnitySingleton<SteamAPI>.Instance != null)
		{
			// The flag is cleared before the request, so each reply arms at most one further
			// request.
			m_bRequestLobbyList = false;
			UnitySingleton<SteamAPI>.Instance.RequestLobbyList(OnSteamLobbyListReceived);
		}
	}

	private void ClearServerList()
	{
		SetSelectedServer(null);
		scenariosScrollView.removeAll();
		scenariosScrollView.areaHeight = 1.0f;
	}

	private void SetSelectedServer(ServerInfo server)
	{
		_SelectedServer = server;
		descHeaderLbl.setEnabled(server != null);
		descTextArea.setEnabled(server != null);
		alliancesHeaderLbl.setEnabled(server != null);
		alliancesContainer.setEnabled(server != null);
		joinGameBtn.passive = server == null;
		_SelectedServerScenario = server != null ? server.Scenario : null;
		// Both alliance images start hidden. The loop below turns on only those whose ids appear
		// in the scenario.
		allianceNatoImg.setEnabled(false);
		allianceRussiaImg.setEnabled(false);

		if(_SelectedServerScenario != null)
		{
			scenarioNameLbl.label.text = _SelectedServerScenario.GameName.GetLocalized();
			scenarioPreviewImg.image = Resources.Load(_SelectedServerScenario.PreviewImage) as Texture;
			descTextArea.setValue(_SelectedServerScenario.GameDescription.GetLocalized());
			
			foreach(GameScenarioAlliance alliance in _SelectedServerScenario.Alliences)
			{
				if(string.IsNullOrEmpty( alliance.Id )) continue;

				// Ids are compared after upper-casing. Any other non-empty id only logs a warning.
				if(alliance.Id.ToUpper() == "NATO") {
					allianceNatoImg.setEnabled(true);
				} else if(alliance.Id.ToUpper() == "RUSSIA") {
					allianceRussiaImg.setEnabled(true);
				} else {
					Debug.LogWarning("Unknown alliance: "+alliance.Id.ToUpper());
				}
			}
		}
		else
		{
			scenarioNameLbl.label.text = string.Empty;
			descTextArea.setValue(string.Empty);
			// SetSelected(false) does not raise OnSelected, so deselecting here does not loop back
			// into OnServerItemSelected.
			if(scenariosScrollView.userData != null)
			{
				iGUISmartPrefab_JoinGameServerItem sselectedItem = (iGUISmartPrefab_JoinGameServerItem)scenariosScrollView.userData;
				sselectedItem.SetSelected(false);
				scenariosScrollView.userData = null;
			}
		}
		scenarioPreviewImg.setEnabled(_SelectedServerScenario != null);
	}

	protected override void OnShow()
	{
		joinGameBtn.setEnabled(true);
		closeBtn.setEnabled(true);
		closeXBtn.setEnabled(true);
		loadingIndicator1.setEnabled(false);

		// Rows from an earlier showing are dropped before the new query refills the list.
		ClearServerList();
		
		if(UnitySingleton<SteamAPI>.Instance != null)
			UnitySingleton<SteamAPI>.Instance.RequestLobbyList(OnSteamLobbyListReceived);
		else
			UnitySingleton<NetworkManager>.Instance.StartLANQuery(OnLANQueryResult);
	}
	
	protected override void OnHide()
	{
		// The LAN query is stopped whichever search path was used.
		UnitySingleton<NetworkManager>.Instance.StopLANQuery();
		ClearServerList();
	}
	
	protected override void GetLocalizedData()
	{
		headerLbl.label.text = Language.Get ("JOIN_GAME_HEADER");
		descHeaderLbl.label.text = Language.Get ("UI_GENERIC_DESCRIPTION_HEADER");
		alliancesHeaderLbl.label.text = Language.Get ("UI_GENERIC_ALLIANCE_HEADER");
		closeBtn.label.text = Language.Get ("UI_GENERIC_CLOSE");
		joinGameBtn.label.text = Language.Get ("GAMELOBBY_JOIN_GAME");
	}
	
	public void joinGameBtn_Click(iGUIButton caller)
	{
		if(UnitySingleton<SteamAPI>.Instance != null)
		{
			// HostId holds the lobby's Steam id as a decimal string, built in
			// OnSteamLobbyListReceived, so it parses back into a CSteamID. The buttons stay
			// disabled and the indicator stays visible until OnSteamLobbyEntered hides the window.
			CSteamID serverId = new CSteamID(ulong.Parse(_SelectedServer.HostId));
			UnitySingleton<SteamAPI>.Instance.JoinLobby(serverId);

			joinGameBtn.setEnabled(false);
			closeBtn.setEnabled(false);
			closeXBtn.setEnabled(false);
			loadingIndicator1.setEnabled(true);
		}
		else
		{
			if(UnitySingleton<NetworkManager>.Instance.Connect(_SelectedServer.IPAddress, _SelectedServer.Port))
			{
				Hide();
				iGUISmartPrefab_GameLobbyWindow.Instance.Show(this);
			}
			else
			{
				iGUISmartPrefab_MessageBox.Create(Language.Get("STEAM_CONNECT_FAIL"),
				                                  Language.Get("STEAM_FAILED_TO_CONNECT"));
			}
		}
	}
	
	private void OnLANQueryResult(ServerInfo info)
	{
		AddServer(info);
	}

	private void AddServer(ServerInfo info)
	{
		// The scenario is looked up from LevelID before the row is filled, so the row can show the
		// scenario's name.
		info.Scenario = UnitySingleton<GameManager>.Instance.GetScenario(info.LevelID);

		// Check if exist, update if so
		for(int i = 0; i < scenariosScrollView.itemCount; i++)
		{
			iGUISmartPrefab_JoinGameServerItem item = scenariosScrollView.items[i].GetComponent<iGUISmartPrefab_JoinGameServerItem>();
			// A row with the same HostId is refreshed in place rather than duplicated.
			if(item != null && item.Server.HostId == info.HostId)
			{
				item.SetServer(info);
				return;
			}
		}

		iGUISmartPrefab_JoinGameServerItem serverItem = scenariosScrollView.addSmartObject("JoinGameServerItem").GetComponent<iGUISmartPrefab_JoinGameServerItem>();
		serverItem.SetServer(info);
		serverItem.OnSelected += OnServerItemSelected;
		// A new row for the server that is already selected is marked selected again. SetSelected
		// raises OnSelected, which records the row in userData.
		if(_SelectedServer != null && _SelectedServer.HostId == info.HostId)
		{
			serverItem.SetSelected(true);
		}
	}

	private void OnServerItemSelected(iGUISmartPrefab_JoinGameServerItem serverItem)
	{
		// The previous row is deselected, so at most one row is highlighted.
		if(scenariosScrollView.userData != null)
		{
			iGUISmartPrefab_JoinGameServerItem lastSelected = (iGUISmartPrefab_JoinGameServerItem)scenariosScrollView.userData;
			lastSelected.SetSelected(false);
		}

		scenariosScrollView.userData = serverItem;
		SetSelectedServer(serverItem.Server);
	}

	public void connectIPBtn_Click(iGUIButton caller)
	{
		// The dialog is created once and then reused by enabling it again.
		if(_ConnectIPDialog == null)
		{
			_ConnectIPDialog = iGUIRoot.instance.addSmartObject("ConnectIPDialog");
			iGUISmartPrefab_ConnectIPDialog uiScript = _ConnectIPDialog.GetComponent<iGUISmartPrefab_ConnectIPDialog>();
			uiScript.OnConnected += OnConnectedToIP;
		}
		else
		{
			_ConnectIPDialog.setEnabled(true);
		}
	}

	private void OnConnectedToIP()
	{
		Hide();
		iGUISmartPrefab_GameLobbyWindow.Instance.Show(this);
	}

	private void OnSteamLobbyListReceived(List<SteamLobby> lobbyList)
	{
		foreach(SteamLobby lobby in lobbyList)
		{
			ServerInfo server = new ServerInfo() {
				HostId = lobby.SteamId.ConvertToUint64().ToString(),
				HostName = lobby.Name,
				LevelID = lobby.GetData("levelid"),
				PlayerCount = lobby.GetNumLobbyMembers()
			};
			AddServer(server);
		}

		// Remove missing servers
		for(int i = 0; i < scenariosScrollView.itemCount; i++)
		{
			iGUISmartPrefab_JoinGameServerItem item = scenariosScrollView.items[i].GetComponent<iGUISmartPrefab_JoinGameServerItem>();
			// Rows whose HostId is missing from the latest reply are removed. If the selected row
			// goes, the selection is cleared first.
			if(item != null && lobbyList.Find(l => {return l.SteamId.ConvertToUint64().ToString() == item.Server.HostId;}) == null)
			{
				// Was destroyed, remove
				if(scenariosScrollView.userData == item)
					SetSelectedServer(null);
				DestroyImmediate(item.gameObject);
			}
			
		}
		scenariosScrollView.refreshRect();
		// Polling continues only while the window is enabled; Update then sends the next request.
		m_bRequestLobbyList = rootWindow.enabled;
	}

	private void OnSteamLobbyEntered(LobbyEnter_t callback)
	{
		// Lobby-entered events are ignored while this window is hidden.
		if(!IsShowing) return;

		Hide();
		iGUISmartPrefab_GameLobbyWindow.Instance.Show(this);
	}
}
