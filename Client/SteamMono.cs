/*
 * Exposes the native Steam API to managed code as static members of one class, each forwarding to
 * a matching SteamMonoPINVOKE entry point. Constants come in two forms: static readonly fields,
 * copied once when the type initializes, and properties that call native code on every read. Each
 * interface accessor turns a native pointer into a new wrapper object, or into null when the
 * pointer is zero. A client session runs SteamAPI_Init, then the accessors with regular
 * SteamAPI_RunCallbacks calls, then SteamAPI_Shutdown. A dedicated server follows the same order
 * through SteamGameServer_Init, SteamGameServer_RunCallbacks and SteamGameServer_Shutdown.
 */
using System;

public class SteamMono {


  /// <summary>
  /// Instances hold no state and every member is static, so no object is ever needed to call into
  /// Steam.
  /// </summary>
  public SteamMono() {
  }

  /// <summary>
  /// These readonly fields are filled by native getter calls, in declaration order, when the type
  /// initializes, and are never re-read afterwards. If any getter throws, the runtime wraps the
  /// error in a TypeInitializationException, and every later use of SteamMono, including
  /// SteamAPI_Init, fails with that same exception.
  /// </summary>
  public static readonly int QUERY_PORT_NOT_INITIALIZED = SteamMonoPINVOKE.QUERY_PORT_NOT_INITIALIZED_get();
  public static readonly int QUERY_PORT_ERROR = SteamMonoPINVOKE.QUERY_PORT_ERROR_get();
  /// <summary>
  /// Interface version strings, used when asking an ISteamClient for a specific interface by
  /// version rather than through the convenience accessors further down.
  /// </summary>
  public static readonly string STEAMCLIENT_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMCLIENT_INTERFACE_VERSION_get();
  /// <summary>
  /// Base identifiers for each family of callbacks. The iCallback value given to
  /// SteamAPI_RegisterCallback is one of these bases plus the callback's offset within its family.
  /// </summary>
  public static readonly int k_iSteamUserCallbacks = SteamMonoPINVOKE.k_iSteamUserCallbacks_get();
  public static readonly int k_iSteamGameServerCallbacks = SteamMonoPINVOKE.k_iSteamGameServerCallbacks_get();
  public static readonly int k_iSteamFriendsCallbacks = SteamMonoPINVOKE.k_iSteamFriendsCallbacks_get();
  public static readonly int k_iSteamBillingCallbacks = SteamMonoPINVOKE.k_iSteamBillingCallbacks_get();
  public static readonly int k_iSteamMatchmakingCallbacks = SteamMonoPINVOKE.k_iSteamMatchmakingCallbacks_get();
  public static readonly int k_iSteamContentServerCallbacks = SteamMonoPINVOKE.k_iSteamContentServerCallbacks_get();
  public static readonly int k_iSteamUtilsCallbacks = SteamMonoPINVOKE.k_iSteamUtilsCallbacks_get();
  public static readonly int k_iClientFriendsCallbacks = SteamMonoPINVOKE.k_iClientFriendsCallbacks_get();
  public static readonly int k_iClientUserCallbacks = SteamMonoPINVOKE.k_iClientUserCallbacks_get();
  public static readonly int k_iSteamAppsCallbacks = SteamMonoPINVOKE.k_iSteamAppsCallbacks_get();
  public static readonly int k_iSteamUserStatsCallbacks = SteamMonoPINVOKE.k_iSteamUserStatsCallbacks_get();
  public static readonly int k_iSteamNetworkingCallbacks = SteamMonoPINVOKE.k_iSteamNetworkingCallbacks_get();
  public static readonly int k_iClientRemoteStorageCallbacks = SteamMonoPINVOKE.k_iClientRemoteStorageCallbacks_get();
  public static readonly int k_iSteamUserItemsCallbacks = SteamMonoPINVOKE.k_iSteamUserItemsCallbacks_get();
  public static readonly int k_iSteamGameServerItemsCallbacks = SteamMonoPINVOKE.k_iSteamGameServerItemsCallbacks_get();
  public static readonly int k_iClientUtilsCallbacks = SteamMonoPINVOKE.k_iClientUtilsCallbacks_get();
  public static readonly int k_iSteamGameCoordinatorCallbacks = SteamMonoPINVOKE.k_iSteamGameCoordinatorCallbacks_get();
  public static readonly int k_iSteamGameServerStatsCallbacks = SteamMonoPINVOKE.k_iSteamGameServerStatsCallbacks_get();
  public static readonly int k_iSteam2AsyncCallbacks = SteamMonoPINVOKE.k_iSteam2AsyncCallbacks_get();
  public static readonly int k_iSteamGameStatsCallbacks = SteamMonoPINVOKE.k_iSteamGameStatsCallbacks_get();
  public static readonly int k_iClientHTTPCallbacks = SteamMonoPINVOKE.k_iClientHTTPCallbacks_get();
  public static readonly int k_iClientScreenshotsCallbacks = SteamMonoPINVOKE.k_iClientScreenshotsCallbacks_get();
  public static readonly int k_iSteamScreenshotsCallbacks = SteamMonoPINVOKE.k_iSteamScreenshotsCallbacks_get();
  public static readonly int k_iClientAudioCallbacks = SteamMonoPINVOKE.k_iClientAudioCallbacks_get();
  public static readonly string STEAMUTILS_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMUTILS_INTERFACE_VERSION_get();
  public static readonly string STEAMUSER_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMUSER_INTERFACE_VERSION_get();
  /// <summary>
  /// Length limits for persona names and rich-presence keys and values. Check strings against these
  /// before passing them to the friends interface, because nothing in this class truncates or
  /// validates them.
  /// </summary>
  public static readonly int k_cchPersonaNameMax = SteamMonoPINVOKE.k_cchPersonaNameMax_get();
  public static readonly int k_cwchPersonaNameMax = SteamMonoPINVOKE.k_cwchPersonaNameMax_get();
  public static readonly int k_cchMaxRichPresenceKeys = SteamMonoPINVOKE.k_cchMaxRichPresenceKeys_get();
  public static readonly int k_cchMaxRichPresenceKeyLength = SteamMonoPINVOKE.k_cchMaxRichPresenceKeyLength_get();
  public static readonly int k_cchMaxRichPresenceValueLength = SteamMonoPINVOKE.k_cchMaxRichPresenceValueLength_get();
  public static readonly string STEAMFRIENDS_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMFRIENDS_INTERFACE_VERSION_get();
  /// <summary>
  /// Upper bound on lobby metadata key length, for callers of the matchmaking interface.
  /// </summary>
  public static readonly int k_nMaxLobbyKeyLength = SteamMonoPINVOKE.k_nMaxLobbyKeyLength_get();
  public static readonly string STEAMMATCHMAKING_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMMATCHMAKING_INTERFACE_VERSION_get();
  public static readonly string STEAMMATCHMAKINGSERVERS_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMMATCHMAKINGSERVERS_INTERFACE_VERSION_get();
  /// <summary>
  /// Name and detail-count limits for stats and leaderboards. Read them here rather than
  /// hard-coding the numbers, so they stay in step with the loaded native library.
  /// </summary>
  public static readonly int k_cchStatNameMax = SteamMonoPINVOKE.k_cchStatNameMax_get();
  public static readonly int k_cchLeaderboardNameMax = SteamMonoPINVOKE.k_cchLeaderboardNameMax_get();
  public static readonly int k_cLeaderboardDetailsMax = SteamMonoPINVOKE.k_cLeaderboardDetailsMax_get();
  public static readonly string STEAMUSERSTATS_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMUSERSTATS_INTERFACE_VERSION_get();
  public static readonly string STEAMAPPS_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMAPPS_INTERFACE_VERSION_get();
  public static readonly string STEAMNETWORKING_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMNETWORKING_INTERFACE_VERSION_get();
  public static readonly string STEAMREMOTESTORAGE_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMREMOTESTORAGE_INTERFACE_VERSION_get();
  /// <summary>
  /// Sentinel returned by the screenshots interface when no handle could be made. Compare results
  /// against this field, not against a literal.
  /// </summary>
  public static readonly int INVALID_SCREENSHOT_HANDLE = SteamMonoPINVOKE.INVALID_SCREENSHOT_HANDLE_get();
  public static readonly string STEAMSCREENSHOTS_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMSCREENSHOTS_INTERFACE_VERSION_get();
  public static readonly int INVALID_HTTPREQUEST_HANDLE = SteamMonoPINVOKE.INVALID_HTTPREQUEST_HANDLE_get();
  public static readonly string STEAMHTTP_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMHTTP_INTERFACE_VERSION_get();
  public static readonly string STEAMGAMESERVER_INTERFACE_VERSION = SteamMonoPINVOKE.STEAMGAMESERVER_INTERFACE_VERSION_get();

