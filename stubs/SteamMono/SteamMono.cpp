/*
 * Stand-in for the Steam runtime: the native SteamMono library behind the C# wrapper in 003_part,
 * exporting the CSharp_* entry points that the game reaches (and the constants the SteamMono
 * class reads when it initializes). Everything is local to this process:
 *  - SteamAPI_Init succeeds with one logged-on local user; RestartAppIfNecessary answers false and
 *    keeps the app id it is given as the running app's id; BIsSubscribedApp always answers no, so
 *    the game runs as the demo; the game language is "english".
 *  - Lobbies (create, join, leave, list, data, members, owner, limit, type, chat, game server),
 *    rich presence, auth tickets, a game server with an anonymous logon, and P2P packets between
 *    the game server and the local user.
 *  - Stats and achievements, kept in a file under the user's data folder
 *    ($XDG_DATA_HOME, else $HOME/.local/share, then SteamMono/).
 * Callbacks are queued and delivered by SteamAPI_RunCallbacks (client) and
 * SteamGameServer_RunCallbacks (game server) through the one dispatcher the wrapper connects, with
 * no lock held, so a handler may call back in. Safe to call from several threads.
 */
#include <sys/stat.h>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <deque>
#include <map>
#include <mutex>
#include <string>
#include <vector>

#define API(ret, name) extern "C" __attribute__((visibility("default"))) ret CSharp_##name
typedef uint64_t u64;
typedef uint32_t u32;
typedef uint16_t u16;

struct CSteamID { u64 id; };
struct CGameID { u64 id; };
struct CCallbackBase { int m_iCallback; int m_nCallbackFlags; };
struct Iface { int side; };  // the side an interface serves: 0 the client, 1 the game server

enum { FlagRegistered = 1, FlagGameServer = 2 };
enum { ResultOK = 1, ChatEntryTypeChatMsg = 1, LobbyTypePublic = 2, ServerModeAuthAndSecure = 3 };

typedef void (*RunFn)(CCallbackBase *cb, int iCallback, void *payload);
typedef void (*ArgNullFn)(const char *message, const char *paramName);
static RunFn g_run;
static ArgNullFn g_argNull;

// A null by-value CSteamID is reported to the wrapper as an ArgumentNullException.
#define NEEDID(p, r) if (!(p)) { if (g_argNull) g_argNull("Attempt to dereference null CSteamID", 0); return r; }
#define LOCK std::lock_guard<std::mutex> lock(g_mutex)

static std::mutex g_mutex;
static Iface g_iface[2] = {{0}, {1}};
static bool g_init;
static u32 g_appId;
static int g_gsCount, g_gsMode;
static bool g_gsLoggedOn;

static constexpr u64 MakeId(u32 account, u32 instance, u32 type) {
  return account | (u64)instance << 32 | (u64)type << 52 | (u64)1 << 56;  // universe: public
}
static const u64 kUser = MakeId(1, 1, 1);        // an individual account, desktop instance
static const u64 kGameServer = MakeId(1, 0, 4);  // an anonymous game server

static u64 IdOf(int side) { return side ? kGameServer : kUser; }
static bool Up(int side) { return side ? g_gsCount > 0 && g_gsLoggedOn : g_init; }
static CSteamID *NewId(u64 id) { return new CSteamID{id}; }

static std::string PersonaName() {
  const char *user = getenv("USER");
  return user && *user ? user : "Player";
}

// ---- callbacks ----

// The ids of the callback structs, as their k_iCallback getters give them.
#define CALLBACK_ID(T, v) enum { T##_id = v }; API(int, T##_k_iCallback_get)() { return v; }
CALLBACK_ID(SteamServersConnected_t, 101)
CALLBACK_ID(SteamServerConnectFailure_t, 102)
CALLBACK_ID(SteamServersDisconnected_t, 103)
CALLBACK_ID(GSPolicyResponse_t, 115)
CALLBACK_ID(IPCFailure_t, 117)
CALLBACK_ID(ValidateAuthTicketResponse_t, 143)
CALLBACK_ID(GameLobbyJoinRequested_t, 333)
CALLBACK_ID(GameRichPresenceJoinRequested_t, 337)
CALLBACK_ID(LobbyEnter_t, 504)
CALLBACK_ID(LobbyDataUpdate_t, 505)
CALLBACK_ID(LobbyChatUpdate_t, 506)
CALLBACK_ID(LobbyChatMsg_t, 507)
CALLBACK_ID(LobbyGameCreated_t, 509)
CALLBACK_ID(LobbyMatchList_t, 510)
CALLBACK_ID(LobbyCreated_t, 513)
CALLBACK_ID(SteamShutdown_t, 704)
CALLBACK_ID(UserStatsReceived_t, 1101)
CALLBACK_ID(UserStatsStored_t, 1102)
CALLBACK_ID(UserAchievementStored_t, 1103)
CALLBACK_ID(P2PSessionRequest_t, 1202)
CALLBACK_ID(P2PSessionConnectFail_t, 1203)

