/*
 * Wraps a Steam lobby ID and forwards each operation to the Steam matchmaking interface, keeping
 * no lobby state of its own beyond the ID.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class SteamLobby
{
	private CSteamID m_SteamID;

	public SteamLobby(CSteamID steamId)
	{
		m_SteamID = steamId;
	}

	public SteamLobby(ulong steamId)
	{
		m_SteamID = new CSteamID(steamId);
	}

	public CSteamID SteamId
	{
		get { return m_SteamID; }
	}

	/// <summary>
	/// Reads and writes the lobby metadata key "name".
	/// </summary>
	public string Name
	{
		get
		{
			return GetData("name");
		}

		set
		{
			SetData("name", value);
		}
	}

	/// <summary>
	/// Two lobbies are equal when their 64-bit Steam IDs match; a null argument gives false.
	/// </summary>
	public bool Equals(SteamLobby lobby)
	{
		return this != null && lobby != null ? SteamId.ConvertToUint64() == lobby.SteamId.ConvertToUint64() : false;
	}

	public bool Equals(CSteamID steamId)
	{
		return this != null ? SteamId.ConvertToUint64() == steamId.ConvertToUint64() : false;
	}

	public bool Equals(ulong steamId)
	{
		return this != null ? SteamId.ConvertToUint64() == steamId : false;
	}

	public void SetData(string key, string value)
	{
		SteamMono.SteamMatchmaking().SetLobbyData(m_SteamID, key, value);
	}

	public string GetData(string key)
	{
		return SteamMono.SteamMatchmaking().GetLobbyData(m_SteamID, key);
	}

	public void RequestData()
	{
		SteamMono.SteamMatchmaking().RequestLobbyData(m_SteamID);
	}

	public int GetNumLobbyMembers()
	{
		return SteamMono.SteamMatchmaking().GetNumLobbyMembers(m_SteamID);
	}

	public CSteamID GetLobbyMemberByIndex(int index)
	{
		return SteamMono.SteamMatchmaking().GetLobbyMemberByIndex(m_SteamID, index);
	}

	public int GetLobbyMemberLimit()
	{
		return SteamMono.SteamMatchmaking().GetLobbyMemberLimit(m_SteamID);
	}

	public bool IsFull()
	{
		// Full when the member count reaches or passes the limit, e.g. 4 members with a limit of
		// 4.
		return GetNumLobbyMembers() >= GetLobbyMemberLimit();
	}

	public CSteamID GetLobbyOwner()
	{
		return SteamMono.SteamMatchmaking().GetLobbyOwner(m_SteamID);
	}

	/// <summary>
	/// Only the server's Steam ID is stored; IP and port are set to zero.
	/// </summary>
	public void SetGameServer(CSteamID gameServerID)
	{
		SteamMono.SteamMatchmaking().SetLobbyGameServer(m_SteamID, 0, 0, gameServerID);
	}

	public CSteamID GetGameServer()
	{
		CSteamID gameServerID = new CSteamID();
		uint ip = 0;
		ushort port = 0;

		// Returns null when Steam reports that no game server is set on the lobby.
		if(SteamMono.SteamMatchmaking().GetLobbyGameServer(m_SteamID, ref ip, ref port, gameServerID))
		{
			return gameServerID;
		}

		return null;
	}


	/// <summary>
	/// Counts the bytes up to the first zero byte of a native ANSI string.
	/// </summary>
	private static int AnsiByteLength(IntPtr ptr)
	{
		int length = 0;
		while (Marshal.ReadByte(ptr, length) != 0)
		{
			length++;
		}
		return length;
	}

	public void SendChatMsg(string msg)
	{
		IntPtr ptr = Marshal.StringToHGlobalAnsi(msg);
		// The length sent adds one so the zero terminator goes with the message; e.g. "hi" sends 3
		// bytes.
		SteamMono.SteamMatchmaking().SendLobbyChatMsg(m_SteamID, ptr, AnsiByteLength(ptr) + 1);
		Marshal.FreeHGlobal(ptr);
	}

	public string GetChatEntry(int chatId)
	{
		// The entry is copied into a 4096-byte native buffer; size is the byte count Steam wrote,
		// and trailing zero bytes are trimmed from the decoded string.
		IntPtr chatMsg = Marshal.AllocHGlobal(4096); // Need to allocate buffer here
		IntPtr entryType = IntPtr.Zero;
		SWIGTYPE_p_EChatEntryType unused = new SWIGTYPE_p_EChatEntryType(entryType, true);
		CSteamID chatter = new CSteamID();
		int size = SteamMono.SteamMatchmaking().GetLobbyChatEntry(m_SteamID, chatId, chatter, chatMsg, 4096, unused);
		
		string convertedString = Marshal.PtrToStringAnsi(chatMsg, size).TrimEnd('\0');
		Marshal.FreeHGlobal(entryType);
		Marshal.FreeHGlobal(chatMsg);
		return convertedString;
	}

	public void SetType(ELobbyType type)
	{
		SteamMono.SteamMatchmaking().SetLobbyType(m_SteamID, type);
	}

	public void Leave()
	{
		SteamMono.SteamMatchmaking().LeaveLobby(m_SteamID);
	}
}
