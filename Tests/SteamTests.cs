// The Steam wrapper (003) over the SteamMono stand-in: callbacks, ids, lobbies and P2P, called as
// the client calls them, and two players on one machine: the game here, and a second one (Bob) as
// the start runs it, in a process of its own. The native library keeps one state per process, so
// these run in order. The tests' Steam world is their own: it is served on a free loopback port,
// which the game processes the tests start do not inherit (they keep worlds of their own) unless a
// test hands it on.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;
using static Tests.PlayHelpers;

public class SteamTests
{
    private static readonly int WorldPort = FreePort();

    [ModuleInitializer]
    internal static void OwnSteamWorld()
    {
        // The runtime's copy of the environment, which started processes get, says 0; the native
        // one, which the stand-in reads, names the port.
        Environment.SetEnvironmentVariable("STEAMMONO_PORT", "0");
        setenv("STEAMMONO_PORT", WorldPort.ToString(), 1);
    }

    [DllImport("libc")]
    private static extern int setenv(string name, string value, int overwrite);

    private static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>The second user of the test below, as a process of its own in the world at the port
    /// given: joins the lobby given, says so in its chat, connects to its game server as the game
    /// does, and prints the members it sees and the chat it hears until the owner's welcome.</summary>
    private static void Main(string[] args)
    {
        setenv("STEAMMONO_PORT", args[1], 1);
        SteamMono.SteamAPI_Init();
        SteamLobby lobby = new SteamLobby(ulong.Parse(args[0]));
        string heard = null;
        var chat = new CCallback<LobbyChatMsg_t>(m => Console.WriteLine(heard = lobby.GetChatEntry((int)m.m_iChatID).TrimEnd('\0')));
        SteamMono.SteamMatchmaking().JoinLobby(lobby.SteamId);
        lobby.SendChatMsg("joined");
        new NWSteamGameClient(lobby.GetGameServer()).Init();
        Console.WriteLine(lobby.GetNumLobbyMembers());
        for (int i = 0; i < 3000 && heard != "welcome"; i++)
        {
            SteamMono.SteamAPI_RunCallbacks();
            Thread.Sleep(10);
        }
        GC.KeepAlive(chat);
    }

    // A second game process joins the lobby, both see its two members and its
    // chat, and the joiner's first packet reaches the owner's game server.
    [Fact]
    public void ASecondProcessJoinsTheLobbyChatsThereAndReachesItsGameServer()
    {
        Assert.True(SteamMono.SteamAPI_Init());
        Assert.True(SteamMono.SteamGameServer_Init(0, NWSteamGameServer.STEAM_AUTHENTICATION_PORT, NWSteamGameServer.STEAM_SERVER_PORT,
            NWSteamGameServer.STEAM_MASTER_SERVER_PORT, EServerMode.eServerModeAuthenticationAndSecure, NWSteamGameServer.STEAM_SERVER_VERSION));
        IntPtr data = Marshal.AllocHGlobal(1024);
        SteamLobby lobby = null;
        try
        {
            SteamMono.SteamAPI_RunCallbacks();
            ulong id = 0;
            string heard = null;
            var created = new CCallback<LobbyCreated_t>(c => id = c.m_ulSteamIDLobby);
            var chat = new CCallback<LobbyChatMsg_t>(m => heard = lobby.GetChatEntry((int)m.m_iChatID).TrimEnd('\0'));
            ISteamNetworking server = SteamMono.SteamGameServerNetworking();
            var accept = new CCallback<P2PSessionRequest_t>(r => server.AcceptP2PSessionWithUser(r.m_steamIDRemote), true);
            SteamMono.SteamGameServer().LogOnAnonymous();
            SteamMono.SteamMatchmaking().CreateLobby(ELobbyType.k_ELobbyTypePublic, 2);
            SteamMono.SteamAPI_RunCallbacks();
            lobby = new SteamLobby(id);
            lobby.SetGameServer(SteamMono.SteamGameServer().GetSteamID());

            ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet");
            start.ArgumentList.Add("exec");
            start.ArgumentList.Add(typeof(SteamTests).Assembly.Location);
            start.ArgumentList.Add(id.ToString());
            start.ArgumentList.Add(WorldPort.ToString());
            start.RedirectStandardOutput = true;
            using (Process joiner = Process.Start(start))
            {
                uint size = 0;
                for (int i = 0; i < 3000 && (heard == null || !server.IsP2PPacketAvailable(ref size)); i++)
                {
                    SteamMono.SteamAPI_RunCallbacks();
                    SteamMono.SteamGameServer_RunCallbacks();
                    Thread.Sleep(10);
                }
                Assert.Equal(2, lobby.GetNumLobbyMembers());
                Assert.Equal("joined", heard);
                var from = new CSteamID();
                Assert.True(server.ReadP2PPacket(data, 1024, ref size, from));
                Assert.Equal(lobby.GetLobbyMemberByIndex(1).ConvertToUint64(), from.ConvertToUint64());

                lobby.SendChatMsg("welcome");
                Assert.Equal("2\njoined\nwelcome\n", joiner.StandardOutput.ReadToEnd());
                joiner.WaitForExit();
            }
            GC.KeepAlive(created);
            GC.KeepAlive(chat);
            GC.KeepAlive(accept);
        }
        finally
        {
            lobby?.Leave();
            Marshal.FreeHGlobal(data);
            SteamMono.SteamGameServer_Shutdown();
        }
    }

