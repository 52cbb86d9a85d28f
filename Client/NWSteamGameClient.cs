using System;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWData;

public class NWSteamGameClient : IGameClient
{
	GameConstants.ConnectionStatusEnum _ConnectionStatus;
	CommsMarshaller _CommsMarshaller = new CommsMarshaller();
	
	CSteamID m_steamIDGameServer;
	uint m_unAuthTicket;

	
	CCallback<P2PSessionConnectFail_t> m_CallbackP2PSessionConnectFail;
	CCallback<IPCFailure_t> m_CallbackIPCFailure;

	public event ClientDataReceivedDelegate DataReceived;
	public event ConnectionStatusChangedDelegate ConnectionStatusChanged;

	public string Host { get; set; }
	public int Port { get; set; }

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
	
	public NWSteamGameClient(CSteamID steamIDGameServer)
	{
		m_steamIDGameServer = steamIDGameServer;
		m_unAuthTicket = SteamMono.k_HAuthTicketInvalid;
		
		// setup the callbacks
		m_CallbackP2PSessionConnectFail = new CCallback<P2PSessionConnectFail_t>(OnP2PSessionConnectFail);
		m_CallbackIPCFailure = new CCallback<IPCFailure_t>(OnIPCFailure);
	}
	
	public void Init()
	{
		Send(new SteamClientInitiateConnection());
	}

	public void Disconnect()
	{
		if (ConnectionStatus == GameConstants.ConnectionStatusEnum.Connected)
		{
			// close our connection to the persistent server
			if (m_unAuthTicket != SteamMono.k_HAuthTicketInvalid)
			{
				if (SteamMono.SteamUser() != null)
					SteamMono.SteamUser().CancelAuthTicket( m_unAuthTicket );

				m_unAuthTicket = SteamMono.k_HAuthTicketInvalid;
			}
			
			if ( !UnitySingleton<GameManager>.Instance.IsAdministrator )
			{
				Send(new ClientLeavingServer());
			}
			
			ConnectionStatus = GameConstants.ConnectionStatusEnum.Disconnected;
		}
		
		// close our socket
		if (m_steamIDGameServer.IsValid() && SteamMono.SteamNetworking() != null)
		{
			SteamMono.SteamNetworking().CloseP2PSessionWithUser(m_steamIDGameServer);
			m_steamIDGameServer = new CSteamID();
		}
	}
	
	public void PollNetwork()
	{
		// PACKET MESSAGE LOOP
		uint msgSize = 0;
		IntPtr ptr = IntPtr.Zero;
		while ( SteamMono.SteamNetworking().IsP2PPacketAvailable( ref msgSize ) )
		{
			// toss the previous buffer and make a new one that is large enough
			if (ptr != IntPtr.Zero)
				Marshal.FreeHGlobal(ptr);
			
			ptr = Marshal.AllocHGlobal((int)msgSize);
			CSteamID steamIDRemote = new CSteamID();
			
			bool bRead = SteamMono.SteamNetworking().ReadP2PPacket( ptr, msgSize, ref msgSize, steamIDRemote);		// this will write data to ptr, and return number of bytes written in msgSize.
			if ( !bRead )
				break;
			
			// see that we've got enough data to at least walk message type
			if ( msgSize < CommsMarshaller.lENUM_SIZE )
			{
				Debug.LogWarning( "Got garbage on server socket, too short\n" );
				continue;
			}
			
			// copy the raw bytes
			byte[] bytes = new byte[msgSize];
			Marshal.Copy(ptr, bytes, 0, (int)msgSize);
			
			_CommsMarshaller.AddToReceiveBufferEnd(bytes, (int)msgSize);
			
			while (_CommsMarshaller.IsObjectInReceiveBuffer())
			{
				IMarshallable receivedObject = _CommsMarshaller.DeSerializeNextObjectInReceiveBuffer();
				
				switch (receivedObject.ObjectTypeToken)
				{
					case CommsMarshaller.ObjectTokens.SteamGameServerInfo:
						SteamGameServerInfo gameServer = (SteamGameServerInfo)receivedObject;
						OnReceiveServerInfo(new CSteamID(gameServer.SteamIDServer), gameServer.IsSecure, gameServer.ServerName);
						break;
						
					case CommsMarshaller.ObjectTokens.SteamServerPassAuthentication:
						OnReceiveServerAuthenticationResponse(true);
						break;

					case CommsMarshaller.ObjectTokens.SteamServerExiting:
						OnReceiveServerExiting();
						break;
						
					case CommsMarshaller.ObjectTokens.ClientLeavingServer:
						ClientLeavingServer clientMessage = (ClientLeavingServer)receivedObject;
						ulong leavingClientId;
						if (!UInt64.TryParse(clientMessage.ClientID, out leavingClientId))
						{
							Debug.LogWarning("Got malformed client id in leaving message\n");
							break;
						}
						CSteamID steamID = new CSteamID(leavingClientId);
						string steamUsername = UnitySingleton<SteamAPI>.Instance.GetFriendPersonaName(steamID);
						Message message = Message.CreateMessage(String.Format("{0} has left the game", steamUsername), MessageType.GameMessage);
						UnitySingleton<MessageManager>.Instance.AddMessage(message);
						break;

						// pass all other messages onto the observer
					default:
						DataReceived(receivedObject);
						break;
				}// END switch (receivedObject.ObjectTypeToken)
				
			} // END while (_CommsMarshaller.IsObjectInReceiveBuffer())
			
		} //END while (SteamMono.SteamNetworking().IsP2PPacketAvailable( ref msgSize ))

		// cleanup
		if (ptr != IntPtr.Zero)
			Marshal.FreeHGlobal(ptr);
	}
	