  /// <summary>
  /// Unlike the fields above, each of these properties calls into native code on every read. In a
  /// tight loop, copy the value into a local first.
  /// </summary>
  public static int k_cubSaltSize {
    get {
      int ret = SteamMonoPINVOKE.k_cubSaltSize_get();
      return ret;
    } 
  }

  /// <summary>
  /// These 64-bit sentinels mark an empty or unknown identifier. They are ulong, so keep them out
  /// of int or uint variables, which would cut off the high bits.
  /// </summary>
  public static ulong k_GIDNil {
    get {
      ulong ret = SteamMonoPINVOKE.k_GIDNil_get();
      return ret;
    } 
  }

  public static ulong k_TxnIDNil {
    get {
      ulong ret = SteamMonoPINVOKE.k_TxnIDNil_get();
      return ret;
    } 
  }

  public static ulong k_TxnIDUnknown {
    get {
      ulong ret = SteamMonoPINVOKE.k_TxnIDUnknown_get();
      return ret;
    } 
  }

  public static uint k_uPackageIdFreeSub {
    get {
      uint ret = SteamMonoPINVOKE.k_uPackageIdFreeSub_get();
      return ret;
    } 
  }

  /// <summary>
  /// The invalid-ID sentinels for packages, apps, items, depots and cells are all uint. Compare an
  /// ID only with the sentinel of its own kind.
  /// </summary>
  public static uint k_uPackageIdInvalid {
    get {
      uint ret = SteamMonoPINVOKE.k_uPackageIdInvalid_get();
      return ret;
    } 
  }

