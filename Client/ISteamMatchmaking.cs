/*
 * Wraps a native matchmaking interface pointer and forwards each call through SteamMonoPINVOKE,
 * casting enums to int and turning CSteamID arguments into their native handles. Favourite-server
 * methods work by index below a count. The AddRequestLobbyList methods queue filters that shape
 * the next RequestLobbyList, and the lobby methods read or change one lobby named by a CSteamID.
 * Every call reads swigCPtr, so after Dispose the methods pass a zero pointer to native code.
 * Methods that take a CSteamID check whether the native layer set aside an exception during the
 * call, and rethrow it in managed code before returning.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamMatchmaking : IDisposable {
  /// <summary>
  /// Native interface pointer. Wrapping it in HandleRef keeps this wrapper from being collected
  /// while a P/Invoke call that uses it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object; false when native code keeps ownership and
  /// the wrapper only drops its pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal ISteamMatchmaking(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls. A null wrapper becomes a zero handle, so
  /// native code receives a null pointer instead of managed code throwing.
  /// </summary>
  internal static HandleRef getCPtr(ISteamMatchmaking obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs the same cleanup as Dispose, so a wrapper that is never disposed still releases an owned
  /// native object when it is collected.
  /// </summary>
  ~ISteamMatchmaking() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the native delete and the handle is zeroed afterwards, so repeated
  /// calls are harmless. For example, an owned wrapper disposed twice deletes once: the first call
  /// deletes and zeroes the handle, and the second finds a zero handle and skips the block.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamMatchmaking(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so the finalizer is cancelled on every path
      // once Dispose has run.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Upper bound for GetFavoriteGame indices: a count of 3 means iGame values 0, 1 and 2.
  /// </summary>
  public virtual int GetFavoriteGameCount() {
    int ret = SteamMonoPINVOKE.ISteamMatchmaking_GetFavoriteGameCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Native code overwrites the ref arguments with the entry at iGame. The bool reports whether
  /// such an entry exists, so read the ref values only when it is true.
  /// </summary>
  public virtual bool GetFavoriteGame(int iGame, ref uint pnAppID, ref uint pnIP, ref ushort pnConnPort, ref ushort pnQueryPort, ref uint punFlags, ref uint pRTime32LastPlayedOnServer) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_GetFavoriteGame(swigCPtr, iGame, ref pnAppID, ref pnIP, ref pnConnPort, ref pnQueryPort, ref punFlags, ref pRTime32LastPlayedOnServer);
    return ret;
  }

  /// <summary>
  /// IP, ports, flags and last-played time pass through as plain integers, and the int result comes
  /// straight from native code.
  /// </summary>
  public virtual int AddFavoriteGame(uint nAppID, uint nIP, ushort nConnPort, ushort nQueryPort, uint unFlags, uint rTime32LastPlayedOnServer) {
    int ret = SteamMonoPINVOKE.ISteamMatchmaking_AddFavoriteGame(swigCPtr, nAppID, nIP, nConnPort, nQueryPort, unFlags, rTime32LastPlayedOnServer);
    return ret;
  }

  /// <summary>
  /// Takes the same identifying fields as AddFavoriteGame, minus the last-played time.
  /// </summary>
  public virtual bool RemoveFavoriteGame(uint nAppID, uint nIP, ushort nConnPort, ushort nQueryPort, uint unFlags) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_RemoveFavoriteGame(swigCPtr, nAppID, nIP, nConnPort, nQueryPort, unFlags);
    return ret;
  }

  /// <summary>
  /// Queued filters apply to this request, so add them before calling it. The ulong is a Steamworks
  /// API call handle whose result arrives later; after that, GetLobbyByIndex reads the matching
  /// lobbies.
  /// </summary>
  public virtual ulong RequestLobbyList() {
    ulong ret = SteamMonoPINVOKE.ISteamMatchmaking_RequestLobbyList(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The comparison enum is cast to int because the native entry point takes the raw value; the
  /// numerical and distance filters do the same.
  /// </summary>
  public virtual void AddRequestLobbyListStringFilter(string pchKeyToMatch, string pchValueToMatch, ELobbyComparison eComparisonType) {
    SteamMonoPINVOKE.ISteamMatchmaking_AddRequestLobbyListStringFilter(swigCPtr, pchKeyToMatch, pchValueToMatch, (int)eComparisonType);
  }

  public virtual void AddRequestLobbyListNumericalFilter(string pchKeyToMatch, int nValueToMatch, ELobbyComparison eComparisonType) {
    SteamMonoPINVOKE.ISteamMatchmaking_AddRequestLobbyListNumericalFilter(swigCPtr, pchKeyToMatch, nValueToMatch, (int)eComparisonType);
  }

  public virtual void AddRequestLobbyListNearValueFilter(string pchKeyToMatch, int nValueToBeCloseTo) {
    SteamMonoPINVOKE.ISteamMatchmaking_AddRequestLobbyListNearValueFilter(swigCPtr, pchKeyToMatch, nValueToBeCloseTo);
  }

  public virtual void AddRequestLobbyListFilterSlotsAvailable(int nSlotsAvailable) {
    SteamMonoPINVOKE.ISteamMatchmaking_AddRequestLobbyListFilterSlotsAvailable(swigCPtr, nSlotsAvailable);
  }

  public virtual void AddRequestLobbyListDistanceFilter(ELobbyDistanceFilter eLobbyDistanceFilter) {
    SteamMonoPINVOKE.ISteamMatchmaking_AddRequestLobbyListDistanceFilter(swigCPtr, (int)eLobbyDistanceFilter);
  }

  /// <summary>
  /// Caps how many lobbies the next RequestLobbyList returns.
  /// </summary>
  public virtual void AddRequestLobbyListResultCountFilter(int cMaxResults) {
    SteamMonoPINVOKE.ISteamMatchmaking_AddRequestLobbyListResultCountFilter(swigCPtr, cMaxResults);
  }

  /// <summary>
  /// A null lobby becomes a zero handle through CSteamID.getCPtr. Any error the native layer
  /// recorded during the call is thrown here as a managed exception, and every later method taking
  /// a CSteamID does the same.
  /// </summary>
  public virtual void AddRequestLobbyListCompatibleMembersFilter(CSteamID steamIDLobby) {
    SteamMonoPINVOKE.ISteamMatchmaking_AddRequestLobbyListCompatibleMembersFilter(swigCPtr, CSteamID.getCPtr(steamIDLobby));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned native pointer is wrapped in a new CSteamID with the flag true, in the same shape
  /// as this class's cMemoryOwn constructor. No pending-exception check follows this call.
  /// </summary>
  public virtual CSteamID GetLobbyByIndex(int iLobby) {
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyByIndex(swigCPtr, iLobby), true);
    return ret;
  }

  /// <summary>
  /// Like RequestLobbyList, the ulong result is an API call handle rather than the new lobby's id;
  /// the id comes with the call's result.
  /// </summary>
  public virtual ulong CreateLobby(ELobbyType eLobbyType, int cMaxMembers) {
    ulong ret = SteamMonoPINVOKE.ISteamMatchmaking_CreateLobby(swigCPtr, (int)eLobbyType, cMaxMembers);
    return ret;
  }

  /// <summary>
  /// The pending-exception check runs before the handle is returned, so a failed call surfaces as a
  /// throw and the caller never receives a handle.
  /// </summary>
  public virtual ulong JoinLobby(CSteamID steamIDLobby) {
    ulong ret = SteamMonoPINVOKE.ISteamMatchmaking_JoinLobby(swigCPtr, CSteamID.getCPtr(steamIDLobby));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void LeaveLobby(CSteamID steamIDLobby) {
    SteamMonoPINVOKE.ISteamMatchmaking_LeaveLobby(swigCPtr, CSteamID.getCPtr(steamIDLobby));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool InviteUserToLobby(CSteamID steamIDLobby, CSteamID steamIDInvitee) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_InviteUserToLobby(swigCPtr, CSteamID.getCPtr(steamIDLobby), CSteamID.getCPtr(steamIDInvitee));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Upper bound for GetLobbyMemberByIndex: iMember runs from 0 to this count minus one.
  /// </summary>
  public virtual int GetNumLobbyMembers(CSteamID steamIDLobby) {
    int ret = SteamMonoPINVOKE.ISteamMatchmaking_GetNumLobbyMembers(swigCPtr, CSteamID.getCPtr(steamIDLobby));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CSteamID GetLobbyMemberByIndex(CSteamID steamIDLobby, int iMember) {
    // The CSteamID is built before the pending-exception check, so if that check throws, the
    // wrapper already created is dropped without being returned.
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyMemberByIndex(swigCPtr, CSteamID.getCPtr(steamIDLobby), iMember), true);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string GetLobbyData(CSteamID steamIDLobby, string pchKey) {
    string ret = SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyData(swigCPtr, CSteamID.getCPtr(steamIDLobby), pchKey);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_SetLobbyData(swigCPtr, CSteamID.getCPtr(steamIDLobby), pchKey, pchValue);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Count for walking the lobby's key/value pairs with GetLobbyDataByIndex, using indices 0 to
  /// count minus one.
  /// </summary>
  public virtual int GetLobbyDataCount(CSteamID steamIDLobby) {
    int ret = SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyDataCount(swigCPtr, CSteamID.getCPtr(steamIDLobby));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool GetLobbyDataByIndex(CSteamID steamIDLobby, int iLobbyData, string pchKey, int cchKeyBufferSize, string pchValue, int cchValueBufferSize) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyDataByIndex(swigCPtr, CSteamID.getCPtr(steamIDLobby), iLobbyData, pchKey, cchKeyBufferSize, pchValue, cchValueBufferSize);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool DeleteLobbyData(CSteamID steamIDLobby, string pchKey) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_DeleteLobbyData(swigCPtr, CSteamID.getCPtr(steamIDLobby), pchKey);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads per-member data, so it needs both the lobby and the user. SetLobbyMemberData takes no
  /// user and writes only the calling user's own entry.
  /// </summary>
  public virtual string GetLobbyMemberData(CSteamID steamIDLobby, CSteamID steamIDUser, string pchKey) {
    string ret = SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyMemberData(swigCPtr, CSteamID.getCPtr(steamIDLobby), CSteamID.getCPtr(steamIDUser), pchKey);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void SetLobbyMemberData(CSteamID steamIDLobby, string pchKey, string pchValue) {
    SteamMonoPINVOKE.ISteamMatchmaking_SetLobbyMemberData(swigCPtr, CSteamID.getCPtr(steamIDLobby), pchKey, pchValue);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// pvMsgBody is a raw pointer and cubMsgBody its length in bytes. That memory must stay valid and
  /// unmoved until the call returns.
  /// </summary>
  public virtual bool SendLobbyChatMsg(CSteamID steamIDLobby, IntPtr pvMsgBody, int cubMsgBody) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_SendLobbyChatMsg(swigCPtr, CSteamID.getCPtr(steamIDLobby), pvMsgBody, cubMsgBody);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// pSteamIDUser and peChatEntryType go in as native handles for native code to fill in. pvData
  /// receives up to cubData bytes of the message, and the int result is the number of bytes written
  /// there.
  /// </summary>
  public virtual int GetLobbyChatEntry(CSteamID steamIDLobby, int iChatID, CSteamID pSteamIDUser, IntPtr pvData, int cubData, SWIGTYPE_p_EChatEntryType peChatEntryType) {
    int ret = SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyChatEntry(swigCPtr, CSteamID.getCPtr(steamIDLobby), iChatID, CSteamID.getCPtr(pSteamIDUser), pvData, cubData, SWIGTYPE_p_EChatEntryType.getCPtr(peChatEntryType));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only asks for the lobby's data: the bool reports whether the request was sent, and the data
  /// itself arrives later.
  /// </summary>
  public virtual bool RequestLobbyData(CSteamID steamIDLobby) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_RequestLobbyData(swigCPtr, CSteamID.getCPtr(steamIDLobby));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void SetLobbyGameServer(CSteamID steamIDLobby, uint unGameServerIP, ushort unGameServerPort, CSteamID steamIDGameServer) {
    SteamMonoPINVOKE.ISteamMatchmaking_SetLobbyGameServer(swigCPtr, CSteamID.getCPtr(steamIDLobby), unGameServerIP, unGameServerPort, CSteamID.getCPtr(steamIDGameServer));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Address and port come back through ref. The server id is written into psteamIDGameServer
  /// through its handle, so the caller must pass an existing CSteamID to receive it.
  /// </summary>
  public virtual bool GetLobbyGameServer(CSteamID steamIDLobby, ref uint punGameServerIP, ref ushort punGameServerPort, CSteamID psteamIDGameServer) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyGameServer(swigCPtr, CSteamID.getCPtr(steamIDLobby), ref punGameServerIP, ref punGameServerPort, CSteamID.getCPtr(psteamIDGameServer));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool SetLobbyMemberLimit(CSteamID steamIDLobby, int cMaxMembers) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_SetLobbyMemberLimit(swigCPtr, CSteamID.getCPtr(steamIDLobby), cMaxMembers);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int GetLobbyMemberLimit(CSteamID steamIDLobby) {
    int ret = SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyMemberLimit(swigCPtr, CSteamID.getCPtr(steamIDLobby));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool SetLobbyType(CSteamID steamIDLobby, ELobbyType eLobbyType) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_SetLobbyType(swigCPtr, CSteamID.getCPtr(steamIDLobby), (int)eLobbyType);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool SetLobbyJoinable(CSteamID steamIDLobby, bool bLobbyJoinable) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_SetLobbyJoinable(swigCPtr, CSteamID.getCPtr(steamIDLobby), bLobbyJoinable);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a new owning CSteamID wrapper built as in GetLobbyByIndex, but checked for a pending
  /// exception before it is returned.
  /// </summary>
  public virtual CSteamID GetLobbyOwner(CSteamID steamIDLobby) {
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamMatchmaking_GetLobbyOwner(swigCPtr, CSteamID.getCPtr(steamIDLobby)), true);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool SetLobbyOwner(CSteamID steamIDLobby, CSteamID steamIDNewOwner) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_SetLobbyOwner(swigCPtr, CSteamID.getCPtr(steamIDLobby), CSteamID.getCPtr(steamIDNewOwner));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool SetLinkedLobby(CSteamID steamIDLobby, CSteamID steamIDLobbyDependent) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmaking_SetLinkedLobby(swigCPtr, CSteamID.getCPtr(steamIDLobby), CSteamID.getCPtr(steamIDLobbyDependent));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
