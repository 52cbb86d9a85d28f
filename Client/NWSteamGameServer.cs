using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using UnityEngine;
using RALRENOR.NavalWar.NWComms;

public class NWSteamGameServer : IGameServer
{
	public const string STEAM_GAMEDIR = "naval war arctic circle - beta";
	public const string STEAM_SERVER_VERSION = "1.0.0.0";
	public const ushort STEAM_AUTHENTICATION_PORT = 8766;
	public const ushort STEAM_SERVER_PORT = 27015;
	public const ushort STEAM_MASTER_SERVER_PORT = 27016;

	GameConstants.ConnectionStatusEnum _ConnectionStatus;
	
	CCallback<SteamServersConnected_t> m_CallbackSteamServersConnected;
	CCallback<SteamServerConnectFailure_t> m_CallbackSteamServersConnectFailure;
	CCallback<SteamServersDisconnected_t> m_CallbackSteamServersDisconnected;
	
	// Callback/call result handling 
	CCallback<GSPolicyResponse_t> m_CallbackPolicyResponse;
	CCallback<ValidateAuthTicketResponse_t> m_CallbackGSAuthTicketResponse;
	
	CCallback<P2PSessionRequest_t> m_CallbackP2PSessionRequest;
	CCallback<P2PSessionConnectFail_t> m_CallbackP2PSessionConnectFail;

	string m_sServerName;

	CommsMarshaller _CommsMarshaller = new CommsMarshaller();
	int _ClientIndex = 2; //start at 2 since the host is always 'Player 1'
	List<NWSteamClient> _Clients = new List<NWSteamClient>();

	public event ServerDataReceivedDelegate DataReceived;
	public event ConnectionStatusChangedDelegate ConnectionStatusChanged;
	public event ConnectionDelegate ClientAdded;
	public event ConnectionDelegate ClientRemoved;

	
	public int Port { get; set; }
	public bool IsOpenForNewConnecions { get; set; }

	public GameConstants.ConnectionStatusEnum ConnectionStatus
	{
		get { return _ConnectionStatus; }
		set
		{
			if (_ConnectionStatus != value)
			{
				_ConnectionStatus = value;
				ConnectionStatusChanged(_ConnectionStatus);
			}
		}
	}
	
	public NWSteamGameServer()
	{
		// Initialize callbacks
		m_CallbackSteamServersConnected = new CCallback<SteamServersConnected_t>( OnSteamServersConnected, true );
		m_CallbackSteamServersConnectFailure = new CCallback<SteamServerConnectFailure_t>( OnSteamServersConnectFailure, true );
		m_CallbackSteamServersDisconnected = new CCallback<SteamServersDisconnected_t>( OnSteamServersDisconnected, true );

		m_CallbackPolicyResponse = new CCallback<GSPolicyResponse_t>( OnPolicyResponse, true );
		m_CallbackGSAuthTicketResponse = new CCallback<ValidateAuthTicketResponse_t>( OnValidateAuthTicketResponse, true );
		
		m_CallbackP2PSessionRequest = new CCallback<P2PSessionRequest_t>( OnP2PSessionRequest, true );

		m_CallbackP2PSessionConnectFail = new CCallback<P2PSessionConnectFail_t>( OnP2PSessionConnectFail, true );
	}
	
	~NWSteamGameServer()
	{
		Disconnect();
		SteamMono.SteamGameServer_Shutdown();
	}
	
	//-----------------------------------------------------------------------------
	// Purpose: Find a client by SteamID
	//-----------------------------------------------------------------------------
	NWSteamClient GetClient(CSteamID steamId)
	{
		return _Clients.Find(delegate(NWSteamClient c) { return c.SteamId.ConvertToUint64() == steamId.ConvertToUint64(); });
	}
	
	NWSteamClient GetClient(int clientId)
	{
		return _Clients.Find(delegate(NWSteamClient c) { return c.ClientId == clientId; });
	}
	