struct SteamServersConnected_t { char unused; };
struct SteamServersDisconnected_t { int m_eResult; };
struct GSPolicyResponse_t { uint8_t m_bSecure; };
struct ValidateAuthTicketResponse_t { CSteamID m_SteamID; int m_eAuthSessionResponse; };
struct LobbyEnter_t { u64 m_ulSteamIDLobby; u32 m_rgfChatPermissions; bool m_bLocked; u32 m_EChatRoomEnterResponse; };
struct LobbyDataUpdate_t { u64 m_ulSteamIDLobby; u64 m_ulSteamIDMember; uint8_t m_bSuccess; };
struct LobbyChatMsg_t { u64 m_ulSteamIDLobby; u64 m_ulSteamIDUser; uint8_t m_eChatEntryType; u32 m_iChatID; };
struct LobbyGameCreated_t { u64 m_ulSteamIDLobby; u64 m_ulSteamIDGameServer; u32 m_unIP; u16 m_usPort; };
struct LobbyMatchList_t { u32 m_nLobbiesMatching; };
struct LobbyCreated_t { int m_eResult; u64 m_ulSteamIDLobby; };
struct UserStatsReceived_t { u64 m_nGameID; int m_eResult; CSteamID m_steamIDUser; };
struct UserStatsStored_t { u64 m_nGameID; int m_eResult; };
struct UserAchievementStored_t { u64 m_nGameID; bool m_bGroupAchievement; char m_rgchAchievementName[128]; u32 m_nCurProgress; u32 m_nMaxProgress; };
struct P2PSessionRequest_t { CSteamID m_steamIDRemote; };
struct P2PSessionConnectFail_t { CSteamID m_steamIDRemote; uint8_t m_eP2PSessionError; };

#define FIELD(T, type, f) API(type, T##_##f##_get)(T *p) { return p->f; }
#define FIELD_ID(T, f) API(CSteamID *, T##_##f##_get)(T *p) { return &p->f; }
FIELD(LobbyMatchList_t, u32, m_nLobbiesMatching)
FIELD(LobbyCreated_t, int, m_eResult)
FIELD(LobbyCreated_t, u64, m_ulSteamIDLobby)
FIELD(LobbyEnter_t, u64, m_ulSteamIDLobby)
FIELD(LobbyEnter_t, u32, m_EChatRoomEnterResponse)
FIELD(LobbyDataUpdate_t, u64, m_ulSteamIDLobby)
FIELD(LobbyChatMsg_t, u64, m_ulSteamIDLobby)
FIELD(LobbyChatMsg_t, u64, m_ulSteamIDUser)
FIELD(LobbyChatMsg_t, u32, m_iChatID)
FIELD(LobbyGameCreated_t, u64, m_ulSteamIDLobby)
FIELD_ID(ValidateAuthTicketResponse_t, m_SteamID)
FIELD(ValidateAuthTicketResponse_t, int, m_eAuthSessionResponse)
FIELD_ID(P2PSessionRequest_t, m_steamIDRemote)
FIELD_ID(P2PSessionConnectFail_t, m_steamIDRemote)
FIELD(UserStatsReceived_t, u64, m_nGameID)
FIELD(UserStatsReceived_t, int, m_eResult)
FIELD(UserStatsStored_t, u64, m_nGameID)
FIELD(UserStatsStored_t, int, m_eResult)
FIELD(UserAchievementStored_t, u64, m_nGameID)
FIELD(UserAchievementStored_t, u32, m_nCurProgress)
FIELD(UserAchievementStored_t, u32, m_nMaxProgress)
API(char *, UserAchievementStored_t_m_rgchAchievementName_get)(UserAchievementStored_t *p) { return strdup(p->m_rgchAchievementName); }
API(UserStatsReceived_t *, new_UserStatsReceived_t)() { return new UserStatsReceived_t(); }
API(void, delete_UserStatsReceived_t)(UserStatsReceived_t *p) { delete p; }
API(void, UserStatsReceived_t_m_nGameID_set)(UserStatsReceived_t *p, u64 v) { p->m_nGameID = v; }
API(void, UserStatsReceived_t_m_eResult_set)(UserStatsReceived_t *p, int v) { p->m_eResult = v; }

struct Message { int id; std::vector<char> payload; };
static std::deque<Message> g_queue[2];
static std::vector<CCallbackBase *> g_registered;

