/*
 * Holds one game server's host identity, address and port, level, player counts and scenario as
 * public fields, with no logic.
 */
using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

public class ServerInfo
{
    public string HostId;
    public string HostName;
    public string IPAddress;
    public int Port;
    public string LevelID;
    public int PlayerCount;
    public int MaxPlayerCount;
    public GameScenario Scenario;
}