  public static uint k_uAppIdInvalid {
    get {
      uint ret = SteamMonoPINVOKE.k_uAppIdInvalid_get();
      return ret;
    } 
  }

  public static uint k_uPhysicalItemIdInvalid {
    get {
      uint ret = SteamMonoPINVOKE.k_uPhysicalItemIdInvalid_get();
      return ret;
    } 
  }

  public static uint k_uDepotIdInvalid {
    get {
      uint ret = SteamMonoPINVOKE.k_uDepotIdInvalid_get();
      return ret;
    } 
  }

  public static uint k_uCellIDInvalid {
    get {
      uint ret = SteamMonoPINVOKE.k_uCellIDInvalid_get();
      return ret;
    } 
  }

  /// <summary>
  /// Sentinel for an asynchronous call handle. Check a returned handle against it before passing
  /// the handle to SteamAPI_RegisterCallResult, since registering this value would wait for a
  /// result that never comes.
  /// </summary>
  public static ulong k_uAPICallInvalid {
    get {
      ulong ret = SteamMonoPINVOKE.k_uAPICallInvalid_get();
      return ret;
    } 
  }

  /// <summary>
  /// Value meaning that no authentication ticket was issued.
  /// </summary>
  public static uint k_HAuthTicketInvalid {
    get {
      uint ret = SteamMonoPINVOKE.k_HAuthTicketInvalid_get();
      return ret;
    } 
  }

  public static int k_cchGameExtraInfoMax {
    get {
      int ret = SteamMonoPINVOKE.k_cchGameExtraInfoMax_get();
      return ret;
    } 
  }

  public static int k_cchMaxFriendsGroupName {
    get {
      int ret = SteamMonoPINVOKE.k_cchMaxFriendsGroupName_get();
      return ret;
    } 
  }

  public static int k_cFriendsGroupLimit {
    get {
      int ret = SteamMonoPINVOKE.k_cFriendsGroupLimit_get();
      return ret;
    } 
  }