// Queues a callback for one side; the caller holds the lock.
template <class T> static void Post(int side, int id, const T &data) {
  Message m{id, std::vector<char>(sizeof(T))};
  memcpy(m.payload.data(), &data, sizeof(T));
  g_queue[side].push_back(std::move(m));
}

static void Unregister(CCallbackBase *cb) {
  for (size_t i = 0; i < g_registered.size(); i++)
    if (g_registered[i] == cb) { g_registered.erase(g_registered.begin() + i); break; }
  cb->m_nCallbackFlags &= ~FlagRegistered;
}

// Delivers what was queued for one side before the call, each message to the objects registered
// for its id on that side, in the order they registered.
static void RunCallbacks(int side) {
  std::deque<Message> queue;
  { LOCK; queue.swap(g_queue[side]); }
  for (Message &m : queue) {
    std::vector<CCallbackBase *> targets;
    {
      LOCK;
      for (CCallbackBase *cb : g_registered)
        if (cb->m_iCallback == m.id && ((cb->m_nCallbackFlags & FlagGameServer) ? 1 : 0) == side) targets.push_back(cb);
    }
    for (CCallbackBase *cb : targets)
      if (g_run) g_run(cb, m.id, m.payload.data());
  }
}

API(CCallbackBase *, new_CCallbackBase)() { return new CCallbackBase(); }
API(void, delete_CCallbackBase)(CCallbackBase *cb) { { LOCK; Unregister(cb); } delete cb; }
API(void, CCallbackBase_SetGameserverFlag)(CCallbackBase *cb) { LOCK; cb->m_nCallbackFlags |= FlagGameServer; }
API(void, CCallbackBase_director_connect)(RunFn run) { g_run = run; }
API(void, SteamAPI_RegisterCallback)(CCallbackBase *cb, int iCallback) {
  LOCK;
  Unregister(cb);
  cb->m_iCallback = iCallback;
  cb->m_nCallbackFlags |= FlagRegistered;
  g_registered.push_back(cb);
}
API(void, SteamAPI_UnregisterCallback)(CCallbackBase *cb) { LOCK; Unregister(cb); }
API(void, SteamAPI_RunCallbacks)() { RunCallbacks(0); }
API(void, SteamGameServer_RunCallbacks)() { RunCallbacks(1); }
extern "C" __attribute__((visibility("default"))) void SWIGRegisterExceptionArgumentCallbacks_SteamMono(ArgNullFn argNull) { g_argNull = argNull; }

// ---- ids, constants, start and accessors ----

API(CSteamID *, new_CSteamID__SWIG_0)() { return NewId(0); }
API(CSteamID *, new_CSteamID__SWIG_1)(u64 id) { return NewId(id); }
API(void, delete_CSteamID)(CSteamID *p) { delete p; }
API(u64, CSteamID_ConvertToUint64)(CSteamID *p) { return p->id; }
API(int, CSteamID_IsValid)(CSteamID *p) {
  u32 type = (p->id >> 52) & 0xF, universe = p->id >> 56, account = (u32)p->id;
  return type != 0 && type < 11 && universe != 0 && universe < 5 && account != 0;
}
API(CGameID *, new_CGameID)(u32 appId) { return new CGameID{appId}; }
API(void, delete_CGameID)(CGameID *p) { delete p; }
API(u64, CGameID_ToUint64)(CGameID *p) { return p->id; }