	public void Init()
	{
		if ( ConnectionStatus == GameConstants.ConnectionStatusEnum.Connected)
		{
			Debug.LogError("NWGameServer::Init - already connected to Steam!");
			return;
		}
		
		ConnectionStatus = GameConstants.ConnectionStatusEnum.Disconnected;
		uint ip = 0;//INADDR_ANY;
		EServerMode eMode = EServerMode.eServerModeAuthenticationAndSecure;
		if (!SteamMono.SteamGameServer_Init(ip, STEAM_AUTHENTICATION_PORT, STEAM_SERVER_PORT, STEAM_MASTER_SERVER_PORT, eMode, STEAM_SERVER_VERSION))
		{
			Debug.LogError("SteamGameServer_Init call failed\n");
		}
		
		// Set state
		if (SteamMono.SteamGameServer() != null)
		{
			SteamMono.SteamGameServer().SetModDir( STEAM_GAMEDIR );
			SteamMono.SteamGameServer().SetProduct( "Naval War Arctic Circle" );
			SteamMono.SteamGameServer().SetGameDescription( "A naval RTS game set in the Arctic region." );

			// log on the Steam servers
			SteamMono.SteamGameServer().LogOnAnonymous();
		}
		else
		{
			Debug.LogError("SteamGameServer() interface is invalid\n");
		}
	}
	
	public void Disconnect()
	{
		this.RemoveClient(SteamAPI.Instance.GetLocalPlayerSteamID());
		this._Clients.Clear();
		_ClientIndex = 2; //fake out the first client; assume the game's already running and tell the next one to use client index 2->(n)

		if ( SteamMono.SteamGameServer() != null )
			SteamMono.SteamGameServer().LogOff();
	}
	
	public void Send(int clientId, IMarshallable message)
	{
		NWSteamClient client = _Clients.Find(delegate(NWSteamClient c) { return c.ClientId == clientId; });
		if (client != null)
			Send(client.SteamId, message);
	}

	void Send(NWSteamClient client, IMarshallable message)
	{
		Send(client.SteamId, message);
	}

