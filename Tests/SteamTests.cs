// The Steam wrapper (003) over the SteamMono stand-in: callbacks, ids, lobbies and P2P, called as
// the client calls them. The native library keeps one state per process, so these run in order.
// The tests' Steam world is their own: it is served on a free loopback port, which the game
// processes the tests start do not inherit (they keep worlds of their own) unless a test hands it on.
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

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

    // Jobs 14, 18, 19, 22: a second game process joins the lobby, both see its two members and its
    // chat, and the joiner's first packet reaches the owner's game server.
    [Fact]
    public void ASecondProcessJoinsTheLobbyChatsThereAndReachesItsGameServer()
    {
        Assert.True(SteamMono.SteamAPI_Init());
        Assert.True(SteamMono.SteamGameServer_Init(0, 8766, 27015, 27016, EServerMode.eServerModeAuthenticationAndSecure, "1.0.0.0"));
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
    [Fact]
    public void LobbyEnterCallbackRegisteredBeforeInitGetsTheCreatedLobby()
    {
        SteamMono.SteamAPI_Shutdown();
        ulong lobby = 0;
        uint response = 0;
        var entered = new CCallback<LobbyEnter_t>(e => { lobby = e.m_ulSteamIDLobby; response = e.m_EChatRoomEnterResponse; });
        Assert.True(SteamMono.SteamAPI_Init());

        SteamMono.SteamMatchmaking().CreateLobby(ELobbyType.k_ELobbyTypePublic, 2);
        Assert.Equal(0UL, lobby);
        SteamMono.SteamAPI_RunCallbacks();

        Assert.Equal((uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess, response);
        Assert.Equal(SteamMono.SteamUser().GetSteamID().ConvertToUint64(), SteamMono.SteamMatchmaking().GetLobbyOwner(new CSteamID(lobby)).ConvertToUint64());
        GC.KeepAlive(entered);
    }

    [Fact]
    public void GameServerCallbackIsDeliveredOnlyByTheGameServerPump()
    {
        int connected = 0;
        var callback = new CCallback<SteamServersConnected_t>(c => connected++, true);
        Assert.True(SteamMono.SteamGameServer_Init(0, 8766, 27015, 27016, EServerMode.eServerModeAuthenticationAndSecure, "1.0.0.0"));
        try
        {
            SteamMono.SteamGameServer().LogOnAnonymous();
            SteamMono.SteamAPI_RunCallbacks();
            Assert.Equal(0, connected);
            SteamMono.SteamGameServer_RunCallbacks();
            Assert.Equal(1, connected);
        }
        finally
        {
            SteamMono.SteamGameServer_Shutdown();
        }
        GC.KeepAlive(callback);
    }

    [Fact]
    public void SteamIdRoundTripsItsValue()
    {
        ulong id = ulong.MaxValue - 5;
        Assert.Equal(id, new CSteamID(id).ConvertToUint64());
        Assert.Equal(id.ToString(), new CSteamID(id).ToString());
        Assert.False(new CSteamID().IsValid());
    }

    [Fact]
    public void LobbyDataSetIsReadBackAndANullLobbyThrows()
    {
        Assert.True(SteamMono.SteamAPI_Init());
        ulong lobby = 0;
        var created = new CCallback<LobbyCreated_t>(c => lobby = c.m_ulSteamIDLobby);
        SteamMono.SteamMatchmaking().CreateLobby(ELobbyType.k_ELobbyTypePublic, 2);
        SteamMono.SteamAPI_RunCallbacks();
        var id = new CSteamID(lobby);

        Assert.True(SteamMono.SteamMatchmaking().SetLobbyData(id, "levelid", "c01s01"));
        Assert.Equal("c01s01", SteamMono.SteamMatchmaking().GetLobbyData(id, "levelid"));
        Assert.Equal("", SteamMono.SteamMatchmaking().GetLobbyData(id, "game_starting"));
        Assert.Throws<ArgumentNullException>(() => SteamMono.SteamMatchmaking().GetLobbyData(null, "levelid"));
        Assert.Equal("c01s01", SteamMono.SteamMatchmaking().GetLobbyData(id, "levelid"));
        GC.KeepAlive(created);
    }

    [Fact]
    public void P2PPacketFromTheClientReachesTheGameServerOnceAccepted()
    {
        Assert.True(SteamMono.SteamAPI_Init());
        Assert.True(SteamMono.SteamGameServer_Init(0, 8766, 27015, 27016, EServerMode.eServerModeAuthenticationAndSecure, "1.0.0.0"));
        IntPtr data = Marshal.AllocHGlobal(16);
        try
        {
            ISteamNetworking server = SteamMono.SteamGameServerNetworking();
            var accept = new CCallback<P2PSessionRequest_t>(r => server.AcceptP2PSessionWithUser(r.m_steamIDRemote), true);
            SteamMono.SteamGameServer().LogOnAnonymous();
            byte[] sent = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            Marshal.Copy(sent, 0, data, sent.Length);
            Assert.True(SteamMono.SteamNetworking().SendP2PPacket(SteamMono.SteamGameServer().GetSteamID(), data, (uint)sent.Length, EP2PSend.k_EP2PSendReliable));

            uint size = 0;
            Assert.False(server.IsP2PPacketAvailable(ref size));
            SteamMono.SteamGameServer_RunCallbacks();
            Assert.True(server.IsP2PPacketAvailable(ref size));
            var from = new CSteamID();
            Assert.True(server.ReadP2PPacket(data, 16, ref size, from));

            byte[] read = new byte[size];
            Marshal.Copy(data, read, 0, (int)size);
            Assert.Equal(sent, read);
            Assert.Equal(SteamMono.SteamUser().GetSteamID().ConvertToUint64(), from.ConvertToUint64());
            GC.KeepAlive(accept);
        }
        finally
        {
            Marshal.FreeHGlobal(data);
            SteamMono.SteamGameServer_Shutdown();
        }
    }
}