#define CONST(type, name, v) API(type, name##_get)() { return v; }
#define NAME(name, v) API(char *, name##_get)() { return strdup(v); }
CONST(int, QUERY_PORT_NOT_INITIALIZED, 0xFFFF)
CONST(int, QUERY_PORT_ERROR, 0xFFFE)
CONST(int, k_iSteamUserCallbacks, 100)
CONST(int, k_iSteamGameServerCallbacks, 200)
CONST(int, k_iSteamFriendsCallbacks, 300)
CONST(int, k_iSteamBillingCallbacks, 400)
CONST(int, k_iSteamMatchmakingCallbacks, 500)
CONST(int, k_iSteamContentServerCallbacks, 600)
CONST(int, k_iSteamUtilsCallbacks, 700)
CONST(int, k_iClientFriendsCallbacks, 800)
CONST(int, k_iClientUserCallbacks, 900)
CONST(int, k_iSteamAppsCallbacks, 1000)
CONST(int, k_iSteamUserStatsCallbacks, 1100)
CONST(int, k_iSteamNetworkingCallbacks, 1200)
CONST(int, k_iClientRemoteStorageCallbacks, 1300)
CONST(int, k_iSteamUserItemsCallbacks, 1400)
CONST(int, k_iSteamGameServerItemsCallbacks, 1500)
CONST(int, k_iClientUtilsCallbacks, 1600)
CONST(int, k_iSteamGameCoordinatorCallbacks, 1700)
CONST(int, k_iSteamGameServerStatsCallbacks, 1800)
CONST(int, k_iSteam2AsyncCallbacks, 1900)
CONST(int, k_iSteamGameStatsCallbacks, 2000)
CONST(int, k_iClientHTTPCallbacks, 2100)
CONST(int, k_iClientScreenshotsCallbacks, 2200)
CONST(int, k_iSteamScreenshotsCallbacks, 2300)
CONST(int, k_iClientAudioCallbacks, 2400)
CONST(int, k_cchPersonaNameMax, 128)
CONST(int, k_cwchPersonaNameMax, 32)
CONST(int, k_cchMaxRichPresenceKeys, 20)
CONST(int, k_cchMaxRichPresenceKeyLength, 64)
CONST(int, k_cchMaxRichPresenceValueLength, 256)
CONST(int, k_nMaxLobbyKeyLength, 255)
CONST(int, k_cchStatNameMax, 128)
CONST(int, k_cchLeaderboardNameMax, 128)
CONST(int, k_cLeaderboardDetailsMax, 64)
CONST(int, INVALID_SCREENSHOT_HANDLE, 0)
CONST(int, INVALID_HTTPREQUEST_HANDLE, 0)
CONST(u32, k_HAuthTicketInvalid, 0)
NAME(STEAMCLIENT_INTERFACE_VERSION, "SteamClient")
NAME(STEAMUTILS_INTERFACE_VERSION, "SteamUtils")
NAME(STEAMUSER_INTERFACE_VERSION, "SteamUser")
NAME(STEAMFRIENDS_INTERFACE_VERSION, "SteamFriends")
NAME(STEAMMATCHMAKING_INTERFACE_VERSION, "SteamMatchMaking")
NAME(STEAMMATCHMAKINGSERVERS_INTERFACE_VERSION, "SteamMatchMakingServers")
NAME(STEAMUSERSTATS_INTERFACE_VERSION, "SteamUserStats")
NAME(STEAMAPPS_INTERFACE_VERSION, "SteamApps")
NAME(STEAMNETWORKING_INTERFACE_VERSION, "SteamNetworking")
NAME(STEAMREMOTESTORAGE_INTERFACE_VERSION, "SteamRemoteStorage")
NAME(STEAMSCREENSHOTS_INTERFACE_VERSION, "SteamScreenshots")
NAME(STEAMHTTP_INTERFACE_VERSION, "SteamHTTP")
NAME(STEAMGAMESERVER_INTERFACE_VERSION, "SteamGameServer")

API(int, SteamAPI_RestartAppIfNecessary)(u32 appId) { LOCK; g_appId = appId; return 0; }
API(int, SteamAPI_Init)() { LOCK; g_init = true; return 1; }
API(void, SteamAPI_Shutdown)() { LOCK; g_init = false; g_queue[0].clear(); }

#define CLIENT_ACCESSOR(name) API(Iface *, name)() { LOCK; return g_init ? &g_iface[0] : 0; }
CLIENT_ACCESSOR(SteamClient)
CLIENT_ACCESSOR(SteamUser)
CLIENT_ACCESSOR(SteamFriends)
CLIENT_ACCESSOR(SteamUtils)
CLIENT_ACCESSOR(SteamMatchmaking)
CLIENT_ACCESSOR(SteamUserStats)
CLIENT_ACCESSOR(SteamApps)
CLIENT_ACCESSOR(SteamNetworking)
API(Iface *, SteamGameServer)() { LOCK; return g_gsCount > 0 ? &g_iface[1] : 0; }
API(Iface *, SteamGameServerNetworking)() { LOCK; return g_gsCount > 0 ? &g_iface[1] : 0; }

// The hook is not kept: nothing here raises warnings, and the wrapper does not hold the delegate.
API(void, ISteamClient_SetWarningMessageHook)(Iface *, void *) {}
API(void, ISteamUtils_SetOverlayNotificationPosition)(Iface *, int) {}
API(u32, ISteamUtils_GetAppID)(Iface *) { LOCK; return g_appId; }
// The purchase check: the local user owns no app, so the game runs as the demo.
API(int, ISteamApps_BIsSubscribedApp)(Iface *, u32) { return 0; }
API(char *, ISteamApps_GetCurrentGameLanguage)(Iface *) { return strdup("english"); }
API(int, ISteamUser_BLoggedOn)(Iface *) { LOCK; return g_init; }
API(CSteamID *, ISteamUser_GetSteamID)(Iface *) { return NewId(kUser); }
API(char *, ISteamFriends_GetPersonaName)(Iface *) { return strdup(PersonaName().c_str()); }
API(char *, ISteamFriends_GetFriendPersonaName)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  return strdup(id->id == kUser ? PersonaName().c_str() : "");
}
static std::map<std::string, std::string> g_richPresence;
API(int, ISteamFriends_SetRichPresence)(Iface *, const char *key, const char *value) {
  LOCK;
  if (!key || strlen(key) >= 64 || (value && strlen(value) >= 256)) return 0;
  if (value && *value) g_richPresence[key] = value; else g_richPresence.erase(key);
  return 1;
}
API(void, ISteamFriends_ActivateGameOverlay)(Iface *, const char *) {}

