/*
 * Holds a lobby member's Steam ID and a settable selected player id.
 */
using UnityEngine;

public class SteamLobbyMember
{
	public SteamLobbyMember(CSteamID steamId)
	{	
		SteamID = steamId;
	}

	public CSteamID SteamID { get; private set; }
	public string SelectedPlayerId { get; set; }
}
