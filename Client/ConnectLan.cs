/*
 * Lets the game scene be played on its own against a game server on the local network: when the
 * scene starts without the menu and the loading screen having set up a game, it connects to the
 * server at HostName and Port. The loading screen removes this component from the scenes it loads.
 */
using UnityEngine;

public class ConnectLan : MonoBehaviour
{
    public string HostName = "127.0.0.1";
    public int Port = 2055;

    void Start()
    {
        NetworkManager networkManager = NetworkManager.Instance;
        if (networkManager != null && !networkManager.IsConnected &&
            GameManager.Instance != null && GameManager.Instance.GameState == EClientGameState.Unknown)
        {
            networkManager.Connect(HostName, Port);
        }
    }
}