  public static uint k_cubChatMetadataMax {
    get {
      uint ret = SteamMonoPINVOKE.k_cubChatMetadataMax_get();
      return ret;
    } 
  }

  /// <summary>
  /// Invalid server-query handle. It is an int property here, while the other handle sentinels are
  /// uint or readonly fields, so compare using matching types.
  /// </summary>
  public static int HSERVERQUERY_INVALID {
    get {
      int ret = SteamMonoPINVOKE.HSERVERQUERY_INVALID_get();
      return ret;
    } 
  }

  /// <summary>
  /// Flags that describe how a server entry appears in the favorites list.
  /// </summary>
  public static uint k_unFavoriteFlagNone {
    get {
      uint ret = SteamMonoPINVOKE.k_unFavoriteFlagNone_get();
      return ret;
    } 
  }

  public static uint k_unFavoriteFlagFavorite {
    get {
      uint ret = SteamMonoPINVOKE.k_unFavoriteFlagFavorite_get();
      return ret;
    } 
  }

  public static uint k_unFavoriteFlagHistory {
    get {
      uint ret = SteamMonoPINVOKE.k_unFavoriteFlagHistory_get();
      return ret;
    } 
  }

  /// <summary>
  /// Sentinel for a remote-storage content handle. It is 64-bit like the other handle sentinels.
  /// </summary>
  public static ulong k_UGCHandleInvalid {
    get {
      ulong ret = SteamMonoPINVOKE.k_UGCHandleInvalid_get();
      return ret;
    } 
  }

  /// <summary>
  /// Size limits for published files and tag lists, given as uint. Convert them carefully when
  /// comparing with int string lengths.
  /// </summary>
  public static uint k_cchPublishedDocumentTitleMax {
    get {
      uint ret = SteamMonoPINVOKE.k_cchPublishedDocumentTitleMax_get();
      return ret;
    } 
  }

  public static uint k_cchPublishedDocumentDescriptionMax {
    get {
      uint ret = SteamMonoPINVOKE.k_cchPublishedDocumentDescriptionMax_get();
      return ret;
    } 
  }

  public static uint k_unEnumeratePublishedFilesMaxResults {
    get {
      uint ret = SteamMonoPINVOKE.k_unEnumeratePublishedFilesMaxResults_get();
      return ret;
    } 
  }

  public static uint k_cchTagListMax {
    get {
      uint ret = SteamMonoPINVOKE.k_cchTagListMax_get();
      return ret;
    } 
  }

  public static uint k_cchFilenameMax {
    get {
      uint ret = SteamMonoPINVOKE.k_cchFilenameMax_get();
      return ret;
    } 
  }

  public static uint k_nScreenshotMaxTaggedUsers {
    get {
      uint ret = SteamMonoPINVOKE.k_nScreenshotMaxTaggedUsers_get();
      return ret;
    } 
  }

  public static int k_cubUFSTagTypeMax {
    get {
      int ret = SteamMonoPINVOKE.k_cubUFSTagTypeMax_get();
      return ret;
    } 
  }

  public static int k_cubUFSTagValueMax {
    get {
      int ret = SteamMonoPINVOKE.k_cubUFSTagValueMax_get();
      return ret;
    } 
  }

  /// <summary>
  /// Thumbnail width for screenshots, read from native code on every access.
  /// </summary>
  public static int k_ScreenshotThumbWidth {
    get {
      int ret = SteamMonoPINVOKE.k_ScreenshotThumbWidth_get();
      return ret;
    } 
  }

  /// <summary>
  /// Ends the client session. Wrappers handed out earlier keep the pointers they captured, and
  /// nothing here clears them, so fetch fresh ones after any later SteamAPI_Init.
  /// </summary>
  public static void SteamAPI_Shutdown() {
    SteamMonoPINVOKE.SteamAPI_Shutdown();
  }

  public static bool SteamAPI_IsSteamRunning() {
    bool ret = SteamMonoPINVOKE.SteamAPI_IsSteamRunning();
    return ret;
  }

