/*
 * Game variant whose only change is creating a Steam-based game server.
 */
using RALRENOR.NavalWar.NWData.GamePlay;
using RALRENOR.NavalWar.NWComms;

public class NWSteamGame : Game
{
    public NWSteamGame()
    {

    }

    protected override IGameServer CreateGameServer()
    {
        return new NWSteamGameServer();
    }
}
