/*
 * Game client that, through either constructor, swaps in the console-echoing logger.
 */
using UnityEngine;
using RALRENOR.NavalWar.NWComms;

public class NWGameClient : GameClient
{
    public NWGameClient()
	{
		_Logger = new NWLogger();
	}

    public NWGameClient(string hostName, int port)
        : base(hostName, port)
    {
        _Logger = new NWLogger();
    }
}