// ---- lobbies ----

struct Lobby {
  u64 owner;
  int type, limit;
  std::vector<u64> members;
  std::map<std::string, std::string> data;
  u64 server;
  u32 ip;
  u16 port;
  std::vector<std::pair<u64, std::string>> chat;
};
static std::map<u64, Lobby> g_lobbies;
static std::vector<u64> g_lobbyList;
static u32 g_lastLobby;
static u64 g_lastCall;

static Lobby *FindLobby(const CSteamID *id) {
  auto it = g_lobbies.find(id->id);
  return it == g_lobbies.end() ? 0 : &it->second;
}
static bool IsMember(const Lobby *l, u64 user) {
  for (u64 m : l->members) if (m == user) return true;
  return false;
}

API(u64, ISteamMatchmaking_CreateLobby)(Iface *, int type, int maxMembers) {
  LOCK;
  u64 id = MakeId(++g_lastLobby, 0x40000, 7);  // a chat account flagged as a lobby
  Lobby &l = g_lobbies[id] = Lobby();
  l.owner = kUser;
  l.type = type;
  l.limit = maxMembers;
  l.members.push_back(kUser);
  Post(0, LobbyCreated_t_id, LobbyCreated_t{ResultOK, id});
  Post(0, LobbyEnter_t_id, LobbyEnter_t{id, 0, false, 1});
  return ++g_lastCall;
}
API(u64, ISteamMatchmaking_JoinLobby)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  u32 response = 1;  // success
  if (!l) response = 2;  // does not exist
  else if (!IsMember(l, kUser)) {
    if ((int)l->members.size() >= l->limit) response = 4;  // full
    else l->members.push_back(kUser);
  }
  Post(0, LobbyEnter_t_id, LobbyEnter_t{id->id, 0, false, response});
  return ++g_lastCall;
}
API(void, ISteamMatchmaking_LeaveLobby)(Iface *, CSteamID *id) {
  NEEDID(id, );
  LOCK;
  Lobby *l = FindLobby(id);
  if (!l) return;
  for (size_t i = 0; i < l->members.size(); i++)
    if (l->members[i] == kUser) l->members.erase(l->members.begin() + i--);
  if (l->members.empty()) g_lobbies.erase(id->id);
  else if (l->owner == kUser) l->owner = l->members[0];
}
API(u64, ISteamMatchmaking_RequestLobbyList)(Iface *) {
  LOCK;
  g_lobbyList.clear();
  for (auto &it : g_lobbies)
    if (it.second.type == LobbyTypePublic) g_lobbyList.push_back(it.first);
  Post(0, LobbyMatchList_t_id, LobbyMatchList_t{(u32)g_lobbyList.size()});
  return ++g_lastCall;
}
API(CSteamID *, ISteamMatchmaking_GetLobbyByIndex)(Iface *, int i) {
  LOCK;
  return NewId(i >= 0 && i < (int)g_lobbyList.size() ? g_lobbyList[i] : 0);
}
API(int, ISteamMatchmaking_RequestLobbyData)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  LOCK;
  if (!FindLobby(id)) return 0;
  Post(0, LobbyDataUpdate_t_id, LobbyDataUpdate_t{id->id, id->id, 1});
  return 1;
}
API(char *, ISteamMatchmaking_GetLobbyData)(Iface *, CSteamID *id, const char *key) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  const char *value = "";
  if (l && key) {
    auto it = l->data.find(key);
    if (it != l->data.end()) value = it->second.c_str();
  }
  return strdup(value);
}
API(int, ISteamMatchmaking_SetLobbyData)(Iface *, CSteamID *id, const char *key, const char *value) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  if (!l || l->owner != kUser || !key || !value || strlen(key) > 255) return 0;
  l->data[key] = value;
  Post(0, LobbyDataUpdate_t_id, LobbyDataUpdate_t{id->id, id->id, 1});
  return 1;
}
API(int, ISteamMatchmaking_GetNumLobbyMembers)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  return l ? (int)l->members.size() : 0;
}
API(CSteamID *, ISteamMatchmaking_GetLobbyMemberByIndex)(Iface *, CSteamID *id, int i) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  return NewId(l && i >= 0 && i < (int)l->members.size() ? l->members[i] : 0);
}
API(int, ISteamMatchmaking_GetLobbyMemberLimit)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  return l ? l->limit : 0;
}
API(CSteamID *, ISteamMatchmaking_GetLobbyOwner)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  return NewId(l ? l->owner : 0);
}
API(int, ISteamMatchmaking_SetLobbyType)(Iface *, CSteamID *id, int type) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  if (!l || l->owner != kUser) return 0;
  l->type = type;
  return 1;
}
API(void, ISteamMatchmaking_SetLobbyGameServer)(Iface *, CSteamID *id, u32 ip, u16 port, CSteamID *server) {
  NEEDID(id, );
  NEEDID(server, );
  LOCK;
  Lobby *l = FindLobby(id);
  if (!l || l->owner != kUser) return;
  l->server = server->id;
  l->ip = ip;
  l->port = port;
  Post(0, LobbyGameCreated_t_id, LobbyGameCreated_t{id->id, server->id, ip, port});
}
API(int, ISteamMatchmaking_GetLobbyGameServer)(Iface *, CSteamID *id, u32 *ip, u16 *port, CSteamID *server) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  if (!l || (!l->server && !l->ip)) return 0;
  if (ip) *ip = l->ip;
  if (port) *port = l->port;
  if (server) server->id = l->server;
  return 1;
}
API(int, ISteamMatchmaking_SendLobbyChatMsg)(Iface *, CSteamID *id, const char *body, int size) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  if (!l || !IsMember(l, kUser) || !body || size <= 0 || size > 4096) return 0;
  l->chat.push_back(std::make_pair(kUser, std::string(body, size)));
  Post(0, LobbyChatMsg_t_id, LobbyChatMsg_t{id->id, kUser, ChatEntryTypeChatMsg, (u32)l->chat.size() - 1});
  return 1;
}
API(int, ISteamMatchmaking_GetLobbyChatEntry)(Iface *, CSteamID *id, int chatId, CSteamID *user, void *data, int size, int *entryType) {
  NEEDID(id, 0);
  LOCK;
  Lobby *l = FindLobby(id);
  if (!l || chatId < 0 || chatId >= (int)l->chat.size() || !data) return 0;
  const std::pair<u64, std::string> &entry = l->chat[chatId];
  int n = (int)entry.second.size() < size ? (int)entry.second.size() : size;
  memcpy(data, entry.second.data(), n);
  if (user) user->id = entry.first;
  if (entryType) *entryType = ChatEntryTypeChatMsg;
  return n;
}