    // A chat line beyond ASCII is heard whole, without the zero byte it was sent with.
    [Fact]
    public void AChatLineBeyondAsciiIsHeardWhole()
    {
        Assert.True(SteamMono.SteamAPI_Init());
        ulong id = 0;
        string heard = null;
        SteamLobby lobby = null;
        var created = new CCallback<LobbyCreated_t>(c => id = c.m_ulSteamIDLobby);
        var chat = new CCallback<LobbyChatMsg_t>(m => heard = lobby.GetChatEntry((int)m.m_iChatID));
        SteamMono.SteamMatchmaking().CreateLobby(ELobbyType.k_ELobbyTypePublic, 2);
        SteamMono.SteamAPI_RunCallbacks();
        lobby = new SteamLobby(id);
        lobby.SendChatMsg("Gr\u00fc\u00dfe");
        for (int i = 0; i < 300 && heard == null; i++)
        {
            SteamMono.SteamAPI_RunCallbacks();
            Thread.Sleep(10);
        }
        lobby.Leave();
        Assert.Equal("Gr\u00fc\u00dfe", heard);
        GC.KeepAlive(created);
        GC.KeepAlive(chat);
    }

    /// <summary>Starts the game as the start (Host) runs it, as Bob, a second user of the tests'
    /// Steam world: its commands go to its input, its output is gathered.</summary>
    private static Process StartBob(StringBuilder output)
    {
        ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet");
        start.ArgumentList.Add("exec");
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
        start.WorkingDirectory = Root;
        start.Environment["STEAMMONO_PORT"] = WorldPort.ToString();
        start.Environment["STEAMMONO_NAME"] = "Bob";
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        Process bob = Process.Start(start);
        bob.OutputDataReceived += (sender, line) => { lock (output) output.AppendLine(line.Data); };
        bob.BeginOutputReadLine();
        return bob;
    }

    private static string Read(StringBuilder output)
    {
        lock (output)
        {
            return output.ToString();
        }
    }

    /// <summary>Creates a game of the multiplayer scenario from the menu: the Steam lobby it opens.</summary>
    private static CSteamID CreateLobby()
    {
        // The windows of the menus the tests left before are gone, but their Steam callbacks still
        // answer until they are collected.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        ulong id = 0;
        var created = new CCallback<LobbyCreated_t>(c => id = c.m_ulSteamIDLobby);
        Click("MULTIPLAYER");
        Click("Create game");
        Click("Kola gap");
        Click("Create game");
        RunUntil(() => iGUISmartPrefab_GameLobbyWindow.Instance.IsShowing && Drawn("Random") != null, 5);
        GC.KeepAlive(created);
        return new CSteamID(id);
    }

    // Bob, in a match hosted here, ends his game (the end of his input); the host is
    // told that he left.
    [Fact]
    public void AClientLeavingASteamMatchIsReportedToTheHost()
    {
        ToMenu();
        StringBuilder output = new StringBuilder();
        using (Process bob = StartBob(output))
        {
            try
            {
                CSteamID lobby = CreateLobby();
                Click("Random");
                Click("NATO");
                bob.StandardInput.Write("wait 2\nkey Space\nclick MULTIPLAYER\nclick Join game\nwait 1\nclick " + SteamMono.SteamFriends().GetPersonaName()
                    + "'s lobby\nclick 981 706\nwait 2\nclick 775 218\nclick Russia\n");
                bob.StandardInput.Flush();
                RunUntil(() => SteamMono.SteamMatchmaking().GetNumLobbyMembers(lobby) == 2
                    && SteamMono.SteamMatchmaking().GetLobbyData(lobby, "AL_" + SteamMono.SteamMatchmaking().GetLobbyMemberByIndex(lobby, 1)) == "RUSSIA", 60);
                Click("Start game");
                // Play starts once both have loaded the mission.
                RunUntil(() => iGUICode_Game.Instance != null && GameManager.Instance.GameState == EClientGameState.GameActive, 60);

                // Bob's process is gone from the world before this client reads the server's relay.
                bob.StandardInput.Close();
                Assert.True(bob.WaitForExit(30000));
                RunUntil(() => Engine.DrawnControls.Any(c => c.text != null && c.text.EndsWith("] Bob has left the game")), 30);
                Assert.DoesNotContain("Exception", Read(output));
            }
            finally
            {
                if (!bob.HasExited)
                {
                    bob.Kill();
                }
                Engine.Shutdown();
            }
        }
    }

    // Alone in the lobby, the player invites a friend (Steam's overlay); Bob, waiting in his
    // main menu, accepts and lands in the lobby, and both see both players.
    [Fact]
    public void AnInviteBringsTheOtherUserIntoTheLobby()
    {
        ToMenu();
        StringBuilder output = new StringBuilder();
        using (Process bob = StartBob(output))
        {
            try
            {
                bob.StandardInput.Write("wait 2\nkey Space\nwait 1\nlook\n");
                bob.StandardInput.Flush();
                RunUntil(() => Read(output).Contains("\"MULTIPLAYER\""), 60);
                CSteamID lobby = CreateLobby();
                string me = SteamMono.SteamFriends().GetPersonaName();
                Assert.Null(Drawn("Bob"));

                Click("Invite");
                RunUntil(() => SteamMono.SteamMatchmaking().GetNumLobbyMembers(lobby) == 2 && Drawn("Bob") != null && Drawn(me) != null, 30);
                int menu = Read(output).Length;
                bob.StandardInput.Write("wait 2\nlook\n");
                bob.StandardInput.Close();
                Assert.True(bob.WaitForExit(30000));
                string seen = Read(output).Substring(menu);
                Assert.Contains("\"Bob\"", seen);
                Assert.Contains("\"" + me + "\"", seen);
            }
            finally
            {
                if (!bob.HasExited)
                {
                    bob.Kill();
                }
                Engine.Shutdown();
            }
        }
    }
}
