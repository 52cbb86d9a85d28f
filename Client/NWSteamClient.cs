/*
 * Pairs a game client id with its Steam identity; both can also be set after construction.
 */
using UnityEngine;

class NWSteamClient
{

    public NWSteamClient()
    {

    }
    public NWSteamClient(int clientId, CSteamID steamId)
    {
        ClientId = clientId;
        SteamId = steamId;
    }

    public int ClientId { get; set; }

    public CSteamID SteamId { get; set; }
}
