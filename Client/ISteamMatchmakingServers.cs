/*
 * Exposes the native server-browser interface through the handle in swigCPtr, and every method
 * forwards to SteamMonoPINVOKE with that handle as its first argument. The list-request methods
 * return an IntPtr request handle. The caller later passes that handle to GetServerCount,
 * GetServerDetails, RefreshQuery, RefreshServer, IsRefreshing and CancelQuery, and finally to
 * ReleaseRequest. The single-server queries return an int, which is the type CancelServerQuery
 * takes. Response objects reach native code only as raw pointers, and nothing here keeps them
 * alive beyond the call.
 */
using System;

public class ISteamMatchmakingServers : IDisposable {
  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native object. HandleRef ties the pointer to
  /// this instance, so the GC cannot collect the wrapper while a native call is still using the
  /// pointer.
  /// </summary>
  internal ISteamMatchmakingServers(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Other wrappers use this to pass the object into native calls. A null wrapper becomes a zero
  /// pointer instead of throwing a NullReferenceException.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef getCPtr(ISteamMatchmakingServers obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Routes to Dispose, so an owned native object is still deleted when the caller never disposes
  /// the wrapper.
  /// </summary>
  ~ISteamMatchmakingServers() {
    Dispose();
  }

  /// <summary>
  /// The lock serializes a user call with the finalizer path. Clearing swigCMemOwn and zeroing the
  /// handle make any later call skip the delete, so the native object is freed at most once. After
  /// Dispose, every method passes a zero handle to native code.
  /// </summary>
  public virtual void Dispose() {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamMatchmakingServers(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The filters arrive as a pointer plus a count in nFilters. A null filter wrapper becomes a zero
  /// pointer. The returned IntPtr is the value that ReleaseRequest and the per-request queries
  /// take.
  /// </summary>
  public virtual IntPtr RequestInternetServerList(uint iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t ppchFilters, uint nFilters, ISteamMatchmakingServerListResponse pRequestServersResponse) {
    IntPtr ret = SteamMonoPINVOKE.ISteamMatchmakingServers_RequestInternetServerList(swigCPtr, iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t.getCPtr(ppchFilters), nFilters, ISteamMatchmakingServerListResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  /// <summary>
  /// This is the only list request here that takes no filter array.
  /// </summary>
  public virtual IntPtr RequestLANServerList(uint iApp, ISteamMatchmakingServerListResponse pRequestServersResponse) {
    IntPtr ret = SteamMonoPINVOKE.ISteamMatchmakingServers_RequestLANServerList(swigCPtr, iApp, ISteamMatchmakingServerListResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  public virtual IntPtr RequestFriendsServerList(uint iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t ppchFilters, uint nFilters, ISteamMatchmakingServerListResponse pRequestServersResponse) {
    IntPtr ret = SteamMonoPINVOKE.ISteamMatchmakingServers_RequestFriendsServerList(swigCPtr, iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t.getCPtr(ppchFilters), nFilters, ISteamMatchmakingServerListResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  public virtual IntPtr RequestFavoritesServerList(uint iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t ppchFilters, uint nFilters, ISteamMatchmakingServerListResponse pRequestServersResponse) {
    IntPtr ret = SteamMonoPINVOKE.ISteamMatchmakingServers_RequestFavoritesServerList(swigCPtr, iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t.getCPtr(ppchFilters), nFilters, ISteamMatchmakingServerListResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  public virtual IntPtr RequestHistoryServerList(uint iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t ppchFilters, uint nFilters, ISteamMatchmakingServerListResponse pRequestServersResponse) {
    IntPtr ret = SteamMonoPINVOKE.ISteamMatchmakingServers_RequestHistoryServerList(swigCPtr, iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t.getCPtr(ppchFilters), nFilters, ISteamMatchmakingServerListResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  public virtual IntPtr RequestSpectatorServerList(uint iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t ppchFilters, uint nFilters, ISteamMatchmakingServerListResponse pRequestServersResponse) {
    IntPtr ret = SteamMonoPINVOKE.ISteamMatchmakingServers_RequestSpectatorServerList(swigCPtr, iApp, SWIGTYPE_p_p_MatchMakingKeyValuePair_t.getCPtr(ppchFilters), nFilters, ISteamMatchmakingServerListResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  /// <summary>
  /// hServerListRequest must come from one of the Request*ServerList methods.
  /// </summary>
  public virtual void ReleaseRequest(IntPtr hServerListRequest) {
    SteamMonoPINVOKE.ISteamMatchmakingServers_ReleaseRequest(swigCPtr, hServerListRequest);
  }

  /// <summary>
  /// The result is wrapped with cMemoryOwn false, so disposing it never deletes the native entry. A
  /// zero pointer from native code returns null rather than a wrapper around zero.
  /// </summary>
  public virtual SWIGTYPE_p_gameserveritem_t GetServerDetails(IntPtr hRequest, int iServer) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamMatchmakingServers_GetServerDetails(swigCPtr, hRequest, iServer);
    SWIGTYPE_p_gameserveritem_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_gameserveritem_t(cPtr, false);
    return ret;
  }

  public virtual void CancelQuery(IntPtr hRequest) {
    SteamMonoPINVOKE.ISteamMatchmakingServers_CancelQuery(swigCPtr, hRequest);
  }

  public virtual void RefreshQuery(IntPtr hRequest) {
    SteamMonoPINVOKE.ISteamMatchmakingServers_RefreshQuery(swigCPtr, hRequest);
  }

  public virtual bool IsRefreshing(IntPtr hRequest) {
    bool ret = SteamMonoPINVOKE.ISteamMatchmakingServers_IsRefreshing(swigCPtr, hRequest);
    return ret;
  }

  /// <summary>
  /// iServer values for GetServerDetails and RefreshServer run from zero to this count minus one.
  /// For example, a count of 3 allows 0, 1 and 2.
  /// </summary>
  public virtual int GetServerCount(IntPtr hRequest) {
    int ret = SteamMonoPINVOKE.ISteamMatchmakingServers_GetServerCount(swigCPtr, hRequest);
    return ret;
  }

  public virtual void RefreshServer(IntPtr hRequest, int iServer) {
    SteamMonoPINVOKE.ISteamMatchmakingServers_RefreshServer(swigCPtr, hRequest, iServer);
  }

  /// <summary>
  /// The address and port go through as raw numbers. The int returned here, and by PlayerDetails
  /// and ServerRules, is the handle type that CancelServerQuery accepts.
  /// </summary>
  public virtual int PingServer(uint unIP, ushort usPort, ISteamMatchmakingPingResponse pRequestServersResponse) {
    int ret = SteamMonoPINVOKE.ISteamMatchmakingServers_PingServer(swigCPtr, unIP, usPort, ISteamMatchmakingPingResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  public virtual int PlayerDetails(uint unIP, ushort usPort, ISteamMatchmakingPlayersResponse pRequestServersResponse) {
    int ret = SteamMonoPINVOKE.ISteamMatchmakingServers_PlayerDetails(swigCPtr, unIP, usPort, ISteamMatchmakingPlayersResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  public virtual int ServerRules(uint unIP, ushort usPort, ISteamMatchmakingRulesResponse pRequestServersResponse) {
    int ret = SteamMonoPINVOKE.ISteamMatchmakingServers_ServerRules(swigCPtr, unIP, usPort, ISteamMatchmakingRulesResponse.getCPtr(pRequestServersResponse));
    return ret;
  }

  public virtual void CancelServerQuery(int hServerQuery) {
    SteamMonoPINVOKE.ISteamMatchmakingServers_CancelServerQuery(swigCPtr, hServerQuery);
  }

  /// <summary>
  /// This handle is used by every call and is zero after Dispose. swigCMemOwn is true only while
  /// this wrapper is responsible for deleting the native object.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;
}