// ---- stats and achievements ----

static bool g_statsLoaded;
static std::map<std::string, int> g_stats;
static std::map<std::string, bool> g_achievements;
static std::vector<std::string> g_unlocked;

// The file of the running app's stats, under the user's data folder; its folders are made.
static std::string StatsPath() {
  const char *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
  std::string dir = data && *data ? data : home && *home ? std::string(home) + "/.local/share" : "";
  if (dir.empty()) return "";
  dir += "/SteamMono";
  for (size_t i = 1; i <= dir.size(); i++)
    if (i == dir.size() || dir[i] == '/') mkdir(dir.substr(0, i).c_str(), 0755);
  return dir + "/stats_" + std::to_string(g_appId) + ".txt";
}

API(int, ISteamUserStats_RequestCurrentStats)(Iface *) {
  LOCK;
  if (!g_init) return 0;
  if (!g_statsLoaded) {
    std::string path = StatsPath();
    if (FILE *f = path.empty() ? 0 : fopen(path.c_str(), "r")) {
      char kind, name[256];
      int value;
      while (fscanf(f, " %c %255s %d", &kind, name, &value) == 3) {
        if (kind == 'S') g_stats[name] = value;
        else g_achievements[name] = value != 0;
      }
      fclose(f);
    }
    g_statsLoaded = true;
  }
  Post(0, UserStatsReceived_t_id, UserStatsReceived_t{g_appId, ResultOK, {kUser}});
  return 1;
}
API(int, ISteamUserStats_GetStat__SWIG_0)(Iface *, const char *name, int *value) {
  LOCK;
  if (!g_statsLoaded || !name || !value) return 0;
  auto it = g_stats.find(name);
  *value = it == g_stats.end() ? 0 : it->second;
  return 1;
}
API(int, ISteamUserStats_SetStat__SWIG_0)(Iface *, const char *name, int value) {
  LOCK;
  if (!g_statsLoaded || !name || !*name || strchr(name, ' ')) return 0;
  g_stats[name] = value;
  return 1;
}
API(int, ISteamUserStats_GetAchievement)(Iface *, const char *name, int *achieved) {
  LOCK;
  if (!g_statsLoaded || !name || !achieved) return 0;
  auto it = g_achievements.find(name);
  *achieved = it != g_achievements.end() && it->second;
  return 1;
}
API(int, ISteamUserStats_SetAchievement)(Iface *, const char *name) {
  LOCK;
  if (!g_statsLoaded || !name || !*name || strchr(name, ' ') || strlen(name) >= 128) return 0;
  if (!g_achievements[name]) {
    g_achievements[name] = true;
    g_unlocked.push_back(name);
  }
  return 1;
}
API(int, ISteamUserStats_StoreStats)(Iface *) {
  LOCK;
  if (!g_statsLoaded) return 0;
  std::string path = StatsPath();
  FILE *f = path.empty() ? 0 : fopen(path.c_str(), "w");
  if (!f) return 0;
  for (auto &s : g_stats) fprintf(f, "S %s %d\n", s.first.c_str(), s.second);
  for (auto &a : g_achievements) fprintf(f, "A %s %d\n", a.first.c_str(), a.second ? 1 : 0);
  fclose(f);
  Post(0, UserStatsStored_t_id, UserStatsStored_t{g_appId, ResultOK});
  for (const std::string &name : g_unlocked) {
    UserAchievementStored_t stored = UserAchievementStored_t();
    stored.m_nGameID = g_appId;
    strcpy(stored.m_rgchAchievementName, name.c_str());
    Post(0, UserAchievementStored_t_id, stored);
  }
  g_unlocked.clear();
  return 1;
}