  /// <summary>
  /// Returns true when the game should exit at once so that Steam can launch it itself. Callers are
  /// expected to call this before SteamAPI_Init and to quit if it returns true.
  /// </summary>
  public static bool SteamAPI_RestartAppIfNecessary(uint unOwnAppID) {
    bool ret = SteamMonoPINVOKE.SteamAPI_RestartAppIfNecessary(unOwnAppID);
    return ret;
  }

  /// <summary>
  /// pvExceptionInfo is passed through to native code untouched, so it must point at exception data
  /// that native code can read.
  /// </summary>
  public static void SteamAPI_WriteMiniDump(uint uStructuredExceptionCode, IntPtr pvExceptionInfo, uint uBuildID) {
    SteamMonoPINVOKE.SteamAPI_WriteMiniDump(uStructuredExceptionCode, pvExceptionInfo, uBuildID);
  }

  public static void SteamAPI_SetMiniDumpComment(string pchMsg) {
    SteamMonoPINVOKE.SteamAPI_SetMiniDumpComment(pchMsg);
  }

  /// <summary>
  /// Each call wraps the current native pointer in a new object. Two calls therefore never give
  /// reference-equal results, even when both wrap the same interface.
  /// </summary>
  public static ISteamClient SteamClient() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamClient();
    ISteamClient ret = (cPtr == IntPtr.Zero) ? null : new ISteamClient(cPtr, false);
    return ret;
  }

  /// <summary>
  /// The interface accessors below should be used only after this returns true. On false, they may
  /// return null.
  /// </summary>
  public static bool SteamAPI_Init() {
    bool ret = SteamMonoPINVOKE.SteamAPI_Init();
    return ret;
  }

  /// <summary>
  /// Every accessor follows one pattern: a zero native pointer becomes null instead of a wrapper
  /// around address zero, so callers must null-check the result.
  /// </summary>
  public static ISteamUser SteamUser() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamUser();
    ISteamUser ret = (cPtr == IntPtr.Zero) ? null : new ISteamUser(cPtr, false);
    return ret;
  }

  public static ISteamFriends SteamFriends() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamFriends();
    ISteamFriends ret = (cPtr == IntPtr.Zero) ? null : new ISteamFriends(cPtr, false);
    return ret;
  }

  public static ISteamUtils SteamUtils() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamUtils();
    ISteamUtils ret = (cPtr == IntPtr.Zero) ? null : new ISteamUtils(cPtr, false);
    return ret;
  }

  public static ISteamMatchmaking SteamMatchmaking() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamMatchmaking();
    ISteamMatchmaking ret = (cPtr == IntPtr.Zero) ? null : new ISteamMatchmaking(cPtr, false);
    return ret;
  }

  public static ISteamUserStats SteamUserStats() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamUserStats();
    ISteamUserStats ret = (cPtr == IntPtr.Zero) ? null : new ISteamUserStats(cPtr, false);
    return ret;
  }

  public static ISteamApps SteamApps() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamApps();
    ISteamApps ret = (cPtr == IntPtr.Zero) ? null : new ISteamApps(cPtr, false);
    return ret;
  }

  public static ISteamNetworking SteamNetworking() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamNetworking();
    ISteamNetworking ret = (cPtr == IntPtr.Zero) ? null : new ISteamNetworking(cPtr, false);
    return ret;
  }

  public static ISteamMatchmakingServers SteamMatchmakingServers() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamMatchmakingServers();
    ISteamMatchmakingServers ret = (cPtr == IntPtr.Zero) ? null : new ISteamMatchmakingServers(cPtr, false);
    return ret;
  }

  public static ISteamRemoteStorage SteamRemoteStorage() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamRemoteStorage();
    ISteamRemoteStorage ret = (cPtr == IntPtr.Zero) ? null : new ISteamRemoteStorage(cPtr, false);
    return ret;
  }

  public static ISteamScreenshots SteamScreenshots() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamScreenshots();
    ISteamScreenshots ret = (cPtr == IntPtr.Zero) ? null : new ISteamScreenshots(cPtr, false);
    return ret;
  }

  public static ISteamHTTP SteamHTTP() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamHTTP();
    ISteamHTTP ret = (cPtr == IntPtr.Zero) ? null : new ISteamHTTP(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Delivers queued Steam callbacks and finished call results to their registered objects. Nothing
  /// fires unless this is called regularly, for example once per frame.
  /// </summary>
  public static void SteamAPI_RunCallbacks() {
    SteamMonoPINVOKE.SteamAPI_RunCallbacks();
  }

  /// <summary>
  /// Only the native pointer from CCallbackBase.getCPtr is passed on, so nothing here keeps
  /// pCallback alive. The caller must hold its own reference until SteamAPI_UnregisterCallback has
  /// run.
  /// </summary>
  public static void SteamAPI_RegisterCallback(CCallbackBase pCallback, int iCallback) {
    SteamMonoPINVOKE.SteamAPI_RegisterCallback(CCallbackBase.getCPtr(pCallback), iCallback);
  }

  public static void SteamAPI_UnregisterCallback(CCallbackBase pCallback) {
    SteamMonoPINVOKE.SteamAPI_UnregisterCallback(CCallbackBase.getCPtr(pCallback));
  }

  /// <summary>
  /// Ties pCallback to one asynchronous call handle. It fires during a later SteamAPI_RunCallbacks,
  /// once that call completes.
  /// </summary>
  public static void SteamAPI_RegisterCallResult(CCallbackBase pCallback, ulong hAPICall) {
    SteamMonoPINVOKE.SteamAPI_RegisterCallResult(CCallbackBase.getCPtr(pCallback), hAPICall);
  }

  /// <summary>
  /// Needs the same pCallback and hAPICall pair that was registered, because the callback object
  /// alone does not identify which call to drop.
  /// </summary>
  public static void SteamAPI_UnregisterCallResult(CCallbackBase pCallback, ulong hAPICall) {
    SteamMonoPINVOKE.SteamAPI_UnregisterCallResult(CCallbackBase.getCPtr(pCallback), hAPICall);
  }

  /// <summary>
  /// Runs callbacks for one pipe handle. bGameServerCallbacks selects whether that pipe's
  /// game-server callbacks run, not the client ones.
  /// </summary>
  public static void Steam_RunCallbacks(int hSteamPipe, bool bGameServerCallbacks) {
    SteamMonoPINVOKE.Steam_RunCallbacks(hSteamPipe, bGameServerCallbacks);
  }

  public static void Steam_RegisterInterfaceFuncs(IntPtr hModule) {
    SteamMonoPINVOKE.Steam_RegisterInterfaceFuncs(hModule);
  }

  public static int Steam_GetHSteamUserCurrent() {
    int ret = SteamMonoPINVOKE.Steam_GetHSteamUserCurrent();
    return ret;
  }

  public static string SteamAPI_GetSteamInstallPath() {
    string ret = SteamMonoPINVOKE.SteamAPI_GetSteamInstallPath();
    return ret;
  }

  /// <summary>
  /// Two getters each return a client pipe handle. SteamGameServer_GetHSteamPipe returns the
  /// server's pipe, which is the one to give Steam_RunCallbacks on the server side.
  /// </summary>
  public static int SteamAPI_GetHSteamPipe() {
    int ret = SteamMonoPINVOKE.SteamAPI_GetHSteamPipe();
    return ret;
  }

  public static void SteamAPI_SetTryCatchCallbacks(bool bTryCatchCallbacks) {
    SteamMonoPINVOKE.SteamAPI_SetTryCatchCallbacks(bTryCatchCallbacks);
  }

  public static int GetHSteamPipe() {
    int ret = SteamMonoPINVOKE.GetHSteamPipe();
    return ret;
  }

  public static int GetHSteamUser() {
    int ret = SteamMonoPINVOKE.GetHSteamUser();
    return ret;
  }

  /// <summary>
  /// Server flag values, read from native code on each access, used to describe a server's
  /// properties.
  /// </summary>
  public static uint k_unServerFlagNone {
    get {
      uint ret = SteamMonoPINVOKE.k_unServerFlagNone_get();
      return ret;
    } 
  }

  public static uint k_unServerFlagActive {
    get {
      uint ret = SteamMonoPINVOKE.k_unServerFlagActive_get();
      return ret;
    } 
  }

  public static uint k_unServerFlagSecure {
    get {
      uint ret = SteamMonoPINVOKE.k_unServerFlagSecure_get();
      return ret;
    } 
  }

  public static uint k_unServerFlagDedicated {
    get {
      uint ret = SteamMonoPINVOKE.k_unServerFlagDedicated_get();
      return ret;
    } 
  }

  public static uint k_unServerFlagLinux {
    get {
      uint ret = SteamMonoPINVOKE.k_unServerFlagLinux_get();
      return ret;
    } 
  }

  public static uint k_unServerFlagPassworded {
    get {
      uint ret = SteamMonoPINVOKE.k_unServerFlagPassworded_get();
      return ret;
    } 
  }

  public static uint k_unServerFlagPrivate {
    get {
      uint ret = SteamMonoPINVOKE.k_unServerFlagPrivate_get();
      return ret;
    } 
  }

  /// <summary>
  /// The enum is cast to int for the native call, so any EServerMode value, including one not
  /// defined in the enum, reaches native code unchecked. The return value tells whether the server
  /// session started.
  /// </summary>
  public static bool SteamGameServer_Init(uint unIP, ushort usSteamPort, ushort usGamePort, ushort usQueryPort, EServerMode eServerMode, string pchVersionString) {
    bool ret = SteamMonoPINVOKE.SteamGameServer_Init(unIP, usSteamPort, usGamePort, usQueryPort, (int)eServerMode, pchVersionString);
    return ret;
  }

  public static ISteamGameServer SteamGameServer() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamGameServer();
    ISteamGameServer ret = (cPtr == IntPtr.Zero) ? null : new ISteamGameServer(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Returns the same managed wrapper types as the client accessors, but built from the server-side
  /// entry points. Keep server and client instances apart and do not mix them.
  /// </summary>
  public static ISteamUtils SteamGameServerUtils() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamGameServerUtils();
    ISteamUtils ret = (cPtr == IntPtr.Zero) ? null : new ISteamUtils(cPtr, false);
    return ret;
  }

  public static ISteamNetworking SteamGameServerNetworking() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamGameServerNetworking();
    ISteamNetworking ret = (cPtr == IntPtr.Zero) ? null : new ISteamNetworking(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Unlike the other accessors, this returns the opaque pointer type
  /// SWIGTYPE_p_ISteamGameServerStats, not a dedicated interface wrapper. It still returns null on
  /// a zero pointer.
  /// </summary>
  public static SWIGTYPE_p_ISteamGameServerStats SteamGameServerStats() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamGameServerStats();
    SWIGTYPE_p_ISteamGameServerStats ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_ISteamGameServerStats(cPtr, false);
    return ret;
  }

  public static ISteamHTTP SteamGameServerHTTP() {
    IntPtr cPtr = SteamMonoPINVOKE.SteamGameServerHTTP();
    ISteamHTTP ret = (cPtr == IntPtr.Zero) ? null : new ISteamHTTP(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Ends the server session. Server wrappers obtained earlier are not cleared by this call.
  /// </summary>
  public static void SteamGameServer_Shutdown() {
    SteamMonoPINVOKE.SteamGameServer_Shutdown();
  }

  /// <summary>
  /// The server counterpart of SteamAPI_RunCallbacks. A server must call it regularly, or its
  /// callbacks and call results are never delivered.
  /// </summary>
  public static void SteamGameServer_RunCallbacks() {
    SteamMonoPINVOKE.SteamGameServer_RunCallbacks();
  }

  /// <summary>
  /// Reports whether the running game server is in secure mode.
  /// </summary>
  public static bool SteamGameServer_BSecure() {
    bool ret = SteamMonoPINVOKE.SteamGameServer_BSecure();
    return ret;
  }

  /// <summary>
  /// Returns the server's Steam identity as one packed 64-bit value. Keep it as ulong end to end.
  /// </summary>
  public static ulong SteamGameServer_GetSteamID() {
    ulong ret = SteamMonoPINVOKE.SteamGameServer_GetSteamID();
    return ret;
  }

  public static int SteamGameServer_GetHSteamPipe() {
    int ret = SteamMonoPINVOKE.SteamGameServer_GetHSteamPipe();
    return ret;
  }

}
