// The Steam wrapper (003) over the SteamMono stand-in: callbacks, ids, lobbies and P2P, called as
// the client calls them. The native library keeps one state per process, so these run in order.
using System;
using System.Runtime.InteropServices;
using Xunit;

public class SteamTests
{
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