	public void Send(CSteamID client, IMarshallable message)
	{
		byte[] bytes = _CommsMarshaller.SerializeObjectForSending(message);
		if (bytes.Length > 0)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(bytes.Length);
			Marshal.Copy(bytes, 0, intPtr, bytes.Length);
			if (SteamMono.SteamGameServerNetworking() == null || !SteamMono.SteamGameServerNetworking().SendP2PPacket(client, intPtr, (uint)bytes.Length, EP2PSend.k_EP2PSendReliable))
			{
				Debug.LogError("Failed to send msg to client: " + message.ObjectTypeToken);
			}
			Marshal.FreeHGlobal(intPtr);
		}
	}
	
	public void PollNetwork()
	{
		SteamMono.SteamGameServer_RunCallbacks();

		if (!SteamMono.SteamGameServer().BLoggedOn())
			return;

		// push our current server details to Steam
		SendUpdatedServerDetailsToSteam();
		
		// PACKET MESSAGE LOOP
		uint msgSize = 0;
		IntPtr ptr = IntPtr.Zero;
		while ( SteamMono.SteamGameServerNetworking().IsP2PPacketAvailable( ref msgSize ) )
		{
			// toss the previous buffer and make a new one that is large enough
			if (ptr != IntPtr.Zero)
				Marshal.FreeHGlobal(ptr);
			
			ptr = Marshal.AllocHGlobal((int)msgSize);
			CSteamID steamIDRemote = new CSteamID();
			
			bool bRead = SteamMono.SteamGameServerNetworking().ReadP2PPacket( ptr, msgSize, ref msgSize, steamIDRemote);		// this will write data to ptr, and return number of bytes written in msgSize.
			if ( !bRead )
				break;

			// see that we've got enough data to at least walk message type
			if ( msgSize < 8 )
			{
				Debug.LogWarning( "Got garbage on server socket, too short\n" );
				continue;
			}
			
			NWSteamClient client = GetClient(steamIDRemote);
			
			// copy the raw bytes
			byte[] bytes = new byte[msgSize];
			Marshal.Copy(ptr, bytes, 0, (int)msgSize);
			
			_CommsMarshaller.AddToReceiveBufferEnd(bytes, (int)msgSize);
			
			while (_CommsMarshaller.IsObjectInReceiveBuffer())
			{
				IMarshallable receivedObject = _CommsMarshaller.DeSerializeNextObjectInReceiveBuffer();
				
				switch (receivedObject.ObjectTypeToken)
				{
					// a client asks for the game server info
					case CommsMarshaller.ObjectTokens.SteamClientGetGameServerInfo:
						SteamGameServerInfo gameServer = new SteamGameServerInfo()
						{
							SteamIDServer = SteamMono.SteamGameServer().GetSteamID().ConvertToUint64(),
							IsSecure = SteamMono.SteamGameServer().BSecure(),
							ServerName = m_sServerName
						};
						Send(steamIDRemote, gameServer);
						break;
						
					case CommsMarshaller.ObjectTokens.SteamClientBeginAuthentication:
						SteamClientBeginAuthentication beginAuth = (SteamClientBeginAuthentication)receivedObject;
						OnClientBeginAuthentication( steamIDRemote, beginAuth.Token.ToArray());
						break;
						
					case CommsMarshaller.ObjectTokens.ClientLeavingServer:
						RemoveClient(steamIDRemote);
						break;

					// pass all unhandled network messages onto the observer
					default:
						if (client != null)
							DataReceived(client.ClientId, receivedObject);
						break;
				}
				
			} // END while ( _CommsMarshaller.IsObjectInReceiveBuffer() )
			
		} // END while (SteamMono.SteamGameServerNetworking().IsP2PPacketAvailable( ref msgSize))
		
		// cleanup
		if (ptr != IntPtr.Zero)
			Marshal.FreeHGlobal(ptr);
		
	} //END PollNetwork
	
	
	#region server network

	void RemoveClient(CSteamID steamIDRemote)
	{
		NWSteamClient client = GetClient(steamIDRemote);
		if (client != null)
		{
			// end the steam auth session
			SteamMono.SteamGameServer().EndAuthSession( steamIDRemote );

			SteamMono.SteamGameServer().SendUserDisconnect(steamIDRemote);

			_Clients.Remove(client);
			
			ClientLeavingServer clientMessage = new ClientLeavingServer() { ClientID = steamIDRemote.ConvertToUint64().ToString() };

			foreach (NWSteamClient c in _Clients)
			{
				Send(c, clientMessage);
			}

			ClientRemoved(client.ClientId);
		}
	}
	
	//-----------------------------------------------------------------------------
	// Purpose: Steam Server callback handlers
	//-----------------------------------------------------------------------------
	
	void OnSteamServersConnected( SteamServersConnected_t pLogonSuccess )
	{
		Debug.Log("NWGameServer connected to Steam successfully\n");
		ConnectionStatus = GameConstants.ConnectionStatusEnum.Connected;
		SendUpdatedServerDetailsToSteam();
	}
	
	
	void OnSteamServersDisconnected( SteamServersDisconnected_t pLoggedOff )
	{
		ConnectionStatus = GameConstants.ConnectionStatusEnum.Disconnected;
		Debug.LogWarning("NWGameServer got logged out of Steam\n");
	}
	
	
	void OnSteamServersConnectFailure( SteamServerConnectFailure_t pConnectFailure )
	{
		ConnectionStatus = GameConstants.ConnectionStatusEnum.Disconnected;
		Debug.LogError("NWGameServer failed to connect to Steam\n");
	}
	
	
	void OnPolicyResponse( GSPolicyResponse_t pPolicyResponse )
	{
		if ( SteamMono.SteamGameServer().BSecure() )
		{
			Debug.Log("NWGameServer is VAC Secure!\n");
		}
		else
		{
			Debug.Log("NWGameServer is not VAC Secure!\n");
		}
	}
	
	
	//-----------------------------------------------------------------------------
	// Purpose: Steam has validated (or rejected) a client's auth ticket
	//-----------------------------------------------------------------------------
	void OnValidateAuthTicketResponse( ValidateAuthTicketResponse_t pResponse )
	{
		if (pResponse.m_eAuthSessionResponse == EAuthSessionResponse.k_EAuthSessionResponseOK)
		{
			NWSteamClient client = GetClient(pResponse.m_SteamID);
			if (client != null)
				OnAuthCompleted(true, client.SteamId);
			else
				Debug.LogError("NWSteamGameServer::OnValidateAuthTicketResponse -> Unable to find client to auth: " + pResponse.m_SteamID.ConvertToUint64());
		}
		else
		{
			Debug.LogWarning("SERVER: Failed to auth client: " + pResponse.m_eAuthSessionResponse);
			RemoveClient(pResponse.m_SteamID);
		}
	}
	
	
	//-----------------------------------------------------------------------------
	// Purpose: accept P2P requests
	//-----------------------------------------------------------------------------
	void OnP2PSessionRequest( P2PSessionRequest_t pCallback )
	{
		SteamMono.SteamGameServerNetworking().AcceptP2PSessionWithUser( pCallback.m_steamIDRemote );	// always accept, in case we have an old connection open that we weren't informed got closed
	}
	
	
	void OnP2PSessionConnectFail( P2PSessionConnectFail_t pCallback )
	{
	}
	
	
	//-----------------------------------------------------------------------------
	// Purpose: sends updated data to Steam Master Servers
	//-----------------------------------------------------------------------------
	void SendUpdatedServerDetailsToSteam()
	{
		m_sServerName = String.Format("{0}'s game", UnitySingleton<SteamAPI>.Instance.GetLocalPlayerName());
		SteamMono.SteamGameServer().SetMaxPlayerCount(2);
		SteamMono.SteamGameServer().SetPasswordProtected( false );
		SteamMono.SteamGameServer().SetServerName( m_sServerName );
		SteamMono.SteamGameServer().SetBotPlayerCount(0);
		SteamMono.SteamGameServer().SetMapName(UnitySingleton<GameManager>.Instance.CurrentScenarioId);
	}
	#endregion // end: region server network
	
	
	void OnClientBeginAuthentication( CSteamID steamIDClient, byte[] token)
	{
		IntPtr ptr = Marshal.AllocHGlobal(token.Length);
		Marshal.Copy(token, 0, ptr, token.Length);
		EBeginAuthSessionResult result = SteamMono.SteamGameServer().BeginAuthSession(ptr, token.Length, steamIDClient );
		Marshal.FreeHGlobal(ptr);

		if (result == EBeginAuthSessionResult.k_EBeginAuthSessionResultOK)
		{
			int clientIndex;
			// assign a client index so I can track return values
			if (UnitySingleton<SteamAPI>.Instance.GetLocalPlayerSteamID().ConvertToUint64() == steamIDClient.ConvertToUint64())
			{
				clientIndex = 1;
			}
			else
			{
				clientIndex = _ClientIndex++;
			}
			
			NWSteamClient added = new NWSteamClient(clientIndex, steamIDClient);
			_Clients.Add(added);
			ClientAdded(added.ClientId);
		}
		else
		{
			Debug.LogError("Failed to authenticate client: " + result);
		}
	}
	
	
	//-----------------------------------------------------------------------------
	// Purpose: handle completion of the auth process, notify the client
	//-----------------------------------------------------------------------------
	void OnAuthCompleted( bool bAuthSuccessful, CSteamID clientSteamId)
	{
		if (!bAuthSuccessful)
		{
			SteamMono.SteamGameServer().EndAuthSession( clientSteamId );
			return;
		}

		Send(clientSteamId, new SteamServerPassAuthentication());
	}
}