// ---- auth and game server ----

// A ticket holds the user's id, the ticket's handle and the app id; it is good until cancelled.
static std::map<u32, u64> g_tickets;
static u32 g_lastTicket;
static const int kTicketSize = 16;

API(u32, ISteamUser_GetAuthSessionTicket)(Iface *, void *ticket, int maxSize, u32 *size) {
  LOCK;
  if (size) *size = 0;
  if (!ticket || maxSize < kTicketSize) return 0;
  u32 handle = ++g_lastTicket;
  memcpy(ticket, &kUser, 8);
  memcpy((char *)ticket + 8, &handle, 4);
  memcpy((char *)ticket + 12, &g_appId, 4);
  if (size) *size = kTicketSize;
  g_tickets[handle] = kUser;
  return handle;
}
API(void, ISteamUser_CancelAuthTicket)(Iface *, u32 handle) { LOCK; g_tickets.erase(handle); }
API(int, ISteamGameServer_BeginAuthSession)(Iface *, const void *ticket, int size, CSteamID *id) {
  NEEDID(id, 1);
  LOCK;
  u64 user;
  u32 handle;
  if (!ticket || size != kTicketSize) return 1;  // invalid ticket
  memcpy(&user, ticket, 8);
  memcpy(&handle, (const char *)ticket + 8, 4);
  auto it = g_tickets.find(handle);
  if (user != id->id || it == g_tickets.end() || it->second != user) return 1;
  Post(1, ValidateAuthTicketResponse_t_id, ValidateAuthTicketResponse_t{*id, 0});  // OK
  return 0;
}
API(void, ISteamGameServer_EndAuthSession)(Iface *, CSteamID *id) { NEEDID(id, ); }
API(void, ISteamGameServer_SendUserDisconnect)(Iface *, CSteamID *id) { NEEDID(id, ); }

struct Packet { u64 from; std::string data; };
// Each side's peer-to-peer state: the users it has a session with, those whose session request
// was posted, and the packets sent to it.
struct Peer { std::vector<u64> sessions, requested; std::deque<Packet> inbox; };
static Peer g_peer[2];

static bool Has(const std::vector<u64> &v, u64 id) {
  for (u64 x : v) if (x == id) return true;
  return false;
}
static void Drop(std::vector<u64> &v, u64 id) {
  for (size_t i = 0; i < v.size(); i++) if (v[i] == id) v.erase(v.begin() + i--);
}