	public void Send(IMarshallable obj)
	{
		byte[] bytes = _CommsMarshaller.SerializeObjectForSending(obj);
		Send(bytes);
	}

	public void Send(string message)
	{
		MessageString messageObject = new MessageString();
		messageObject.Message = message;
		Send(messageObject);
	}
	
	void Send(byte[] message)
	{
		IntPtr intPtr = Marshal.AllocHGlobal(message.Length);
		Marshal.Copy(message, 0, intPtr, message.Length);
		if (!SteamMono.SteamNetworking().SendP2PPacket(m_steamIDGameServer, intPtr, (uint)message.Length, EP2PSend.k_EP2PSendReliable ))
		{
			Debug.LogError("Failed sending data to server\n");
		}
		Marshal.FreeHGlobal(intPtr);
	}
	
	#region network stuff
	void OnReceiveServerInfo( CSteamID steamIDGameServer, bool bVACSecure, string serverName)
	{
		m_steamIDGameServer = steamIDGameServer;

		// now that we have the server, go start authenticating the user
		IntPtr pTicket = Marshal.AllocHGlobal(1024);
		uint cbTicket = 0;
		m_unAuthTicket = SteamMono.SteamUser().GetAuthSessionTicket(pTicket, 1024, ref cbTicket);
		
		SteamClientBeginAuthentication beginAuth = new SteamClientBeginAuthentication();
		if (cbTicket > 0)
		{
			byte[] bytes = new byte[cbTicket];
			Marshal.Copy(pTicket, bytes, 0, (int)cbTicket);
			beginAuth.Token = bytes.ToList();
		}
		Marshal.FreeHGlobal(pTicket);
		
		// Tell the server we're authenticating
		Send(beginAuth);
	}
	
	void OnReceiveServerAuthenticationResponse(bool bSuccess)
	{
		if (!bSuccess)
		{
			Debug.LogError("Connection failure.\nMultiplayer authentication failed\n");
			Disconnect();

			return;
		}
		
		ConnectionStatus = GameConstants.ConnectionStatusEnum.Connected;
	}
	
	void OnReceiveServerExiting()
	{
		if (m_unAuthTicket != SteamMono.k_HAuthTicketInvalid)
		{
			SteamMono.SteamUser().CancelAuthTicket(m_unAuthTicket);
			m_unAuthTicket = SteamMono.k_HAuthTicketInvalid;
		}

		// mark us as not connected
		ConnectionStatus = GameConstants.ConnectionStatusEnum.Disconnected;
	}
	
	void OnP2PSessionConnectFail( P2PSessionConnectFail_t callback )
	{
		// we've sent a packet to the game server, but it's failed to respond
		// assume it's failed and close the connection
		
		// see if this is the server we're trying to talk to
		if ((callback.m_steamIDRemote).ConvertToUint64() == m_steamIDGameServer.ConvertToUint64() )
		{
			Debug.LogError("Failed to make P2P connection, quiting server\n");
			OnReceiveServerExiting();
		}
		
	}
	
	
	// an IPC failure is generally a sign your game has crashed
	void OnIPCFailure( IPCFailure_t failure )
	{
		Debug.LogError("Steam IPC Failure");
		this.Disconnect();
	}
	#endregion //end region network stuff
}
