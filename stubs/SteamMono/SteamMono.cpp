/*
 * Stand-in for the Steam runtime: the native SteamMono library behind the client's C# wrapper (003),
 * exporting the CSharp_* entry points that the game reaches (and the constants the SteamMono
 * class reads when it initializes).
 *  - SteamAPI_Init succeeds with a logged-on user; RestartAppIfNecessary answers false and keeps
 *    the app id it is given as the running app's id; BIsSubscribedApp always answers no, so the
 *    game runs as the demo; the game language is "english".
 *  - Lobbies (create, join, leave, list, data, members, owner, limit, type, chat, game server),
 *    rich presence, auth tickets, a game server with an anonymous logon, and P2P packets between
 *    users and game servers; a side that goes (shuts down, logs off, leaves) fails the sessions
 *    its peers have with it.
 *  - The overlay shows nothing; its lobby invite is accepted at once by the world's other users.
 *  - Stats and achievements, kept in a file under the user's data folder
 *    ($XDG_DATA_HOME, else $HOME/.local/share, then SteamMono/).
 * The Steam world (users, lobbies, auth tickets, P2P routing and the callbacks these post) is
 * shared by the game processes on this machine: the first process to need it serves it on
 * 127.0.0.1 at port $STEAMMONO_PORT (default 27060), later ones connect there and forward those
 * calls. STEAMMONO_PORT=0 keeps a process's world its own, as does a port where no world answers.
 * Each process is a user of its own: account 1, 2, ... in the order they join, with the persona
 * name $STEAMMONO_NAME, else $USER (or "Player") followed by the account's number after the first.
 * A user that shuts down, or whose process goes, leaves its lobbies; when the serving process goes,
 * the others' next call finds or serves a new world, keeping their accounts. Rich presence, stats
 * and achievements stay with the process.
 * Callbacks are queued per process and delivered by SteamAPI_RunCallbacks (client) and
 * SteamGameServer_RunCallbacks (game server) through the one dispatcher the wrapper connects, with
 * no lock held, so a handler may call back in. Safe to call from several threads.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <unistd.h>
#include <chrono>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <deque>
#include <map>
#include <mutex>
#include <string>
#include <thread>
#include <vector>

#define API(ret, name) extern "C" __attribute__((visibility("default"))) ret CSharp_##name
typedef uint64_t u64;
typedef uint32_t u32;
typedef uint16_t u16;
typedef uint8_t u8;

struct CSteamID { u64 id; };
struct CGameID { u64 id; };
struct CCallbackBase { int m_iCallback; int m_nCallbackFlags; };
struct Iface { int side; };  // the side an interface serves: 0 the client, 1 the game server

enum { FlagRegistered = 1, FlagGameServer = 2 };
enum { ResultOK = 1, ChatEntryTypeChatMsg = 1, LobbyTypePublic = 2, ServerModeAuthAndSecure = 3 };
enum { MemberEntered = 1, MemberLeft = 2 };

typedef void (*RunFn)(CCallbackBase *cb, int iCallback, void *payload);
typedef void (*ArgNullFn)(const char *message, const char *paramName);
static RunFn g_run;
static ArgNullFn g_argNull;

// A null by-value CSteamID is reported to the wrapper as an ArgumentNullException.
#define NEEDID(p, r) if (!(p)) { if (g_argNull) g_argNull("Attempt to dereference null CSteamID", 0); return r; }
#define LOCK std::lock_guard<std::mutex> lock(g_mutex)

// Shared state is made once and never destroyed: a connection's thread may still use it while the
// process exits.
static std::mutex &g_mutex = *new std::mutex;
static Iface g_iface[2] = {{0}, {1}};
static bool g_init;
static u32 g_appId;
static int g_gsCount, g_gsMode;
static bool g_gsLoggedOn;

static constexpr u64 MakeId(u32 account, u32 instance, u32 type) {
  return account | (u64)instance << 32 | (u64)type << 52 | (u64)1 << 56;  // universe: public
}
static u64 UserId(u32 account) { return MakeId(account, 1, 1); }        // an individual account, desktop instance
static u64 ServerId(u32 account) { return MakeId(account, 0, 4); }      // an anonymous game server
static CSteamID *NewId(u64 id) { return new CSteamID{id}; }

static std::string DefaultName() {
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
struct LobbyChatUpdate_t { u64 m_ulSteamIDLobby; u64 m_ulSteamIDUserChanged; u64 m_ulSteamIDMakingChange; u32 m_rgfChatMemberStateChange; };
struct LobbyChatMsg_t { u64 m_ulSteamIDLobby; u64 m_ulSteamIDUser; uint8_t m_eChatEntryType; u32 m_iChatID; };
struct LobbyGameCreated_t { u64 m_ulSteamIDLobby; u64 m_ulSteamIDGameServer; u32 m_unIP; u16 m_usPort; };
struct LobbyMatchList_t { u32 m_nLobbiesMatching; };
struct LobbyCreated_t { int m_eResult; u64 m_ulSteamIDLobby; };
struct UserStatsReceived_t { u64 m_nGameID; int m_eResult; CSteamID m_steamIDUser; };
struct UserStatsStored_t { u64 m_nGameID; int m_eResult; };
struct UserAchievementStored_t { u64 m_nGameID; bool m_bGroupAchievement; char m_rgchAchievementName[128]; u32 m_nCurProgress; u32 m_nMaxProgress; };
struct P2PSessionRequest_t { CSteamID m_steamIDRemote; };
struct P2PSessionConnectFail_t { CSteamID m_steamIDRemote; uint8_t m_eP2PSessionError; };
struct GameLobbyJoinRequested_t { CSteamID m_steamIDLobby; CSteamID m_steamIDFriend; };

#define FIELD(T, type, f) API(type, T##_##f##_get)(T *p) { return p->f; }
#define FIELD_ID(T, f) API(CSteamID *, T##_##f##_get)(T *p) { return &p->f; }
FIELD(LobbyMatchList_t, u32, m_nLobbiesMatching)
FIELD(LobbyCreated_t, int, m_eResult)
FIELD(LobbyCreated_t, u64, m_ulSteamIDLobby)
FIELD(LobbyEnter_t, u64, m_ulSteamIDLobby)
FIELD(LobbyEnter_t, u32, m_EChatRoomEnterResponse)
FIELD(LobbyDataUpdate_t, u64, m_ulSteamIDLobby)
FIELD(LobbyChatUpdate_t, u64, m_ulSteamIDLobby)
FIELD(LobbyChatMsg_t, u64, m_ulSteamIDLobby)
FIELD(LobbyChatMsg_t, u64, m_ulSteamIDUser)
FIELD(LobbyChatMsg_t, u32, m_iChatID)
FIELD(LobbyGameCreated_t, u64, m_ulSteamIDLobby)
FIELD_ID(ValidateAuthTicketResponse_t, m_SteamID)
FIELD(ValidateAuthTicketResponse_t, int, m_eAuthSessionResponse)
FIELD_ID(P2PSessionRequest_t, m_steamIDRemote)
FIELD_ID(P2PSessionConnectFail_t, m_steamIDRemote)
FIELD_ID(GameLobbyJoinRequested_t, m_steamIDLobby)
FIELD_ID(GameLobbyJoinRequested_t, m_steamIDFriend)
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
static std::deque<Message> g_local[2];  // the callbacks this process posts to itself (logon, stats)
static std::vector<CCallbackBase *> g_registered;

template <class T> static Message MakeMessage(int id, const T &data) {
  Message m{id, std::vector<char>(sizeof(T))};
  memcpy(m.payload.data(), &data, sizeof(T));
  return m;
}
// Queues a callback of this process for one side; the caller holds the lock.
template <class T> static void PostLocal(int side, int id, const T &data) { g_local[side].push_back(MakeMessage(id, data)); }

// ---- the world ----

struct Packet { u64 from; std::string data; };
// Each side's peer-to-peer state: the users it has a session with, those whose session request
// was posted, and the packets sent to it.
struct Peer { std::vector<u64> sessions, requested; std::deque<Packet> inbox; };
// A process in the world: its account and persona name, which of its sides are up (the user
// initialized, the game server logged on), the callbacks posted to each side, each side's
// peer-to-peer state and the lobbies it listed last.
struct Proc {
  u32 account;
  std::string name;
  bool up[2];
  std::deque<Message> queue[2];
  Peer peer[2];
  std::vector<u64> lobbyList;
};
// The world's processes by connection, 0 being the serving process itself; they live in the
// serving process and are used under the lock.
static std::map<int, Proc> &g_procs = *new std::map<int, Proc>;
// The persona names of the users the world has seen, kept after they leave it (as Steam keeps them).
static std::map<u64, std::string> &g_names = *new std::map<u64, std::string>;

template <class T> static void Post(Proc &p, int side, int id, const T &data) { p.queue[side].push_back(MakeMessage(id, data)); }
static Proc *ProcOfUser(u64 user) {
  for (auto &it : g_procs) if (UserId(it.second.account) == user) return &it.second;
  return 0;
}
// The process and side that are up as the given user or game server.
static Proc *Reach(u64 id, int *side) {
  for (auto &it : g_procs)
    for (*side = 0; *side < 2; ++*side)
      if (it.second.up[*side] && (*side ? ServerId(it.second.account) : UserId(it.second.account)) == id) return &it.second;
  return 0;
}
// A side of a process goes down (the user shuts down or leaves, the game server logs off): the
// sides that have a session with it are told that it failed.
static void Ended(Proc &gone, int side) {
  u64 id = side ? ServerId(gone.account) : UserId(gone.account);
  for (auto &it : g_procs)
    for (int s = 0; s < 2; s++)
      for (u64 peer : it.second.peer[s].sessions)
        if (peer == id) {
          Post(it.second, s, P2PSessionConnectFail_t_id, P2PSessionConnectFail_t{{id}, 3});  // not logged on
          break;
        }
}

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
static std::map<u64, Lobby> &g_lobbies = *new std::map<u64, Lobby>;
static u32 g_lastLobby;
static u64 g_lastCall;

static Lobby *FindLobby(u64 id) {
  auto it = g_lobbies.find(id);
  return it == g_lobbies.end() ? 0 : &it->second;
}
static bool IsMember(const Lobby *l, u64 user) {
  for (u64 m : l->members) if (m == user) return true;
  return false;
}

// A call's arguments or results as bytes: plain values as they lie in memory, strings after their length.
struct Buf {
  std::string bytes;
  size_t at = 0;
  template <class T> void Put(const T &v) { bytes.append((const char *)&v, sizeof v); }
  void Put(const std::string &s) { Put((u32)s.size()); bytes += s; }
  void Put(const char *s) { Put(std::string(s ? s : "")); }
  template <class T> T Get() {
    T v = T();
    if (at + sizeof v <= bytes.size()) memcpy(&v, &bytes[at], sizeof v);
    at += sizeof v;
    return v;
  }
  std::string Str() {
    u32 n = Get<u32>();
    std::string s = at < bytes.size() ? bytes.substr(at, n) : "";
    at += n;
    return s;
  }
};
// A call carried out in the world for one of its processes.
struct Ctx { Proc &me; Buf in, out; };

// The calls the world carries out; each is done by the function Do<name>.
#define OPS(X) X(State) X(Take) X(Name) X(CreateLobby) X(JoinLobby) X(LeaveLobby) X(RequestLobbyList) \
  X(GetLobbyByIndex) X(RequestLobbyData) X(GetLobbyData) X(SetLobbyData) X(GetNumLobbyMembers) \
  X(GetLobbyMemberByIndex) X(GetLobbyMemberLimit) X(GetLobbyOwner) X(SetLobbyType) X(SetLobbyGameServer) \
  X(GetLobbyGameServer) X(SendLobbyChatMsg) X(GetLobbyChatEntry) X(Ticket) X(CancelTicket) X(BeginAuth) \
  X(SendP2P) X(P2PAvailable) X(ReadP2P) X(AcceptP2P) X(CloseP2P) X(Invite)
#define OP_ENUM(n) Op##n,
#define OP_DECLARE(n) static void Do##n(Ctx &c);
#define OP_FUNCTION(n) Do##n,
enum { OPS(OP_ENUM) OpCount, OpHello = 255 };
OPS(OP_DECLARE)
static void (*const g_ops[])(Ctx &) = {OPS(OP_FUNCTION)};

static const u32 kMagic = 0x574d5353;  // a world's answer to a hello
static const int kDefaultPort = 27060;
static std::mutex &g_connMutex = *new std::mutex;  // one call at a time on the connection
static bool g_joined;
static int g_fd = -1;  // the connection to the serving process, or -1 when this process serves
static u32 g_account;
static std::string g_name;

static bool WriteAll(int fd, const void *p, size_t n) {
  for (const char *c = (const char *)p; n > 0;) {
    ssize_t k = send(fd, c, n, MSG_NOSIGNAL);
    if (k <= 0) return false;
    c += k;
    n -= k;
  }
  return true;
}
static bool ReadAll(int fd, void *p, size_t n) {
  for (char *c = (char *)p; n > 0;) {
    ssize_t k = recv(fd, c, n, 0);
    if (k <= 0) return false;
    c += k;
    n -= k;
  }
  return true;
}
// A frame is its length and its bytes.
static bool WriteFrame(int fd, const std::string &bytes) {
  u32 n = (u32)bytes.size();
  return WriteAll(fd, &n, 4) && WriteAll(fd, bytes.data(), n);
}
static bool ReadFrame(int fd, std::string &bytes) {
  u32 n;
  if (!ReadAll(fd, &n, 4) || n > 64 * 1024 * 1024) return false;
  bytes.resize(n);
  return ReadAll(fd, &bytes[0], n);
}
// Sends a call (its op, then its arguments) and reads its results.
static bool Exchange(int fd, int op, const Buf &in, Buf &out) {
  out = Buf();
  return WriteFrame(fd, std::string(1, (char)op) + in.bytes) && ReadFrame(fd, out.bytes);
}

// Adds a process to the world under the account it asks for, if free, else the lowest free one;
// the caller holds the lock.
static Proc &Register(int key, u32 wanted, const std::string &name, const std::string &base) {
  auto taken = [](u32 a) {
    for (auto &it : g_procs) if (it.second.account == a) return true;
    return false;
  };
  u32 account = wanted;
  if (!account || taken(account))
    for (account = 1; taken(account); account++) {}
  Proc &p = g_procs[key] = Proc();
  p.account = account;
  p.name = !name.empty() ? name : account == 1 ? base : base + " " + std::to_string(account);
  g_names[UserId(account)] = p.name;
  return p;
}

static void LeaveLobby(Proc &me, u64 lobby);
// A user that goes (shuts down or leaves the world) leaves its lobbies.
static void LeaveLobbies(Proc &me) {
  std::vector<u64> lobbies;
  for (auto &it : g_lobbies)
    if (IsMember(&it.second, UserId(me.account))) lobbies.push_back(it.first);
  for (u64 lobby : lobbies) LeaveLobby(me, lobby);
}

// Carries out the calls of one connected process; when it goes, it leaves the world.
static void Serve(int fd, int key) {
  std::string frame;
  while (ReadFrame(fd, frame) && !frame.empty()) {
    Buf out;
    {
      LOCK;
      Ctx c{g_procs[key], Buf(), Buf()};
      c.in.bytes = frame.substr(1);
      int op = (u8)frame[0];
      if (op == OpHello) {
        u32 wanted = c.in.Get<u32>();
        std::string name = c.in.Str(), base = c.in.Str();
        Proc &p = Register(key, wanted, name, base);
        c.out.Put(kMagic);
        c.out.Put(p.account);
        c.out.Put(p.name);
      } else if (op < OpCount) {
        g_ops[op](c);
      }
      out = c.out;
    }
    if (!WriteFrame(fd, out.bytes)) break;
  }
  close(fd);
  LOCK;
  LeaveLobbies(g_procs[key]);
  for (int side = 0; side < 2; side++)
    if (g_procs[key].up[side]) Ended(g_procs[key], side);
  g_procs.erase(key);
}

static sockaddr_in Loopback(int port) {
  sockaddr_in a = sockaddr_in();
  a.sin_family = AF_INET;
  a.sin_port = htons((u16)port);
  a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
  return a;
}
static void NoDelay(int fd) {
  int one = 1;
  setsockopt(fd, IPPROTO_TCP, TCP_NODELAY, &one, sizeof one);
}

// This process's sides that are up, as the world's State call takes them; reset clears a side's
// callbacks (and a game server's peer-to-peer state) there.
static Buf StateArgs(int reset) {
  Buf in;
  LOCK;
  in.Put((u8)g_init);
  in.Put((u8)(g_gsCount > 0 && g_gsLoggedOn));
  in.Put(reset);
  return in;
}
static void DoState(Ctx &c) {
  for (int side = 0; side < 2; side++) {
    bool up = c.in.Get<u8>();
    if (c.me.up[side] && !up) Ended(c.me, side);
    c.me.up[side] = up;
  }
  if (!c.me.up[0]) LeaveLobbies(c.me);
  int reset = c.in.Get<int>();
  if (reset == 0 || reset == 1) c.me.queue[reset].clear();
  if (reset == 1) c.me.peer[1] = Peer();
}

// Serves the world on the port, this process in it first: false if the port is taken.
static bool Listen(int port, const char *name) {
  int fd = socket(AF_INET, SOCK_STREAM, 0), one = 1;
  setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
  sockaddr_in a = Loopback(port);
  if (bind(fd, (sockaddr *)&a, sizeof a) != 0 || listen(fd, 16) != 0) {
    close(fd);
    return false;
  }
  {
    LOCK;
    Proc &p = Register(0, g_account, name ? name : "", DefaultName());
    g_account = p.account;
    g_name = p.name;
  }
  std::thread([fd] {
    for (int key = 1;; key++) {
      int c = accept(fd, 0, 0);
      if (c < 0) {
        std::this_thread::sleep_for(std::chrono::milliseconds(10));
        continue;
      }
      NoDelay(c);
      std::thread(Serve, c, key).detach();
    }
  }).detach();
  return true;
}

// Joins the world at $STEAMMONO_PORT: connects to the process that serves it and says hello, or
// serves it here; with port 0, or where something else answers, this process has a world of its
// own. The caller holds the connection's lock.
static void Join() {
  const char *port = getenv("STEAMMONO_PORT"), *name = getenv("STEAMMONO_NAME");
  int p = port && *port ? atoi(port) : kDefaultPort;
  g_joined = true;
  for (int tries = 0; p > 0 && p < 65536 && tries < 100; tries++) {
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    sockaddr_in a = Loopback(p);
    if (connect(fd, (sockaddr *)&a, sizeof a) == 0) {
      timeval wait{5, 0};
      setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &wait, sizeof wait);
      NoDelay(fd);
      Buf hello, out;
      hello.Put(g_account);
      hello.Put(name);
      hello.Put(DefaultName());
      if (Exchange(fd, OpHello, hello, out) && out.Get<u32>() == kMagic) {
        g_account = out.Get<u32>();
        g_name = out.Str();
        wait = timeval{0, 0};
        setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &wait, sizeof wait);
        g_fd = fd;
        Exchange(fd, OpState, StateArgs(-1), out);
        return;
      }
      close(fd);
      fprintf(stderr, "SteamMono: no Steam world answers on port %d; this process keeps its own\n", p);
      break;
    }
    close(fd);
    if (Listen(p, name)) break;
    std::this_thread::sleep_for(std::chrono::milliseconds(10));
  }
  Buf state = StateArgs(-1);
  LOCK;
  if (!g_procs.count(0)) {
    Proc &me = Register(0, g_account, name ? name : "", DefaultName());
    g_account = me.account;
    g_name = me.name;
  }
  Ctx c{g_procs[0], state, Buf()};
  DoState(c);
}

// Carries out a call in the world, here or in the serving process.
static Buf Call(int op, const Buf &in) {
  std::lock_guard<std::mutex> conn(g_connMutex);
  for (int tries = 0; tries < 2; tries++) {
    if (!g_joined) Join();
    if (g_fd < 0) {
      LOCK;
      Ctx c{g_procs[0], in, Buf()};
      g_ops[op](c);
      return c.out;
    }
    Buf out;
    if (Exchange(g_fd, op, in, out)) return out;
    close(g_fd);  // the serving process has gone: find or serve a new world
    g_fd = -1;
    g_joined = false;
  }
  return Buf();
}
template <class... A> static Buf Ask(int op, const A &... args) {
  Buf in;
  (in.Put(args), ...);
  return Call(op, in);
}
// Tells the world which sides of this process are up (see StateArgs).
static void Tell(int reset) { Call(OpState, StateArgs(reset)); }
static u32 Account() {
  std::lock_guard<std::mutex> conn(g_connMutex);
  if (!g_joined) Join();
  return g_account;
}
static std::string PersonaName() {
  std::lock_guard<std::mutex> conn(g_connMutex);
  if (!g_joined) Join();
  return g_name;
}

static void DoTake(Ctx &c) {
  std::deque<Message> &queue = c.me.queue[c.in.Get<int>() & 1];
  c.out.Put((u32)queue.size());
  for (Message &m : queue) {
    c.out.Put(m.id);
    c.out.Put(std::string(m.payload.begin(), m.payload.end()));
  }
  queue.clear();
}

static void Unregister(CCallbackBase *cb) {
  for (size_t i = 0; i < g_registered.size(); i++)
    if (g_registered[i] == cb) { g_registered.erase(g_registered.begin() + i); break; }
  cb->m_nCallbackFlags &= ~FlagRegistered;
}

// Delivers what was queued for one side before the call (here, then in the world), each message
// to the objects registered for its id on that side, in the order they registered.
static void RunCallbacks(int side) {
  std::deque<Message> queue;
  { LOCK; queue.swap(g_local[side]); }
  Buf taken = Ask(OpTake, side);
  for (u32 n = taken.Get<u32>(); n > 0; n--) {
    int id = taken.Get<int>();
    std::string payload = taken.Str();
    queue.push_back(Message{id, std::vector<char>(payload.begin(), payload.end())});
  }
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
API(int, SteamAPI_Init)() {
  { LOCK; g_init = true; }
  Tell(-1);
  return 1;
}
API(void, SteamAPI_Shutdown)() {
  { LOCK; g_init = false; g_local[0].clear(); }
  Tell(0);
}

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
API(CSteamID *, ISteamUser_GetSteamID)(Iface *) { return NewId(UserId(Account())); }
API(char *, ISteamFriends_GetPersonaName)(Iface *) { return strdup(PersonaName().c_str()); }
API(char *, ISteamFriends_GetFriendPersonaName)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  return strdup(id->id == UserId(Account()) ? PersonaName().c_str() : Ask(OpName, id->id).Str().c_str());
}
static void DoName(Ctx &c) {
  auto known = g_names.find(c.in.Get<u64>());
  c.out.Put(known != g_names.end() ? known->second : "");
}
static std::map<std::string, std::string> g_richPresence;
API(int, ISteamFriends_SetRichPresence)(Iface *, const char *key, const char *value) {
  LOCK;
  if (!key || strlen(key) >= 64 || (value && strlen(value) >= 256)) return 0;
  if (value && *value) g_richPresence[key] = value; else g_richPresence.erase(key);
  return 1;
}
// The overlay, Steam's own UI, shows nothing here; its lobby invite goes to the other users of the
// world, who accept it: each gets GameLobbyJoinRequested_t with the caller's lobby and the caller.
API(void, ISteamFriends_ActivateGameOverlay)(Iface *, const char *dialog) {
  if (dialog && !strcmp(dialog, "LobbyInvite")) Ask(OpInvite);
}

// ---- lobbies ----
// Each call is carried out in the world (Do<name>) for the calling process's user; the lobby's
// members hear of joins, leaves, data, chat and its game server.

template <class T> static void PostMembers(const Lobby &l, int id, const T &data) {
  for (u64 m : l.members)
    if (Proc *p = ProcOfUser(m)) Post(*p, 0, id, data);
}
static u64 Me(Ctx &c) { return UserId(c.me.account); }

API(u64, ISteamMatchmaking_CreateLobby)(Iface *, int type, int maxMembers) { return Ask(OpCreateLobby, type, maxMembers).Get<u64>(); }
static void DoCreateLobby(Ctx &c) {
  u64 id = MakeId(++g_lastLobby, 0x40000, 7);  // a chat account flagged as a lobby
  Lobby &l = g_lobbies[id] = Lobby();
  l.owner = Me(c);
  l.type = c.in.Get<int>();
  l.limit = c.in.Get<int>();
  l.members.push_back(Me(c));
  Post(c.me, 0, LobbyCreated_t_id, LobbyCreated_t{ResultOK, id});
  Post(c.me, 0, LobbyEnter_t_id, LobbyEnter_t{id, 0, false, 1});
  c.out.Put(++g_lastCall);
}
API(u64, ISteamMatchmaking_JoinLobby)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  return Ask(OpJoinLobby, id->id).Get<u64>();
}
static void DoJoinLobby(Ctx &c) {
  u64 id = c.in.Get<u64>();
  Lobby *l = FindLobby(id);
  u32 response = 1;  // success
  if (!l) response = 2;  // does not exist
  else if (!IsMember(l, Me(c))) {
    if ((int)l->members.size() >= l->limit) response = 4;  // full
    else {
      PostMembers(*l, LobbyChatUpdate_t_id, LobbyChatUpdate_t{id, Me(c), Me(c), MemberEntered});
      l->members.push_back(Me(c));
    }
  }
  Post(c.me, 0, LobbyEnter_t_id, LobbyEnter_t{id, 0, false, response});
  c.out.Put(++g_lastCall);
}
API(void, ISteamMatchmaking_LeaveLobby)(Iface *, CSteamID *id) {
  NEEDID(id, );
  Ask(OpLeaveLobby, id->id);
}
static void LeaveLobby(Proc &me, u64 id) {
  Lobby *l = FindLobby(id);
  u64 user = UserId(me.account);
  if (!l || !IsMember(l, user)) return;
  for (size_t i = 0; i < l->members.size(); i++)
    if (l->members[i] == user) l->members.erase(l->members.begin() + i--);
  if (l->members.empty()) {
    g_lobbies.erase(id);
    return;
  }
  if (l->owner == user) l->owner = l->members[0];
  PostMembers(*l, LobbyChatUpdate_t_id, LobbyChatUpdate_t{id, user, user, MemberLeft});
}
static void DoLeaveLobby(Ctx &c) { LeaveLobby(c.me, c.in.Get<u64>()); }
// The overlay's invite to the caller's lobby, to each user up in the world and not in it yet.
static void DoInvite(Ctx &c) {
  for (auto &it : g_lobbies)
    if (IsMember(&it.second, Me(c))) {
      for (auto &p : g_procs)
        if (p.second.up[0] && !IsMember(&it.second, UserId(p.second.account)))
          Post(p.second, 0, GameLobbyJoinRequested_t_id, GameLobbyJoinRequested_t{{it.first}, {Me(c)}});
      return;
    }
}
API(u64, ISteamMatchmaking_RequestLobbyList)(Iface *) { return Ask(OpRequestLobbyList).Get<u64>(); }
static void DoRequestLobbyList(Ctx &c) {
  c.me.lobbyList.clear();
  for (auto &it : g_lobbies)
    if (it.second.type == LobbyTypePublic) c.me.lobbyList.push_back(it.first);
  Post(c.me, 0, LobbyMatchList_t_id, LobbyMatchList_t{(u32)c.me.lobbyList.size()});
  c.out.Put(++g_lastCall);
}
API(CSteamID *, ISteamMatchmaking_GetLobbyByIndex)(Iface *, int i) { return NewId(Ask(OpGetLobbyByIndex, i).Get<u64>()); }
static void DoGetLobbyByIndex(Ctx &c) {
  int i = c.in.Get<int>();
  c.out.Put(i >= 0 && i < (int)c.me.lobbyList.size() ? c.me.lobbyList[i] : 0);
}
API(int, ISteamMatchmaking_RequestLobbyData)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  return Ask(OpRequestLobbyData, id->id).Get<int>();
}
static void DoRequestLobbyData(Ctx &c) {
  u64 id = c.in.Get<u64>();
  if (FindLobby(id)) Post(c.me, 0, LobbyDataUpdate_t_id, LobbyDataUpdate_t{id, id, 1});
  c.out.Put((int)(FindLobby(id) != 0));
}
API(char *, ISteamMatchmaking_GetLobbyData)(Iface *, CSteamID *id, const char *key) {
  NEEDID(id, 0);
  return strdup(Ask(OpGetLobbyData, id->id, key).Str().c_str());
}
static void DoGetLobbyData(Ctx &c) {
  Lobby *l = FindLobby(c.in.Get<u64>());
  std::string key = c.in.Str();
  auto it = l ? l->data.find(key) : std::map<std::string, std::string>::iterator();
  c.out.Put(l && it != l->data.end() ? it->second : "");
}
API(int, ISteamMatchmaking_SetLobbyData)(Iface *, CSteamID *id, const char *key, const char *value) {
  NEEDID(id, 0);
  if (!key || !value || strlen(key) > 255) return 0;
  return Ask(OpSetLobbyData, id->id, key, value).Get<int>();
}
static void DoSetLobbyData(Ctx &c) {
  u64 id = c.in.Get<u64>();
  Lobby *l = FindLobby(id);
  std::string key = c.in.Str(), value = c.in.Str();
  if (!l || l->owner != Me(c)) return c.out.Put(0);
  l->data[key] = value;
  PostMembers(*l, LobbyDataUpdate_t_id, LobbyDataUpdate_t{id, id, 1});
  c.out.Put(1);
}
API(int, ISteamMatchmaking_GetNumLobbyMembers)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  return Ask(OpGetNumLobbyMembers, id->id).Get<int>();
}
static void DoGetNumLobbyMembers(Ctx &c) {
  Lobby *l = FindLobby(c.in.Get<u64>());
  c.out.Put(l ? (int)l->members.size() : 0);
}
API(CSteamID *, ISteamMatchmaking_GetLobbyMemberByIndex)(Iface *, CSteamID *id, int i) {
  NEEDID(id, 0);
  return NewId(Ask(OpGetLobbyMemberByIndex, id->id, i).Get<u64>());
}
static void DoGetLobbyMemberByIndex(Ctx &c) {
  Lobby *l = FindLobby(c.in.Get<u64>());
  int i = c.in.Get<int>();
  c.out.Put(l && i >= 0 && i < (int)l->members.size() ? l->members[i] : 0);
}
API(int, ISteamMatchmaking_GetLobbyMemberLimit)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  return Ask(OpGetLobbyMemberLimit, id->id).Get<int>();
}
static void DoGetLobbyMemberLimit(Ctx &c) {
  Lobby *l = FindLobby(c.in.Get<u64>());
  c.out.Put(l ? l->limit : 0);
}
API(CSteamID *, ISteamMatchmaking_GetLobbyOwner)(Iface *, CSteamID *id) {
  NEEDID(id, 0);
  return NewId(Ask(OpGetLobbyOwner, id->id).Get<u64>());
}
static void DoGetLobbyOwner(Ctx &c) {
  Lobby *l = FindLobby(c.in.Get<u64>());
  c.out.Put(l ? l->owner : 0);
}
API(int, ISteamMatchmaking_SetLobbyType)(Iface *, CSteamID *id, int type) {
  NEEDID(id, 0);
  return Ask(OpSetLobbyType, id->id, type).Get<int>();
}
static void DoSetLobbyType(Ctx &c) {
  Lobby *l = FindLobby(c.in.Get<u64>());
  int type = c.in.Get<int>();
  if (!l || l->owner != Me(c)) return c.out.Put(0);
  l->type = type;
  c.out.Put(1);
}
API(void, ISteamMatchmaking_SetLobbyGameServer)(Iface *, CSteamID *id, u32 ip, u16 port, CSteamID *server) {
  NEEDID(id, );
  NEEDID(server, );
  Ask(OpSetLobbyGameServer, id->id, ip, port, server->id);
}
static void DoSetLobbyGameServer(Ctx &c) {
  u64 id = c.in.Get<u64>();
  Lobby *l = FindLobby(id);
  if (!l || l->owner != Me(c)) return;
  l->ip = c.in.Get<u32>();
  l->port = c.in.Get<u16>();
  l->server = c.in.Get<u64>();
  PostMembers(*l, LobbyGameCreated_t_id, LobbyGameCreated_t{id, l->server, l->ip, l->port});
}
API(int, ISteamMatchmaking_GetLobbyGameServer)(Iface *, CSteamID *id, u32 *ip, u16 *port, CSteamID *server) {
  NEEDID(id, 0);
  Buf out = Ask(OpGetLobbyGameServer, id->id);
  if (!out.Get<int>()) return 0;
  u32 i = out.Get<u32>();
  u16 p = out.Get<u16>();
  u64 s = out.Get<u64>();
  if (ip) *ip = i;
  if (port) *port = p;
  if (server) server->id = s;
  return 1;
}
static void DoGetLobbyGameServer(Ctx &c) {
  Lobby *l = FindLobby(c.in.Get<u64>());
  if (!l || (!l->server && !l->ip)) return c.out.Put(0);
  c.out.Put(1);
  c.out.Put(l->ip);
  c.out.Put(l->port);
  c.out.Put(l->server);
}
API(int, ISteamMatchmaking_SendLobbyChatMsg)(Iface *, CSteamID *id, const char *body, int size) {
  NEEDID(id, 0);
  if (!body || size <= 0 || size > 4096) return 0;
  return Ask(OpSendLobbyChatMsg, id->id, std::string(body, size)).Get<int>();
}
static void DoSendLobbyChatMsg(Ctx &c) {
  u64 id = c.in.Get<u64>();
  Lobby *l = FindLobby(id);
  if (!l || !IsMember(l, Me(c))) return c.out.Put(0);
  l->chat.push_back(std::make_pair(Me(c), c.in.Str()));
  PostMembers(*l, LobbyChatMsg_t_id, LobbyChatMsg_t{id, Me(c), ChatEntryTypeChatMsg, (u32)l->chat.size() - 1});
  c.out.Put(1);
}
API(int, ISteamMatchmaking_GetLobbyChatEntry)(Iface *, CSteamID *id, int chatId, CSteamID *user, void *data, int size, int *entryType) {
  NEEDID(id, 0);
  if (!data) return 0;
  Buf out = Ask(OpGetLobbyChatEntry, id->id, chatId);
  if (!out.Get<int>()) return 0;
  u64 from = out.Get<u64>();
  std::string entry = out.Str();
  int n = (int)entry.size() < size ? (int)entry.size() : size;
  memcpy(data, entry.data(), n);
  if (user) user->id = from;
  if (entryType) *entryType = ChatEntryTypeChatMsg;
  return n;
}
static void DoGetLobbyChatEntry(Ctx &c) {
  Lobby *l = FindLobby(c.in.Get<u64>());
  int chatId = c.in.Get<int>();
  if (!l || chatId < 0 || chatId >= (int)l->chat.size()) return c.out.Put(0);
  c.out.Put(1);
  c.out.Put(l->chat[chatId].first);
  c.out.Put(l->chat[chatId].second);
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
  u64 user = UserId(Account());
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
  PostLocal(0, UserStatsReceived_t_id, UserStatsReceived_t{g_appId, ResultOK, {user}});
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
  PostLocal(0, UserStatsStored_t_id, UserStatsStored_t{g_appId, ResultOK});
  for (const std::string &name : g_unlocked) {
    UserAchievementStored_t stored = UserAchievementStored_t();
    stored.m_nGameID = g_appId;
    strcpy(stored.m_rgchAchievementName, name.c_str());
    PostLocal(0, UserAchievementStored_t_id, stored);
  }
  g_unlocked.clear();
  return 1;
}

// ---- auth and game server ----

// A ticket holds the user's id, the ticket's handle and the app id; it is good until cancelled.
// The world keeps the tickets' users by handle.
static std::map<u32, u64> &g_tickets = *new std::map<u32, u64>;
static u32 g_lastTicket;
static const int kTicketSize = 16;

API(u32, ISteamUser_GetAuthSessionTicket)(Iface *, void *ticket, int maxSize, u32 *size) {
  if (size) *size = 0;
  if (!ticket || maxSize < kTicketSize) return 0;
  u64 user = UserId(Account());
  u32 handle = Ask(OpTicket).Get<u32>(), appId;
  { LOCK; appId = g_appId; }
  memcpy(ticket, &user, 8);
  memcpy((char *)ticket + 8, &handle, 4);
  memcpy((char *)ticket + 12, &appId, 4);
  if (size) *size = kTicketSize;
  return handle;
}
static void DoTicket(Ctx &c) {
  g_tickets[++g_lastTicket] = Me(c);
  c.out.Put(g_lastTicket);
}
API(void, ISteamUser_CancelAuthTicket)(Iface *, u32 handle) { Ask(OpCancelTicket, handle); }
static void DoCancelTicket(Ctx &c) { g_tickets.erase(c.in.Get<u32>()); }
API(int, ISteamGameServer_BeginAuthSession)(Iface *, const void *ticket, int size, CSteamID *id) {
  NEEDID(id, 1);
  if (!ticket || size != kTicketSize) return 1;  // invalid ticket
  return Ask(OpBeginAuth, std::string((const char *)ticket, size), id->id).Get<int>();
}
static void DoBeginAuth(Ctx &c) {
  std::string ticket = c.in.Str();
  CSteamID id{c.in.Get<u64>()};
  u64 user;
  u32 handle;
  memcpy(&user, ticket.data(), 8);
  memcpy(&handle, ticket.data() + 8, 4);
  auto it = g_tickets.find(handle);
  if (user != id.id || it == g_tickets.end() || it->second != user) return c.out.Put(1);
  Post(c.me, 1, ValidateAuthTicketResponse_t_id, ValidateAuthTicketResponse_t{id, 0});  // OK
  c.out.Put(0);
}
API(void, ISteamGameServer_EndAuthSession)(Iface *, CSteamID *id) { NEEDID(id, ); }
API(void, ISteamGameServer_SendUserDisconnect)(Iface *, CSteamID *id) { NEEDID(id, ); }

static bool Has(const std::vector<u64> &v, u64 id) {
  for (u64 x : v) if (x == id) return true;
  return false;
}
static void Drop(std::vector<u64> &v, u64 id) {
  for (size_t i = 0; i < v.size(); i++) if (v[i] == id) v.erase(v.begin() + i--);
}

// Game servers share one state: it lives while any is initialized, and shutdowns are counted.
API(int, SteamGameServer_Init)(u32, u16, u16, u16, int mode, const char *) {
  { LOCK; g_gsCount++; g_gsMode = mode; }
  Tell(-1);
  return 1;
}
API(void, SteamGameServer_Shutdown)() {
  bool last = false;
  {
    LOCK;
    if (g_gsCount > 0 && --g_gsCount == 0) {
      g_gsLoggedOn = false;
      g_local[1].clear();
      last = true;
    }
  }
  if (last) Tell(1);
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
  {
    LOCK;
    g_gsLoggedOn = true;
    PostLocal(1, SteamServersConnected_t_id, SteamServersConnected_t());
    PostLocal(1, GSPolicyResponse_t_id, GSPolicyResponse_t{g_gsMode == ServerModeAuthAndSecure});
  }
  Tell(-1);
}
API(void, ISteamGameServer_LogOff)(Iface *) {
  {
    LOCK;
    if (!g_gsLoggedOn) return;
    g_gsLoggedOn = false;
    PostLocal(1, SteamServersDisconnected_t_id, SteamServersDisconnected_t{ResultOK});
  }
  Tell(-1);
}
API(int, ISteamGameServer_BLoggedOn)(Iface *) { LOCK; return g_gsLoggedOn; }
API(int, ISteamGameServer_BSecure)(Iface *) { LOCK; return g_gsLoggedOn && g_gsMode == ServerModeAuthAndSecure; }
API(CSteamID *, ISteamGameServer_GetSteamID)(Iface *) {
  u64 id = ServerId(Account());
  LOCK;
  return NewId(g_gsLoggedOn ? id : 0);
}

// ---- peer-to-peer ----

// Reliable and in order on one channel, between the users and game servers that are up in the
// world. A packet reaches the other side at once; it can be read there once that side has a
// session with the sender (it sent to the sender, or accepted it).
API(int, ISteamNetworking_SendP2PPacket__SWIG_1)(Iface *self, CSteamID *to, const void *data, u32 size, int) {
  NEEDID(to, 0);
  if (!data || size == 0 || size > 1024 * 1024) return 0;
  return Ask(OpSendP2P, self->side, to->id, std::string((const char *)data, size)).Get<int>();
}
static void DoSendP2P(Ctx &c) {
  int side = c.in.Get<int>() & 1, dest;
  CSteamID to{c.in.Get<u64>()};
  if (!c.me.up[side]) return c.out.Put(0);
  Peer &me = c.me.peer[side];
  if (!Has(me.sessions, to.id)) me.sessions.push_back(to.id);
  Proc *other = Reach(to.id, &dest);
  if (!other) {
    Post(c.me, side, P2PSessionConnectFail_t_id, P2PSessionConnectFail_t{to, 3});  // not logged on
    return c.out.Put(1);
  }
  Peer &peer = other->peer[dest];
  u64 from = side ? ServerId(c.me.account) : Me(c);
  peer.inbox.push_back(Packet{from, c.in.Str()});
  if (!Has(peer.sessions, from) && !Has(peer.requested, from)) {
    peer.requested.push_back(from);
    Post(*other, dest, P2PSessionRequest_t_id, P2PSessionRequest_t{{from}});
  }
  c.out.Put(1);
}
static std::deque<Packet>::iterator NextPacket(Peer &p) {
  for (auto it = p.inbox.begin(); it != p.inbox.end(); ++it)
    if (Has(p.sessions, it->from)) return it;
  return p.inbox.end();
}
API(int, ISteamNetworking_IsP2PPacketAvailable__SWIG_1)(Iface *self, u32 *size) {
  Buf out = Ask(OpP2PAvailable, self->side);
  if (!out.Get<int>()) return 0;
  u32 n = out.Get<u32>();
  if (size) *size = n;
  return 1;
}
static void DoP2PAvailable(Ctx &c) {
  Peer &p = c.me.peer[c.in.Get<int>() & 1];
  auto it = NextPacket(p);
  if (it == p.inbox.end()) return c.out.Put(0);
  c.out.Put(1);
  c.out.Put((u32)it->data.size());
}
API(int, ISteamNetworking_ReadP2PPacket__SWIG_1)(Iface *self, void *dest, u32 capacity, u32 *size, CSteamID *from) {
  if (!dest) return 0;
  Buf out = Ask(OpReadP2P, self->side);
  if (!out.Get<int>()) return 0;
  u64 sender = out.Get<u64>();
  std::string data = out.Str();
  u32 n = data.size() < capacity ? (u32)data.size() : capacity;
  memcpy(dest, data.data(), n);
  if (size) *size = n;
  if (from) from->id = sender;
  return 1;
}
static void DoReadP2P(Ctx &c) {
  Peer &p = c.me.peer[c.in.Get<int>() & 1];
  auto it = NextPacket(p);
  if (it == p.inbox.end()) return c.out.Put(0);
  c.out.Put(1);
  c.out.Put(it->from);
  c.out.Put(it->data);
  p.inbox.erase(it);
}
API(int, ISteamNetworking_AcceptP2PSessionWithUser)(Iface *self, CSteamID *id) {
  NEEDID(id, 0);
  return Ask(OpAcceptP2P, self->side, id->id).Get<int>();
}
static void DoAcceptP2P(Ctx &c) {
  Peer &p = c.me.peer[c.in.Get<int>() & 1];
  u64 id = c.in.Get<u64>();
  Drop(p.requested, id);
  if (!Has(p.sessions, id)) p.sessions.push_back(id);
  c.out.Put(1);
}
API(int, ISteamNetworking_CloseP2PSessionWithUser)(Iface *self, CSteamID *id) {
  NEEDID(id, 0);
  return Ask(OpCloseP2P, self->side, id->id).Get<int>();
}
static void DoCloseP2P(Ctx &c) {
  Peer &p = c.me.peer[c.in.Get<int>() & 1];
  u64 id = c.in.Get<u64>();
  Drop(p.sessions, id);
  Drop(p.requested, id);
  for (auto it = p.inbox.begin(); it != p.inbox.end();)
    it = it->from == id ? p.inbox.erase(it) : it + 1;
  c.out.Put(1);
}