// Game servers share one state: it lives while any is initialized, and shutdowns are counted.
API(int, SteamGameServer_Init)(u32, u16, u16, u16, int mode, const char *) {
  LOCK;
  g_gsCount++;
  g_gsMode = mode;
  return 1;
}
API(void, SteamGameServer_Shutdown)() {
  LOCK;
  if (g_gsCount > 0 && --g_gsCount == 0) {
    g_gsLoggedOn = false;
    g_queue[1].clear();
    g_peer[1] = Peer();
  }
}
API(void, ISteamGameServer_SetModDir)(Iface *, const char *) {}
API(void, ISteamGameServer_SetProduct)(Iface *, const char *) {}
API(void, ISteamGameServer_SetGameDescription)(Iface *, const char *) {}
API(void, ISteamGameServer_SetMaxPlayerCount)(Iface *, int) {}
API(void, ISteamGameServer_SetPasswordProtected)(Iface *, int) {}
API(void, ISteamGameServer_SetServerName)(Iface *, const char *) {}
API(void, ISteamGameServer_SetBotPlayerCount)(Iface *, int) {}
API(void, ISteamGameServer_SetMapName)(Iface *, const char *) {}
API(void, ISteamGameServer_LogOnAnonymous)(Iface *) {
  LOCK;
  g_gsLoggedOn = true;
  Post(1, SteamServersConnected_t_id, SteamServersConnected_t());
  Post(1, GSPolicyResponse_t_id, GSPolicyResponse_t{g_gsMode == ServerModeAuthAndSecure});
}
API(void, ISteamGameServer_LogOff)(Iface *) {
  LOCK;
  if (!g_gsLoggedOn) return;
  g_gsLoggedOn = false;
  Post(1, SteamServersDisconnected_t_id, SteamServersDisconnected_t{ResultOK});
}
API(int, ISteamGameServer_BLoggedOn)(Iface *) { LOCK; return g_gsLoggedOn; }
API(int, ISteamGameServer_BSecure)(Iface *) { LOCK; return g_gsLoggedOn && g_gsMode == ServerModeAuthAndSecure; }
API(CSteamID *, ISteamGameServer_GetSteamID)(Iface *) { LOCK; return NewId(g_gsLoggedOn ? kGameServer : 0); }

// ---- peer-to-peer ----

// Reliable and in order on one channel. A packet reaches the other side at once; it can be read
// there once that side has a session with the sender (it sent to the sender, or accepted it).
API(int, ISteamNetworking_SendP2PPacket__SWIG_1)(Iface *self, CSteamID *to, const void *data, u32 size, int) {
  NEEDID(to, 0);
  LOCK;
  int side = self->side;
  if (!Up(side) || !data || size == 0 || size > 1024 * 1024) return 0;
  Peer &me = g_peer[side];
  if (!Has(me.sessions, to->id)) me.sessions.push_back(to->id);
  int dest = Up(0) && to->id == IdOf(0) ? 0 : Up(1) && to->id == IdOf(1) ? 1 : -1;
  if (dest < 0) {
    Post(side, P2PSessionConnectFail_t_id, P2PSessionConnectFail_t{*to, 3});  // not logged on
    return 1;
  }
  Peer &peer = g_peer[dest];
  u64 from = IdOf(side);
  peer.inbox.push_back(Packet{from, std::string((const char *)data, size)});
  if (!Has(peer.sessions, from) && !Has(peer.requested, from)) {
    peer.requested.push_back(from);
    Post(dest, P2PSessionRequest_t_id, P2PSessionRequest_t{{from}});
  }
  return 1;
}
static std::deque<Packet>::iterator NextPacket(Peer &p) {
  for (auto it = p.inbox.begin(); it != p.inbox.end(); ++it)
    if (Has(p.sessions, it->from)) return it;
  return p.inbox.end();
}
API(int, ISteamNetworking_IsP2PPacketAvailable__SWIG_1)(Iface *self, u32 *size) {
  LOCK;
  Peer &p = g_peer[self->side];
  auto it = NextPacket(p);
  if (it == p.inbox.end()) return 0;
  if (size) *size = (u32)it->data.size();
  return 1;
}
API(int, ISteamNetworking_ReadP2PPacket__SWIG_1)(Iface *self, void *dest, u32 capacity, u32 *size, CSteamID *from) {
  LOCK;
  Peer &p = g_peer[self->side];
  auto it = NextPacket(p);
  if (it == p.inbox.end() || !dest) return 0;
  u32 n = it->data.size() < capacity ? (u32)it->data.size() : capacity;
  memcpy(dest, it->data.data(), n);
  if (size) *size = n;
  if (from) from->id = it->from;
  p.inbox.erase(it);
  return 1;
}
API(int, ISteamNetworking_AcceptP2PSessionWithUser)(Iface *self, CSteamID *id) {
  NEEDID(id, 0);
  LOCK;
  Peer &p = g_peer[self->side];
  Drop(p.requested, id->id);
  if (!Has(p.sessions, id->id)) p.sessions.push_back(id->id);
  return 1;
}
API(int, ISteamNetworking_CloseP2PSessionWithUser)(Iface *self, CSteamID *id) {
  NEEDID(id, 0);
  LOCK;
  Peer &p = g_peer[self->side];
  Drop(p.sessions, id->id);
  Drop(p.requested, id->id);
  for (auto it = p.inbox.begin(); it != p.inbox.end();)
    it = it->from == id->id ? p.inbox.erase(it) : it + 1;
  return 1;
}

