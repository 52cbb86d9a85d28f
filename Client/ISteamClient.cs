/*
 * Wraps a native client object reached through a stored pointer, and each public method except
 * Dispose forwards to SteamMonoPINVOKE with that pointer as its first argument. Accessors turn the
 * native pointer they get back into a wrapper built with ownership false, or into null when the
 * pointer is zero. Dispose and the finalizer share one teardown path: the native object is deleted
 * only when this wrapper owns it, then the pointer is cleared. After Dispose, later calls pass a
 * zero handle to native code.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamClient : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable until a native call using it returns, so the finalizer
  /// cannot run mid-call; a zero handle marks a disposed or empty wrapper.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; the constructor's cMemoryOwn sets
  /// it and Dispose clears it.
  /// </summary>
  protected bool swigCMemOwn;

  internal ISteamClient(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls taking another wrapper as an argument
  /// receive a null pointer instead of throwing here.
  /// </summary>
  internal static HandleRef getCPtr(ISteamClient obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Routes finalization through Dispose; if Dispose already ran, SuppressFinalize stops this from
  /// running.
  /// </summary>
  ~ISteamClient() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock makes the check, delete and clear one step, so two threads or the finalizer cannot
    // both delete the same native object.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the native delete, so a repeated Dispose finds no ownership and skips
          // the delete.
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamClient(swigCPtr);
        }
        // The pointer is cleared whether or not it was owned, so a non-owning wrapper also stops
        // referring to the native object.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs on every Dispose, including one on an already cleared handle.
      GC.SuppressFinalize(this);
    }
  }

  public virtual int CreateSteamPipe() {
    int ret = SteamMonoPINVOKE.ISteamClient_CreateSteamPipe(swigCPtr);
    return ret;
  }

  public virtual bool BReleaseSteamPipe(int hSteamPipe) {
    bool ret = SteamMonoPINVOKE.ISteamClient_BReleaseSteamPipe(swigCPtr, hSteamPipe);
    return ret;
  }

  public virtual int ConnectToGlobalUser(int hSteamPipe) {
    int ret = SteamMonoPINVOKE.ISteamClient_ConnectToGlobalUser(swigCPtr, hSteamPipe);
    return ret;
  }

  /// <summary>
  /// phSteamPipe is passed by ref, so native code can write a pipe handle back into the caller's
  /// variable; eAccountType crosses the boundary as its int value.
  /// </summary>
  public virtual int CreateLocalUser(ref int phSteamPipe, EAccountType eAccountType) {
    int ret = SteamMonoPINVOKE.ISteamClient_CreateLocalUser(swigCPtr, ref phSteamPipe, (int)eAccountType);
    return ret;
  }

  public virtual void ReleaseUser(int hSteamPipe, int hUser) {
    SteamMonoPINVOKE.ISteamClient_ReleaseUser(swigCPtr, hSteamPipe, hUser);
  }

  public virtual ISteamUser GetISteamUser(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamUser(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    // Ownership false means disposing the returned ISteamUser only clears its pointer and never
    // deletes the native interface, which stays under the client's control.
    ISteamUser ret = (cPtr == IntPtr.Zero) ? null : new ISteamUser(cPtr, false);
    return ret;
  }

  public virtual ISteamGameServer GetISteamGameServer(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamGameServer(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    ISteamGameServer ret = (cPtr == IntPtr.Zero) ? null : new ISteamGameServer(cPtr, false);
    return ret;
  }

  public virtual void SetLocalIPBinding(uint unIP, ushort usPort) {
    SteamMonoPINVOKE.ISteamClient_SetLocalIPBinding(swigCPtr, unIP, usPort);
  }

  public virtual ISteamFriends GetISteamFriends(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamFriends(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    ISteamFriends ret = (cPtr == IntPtr.Zero) ? null : new ISteamFriends(cPtr, false);
    return ret;
  }

  public virtual ISteamUtils GetISteamUtils(int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamUtils(swigCPtr, hSteamPipe, pchVersion);
    ISteamUtils ret = (cPtr == IntPtr.Zero) ? null : new ISteamUtils(cPtr, false);
    return ret;
  }

  public virtual ISteamMatchmaking GetISteamMatchmaking(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamMatchmaking(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    ISteamMatchmaking ret = (cPtr == IntPtr.Zero) ? null : new ISteamMatchmaking(cPtr, false);
    return ret;
  }

  public virtual ISteamMatchmakingServers GetISteamMatchmakingServers(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamMatchmakingServers(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    ISteamMatchmakingServers ret = (cPtr == IntPtr.Zero) ? null : new ISteamMatchmakingServers(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Returns the raw pointer unwrapped; a zero result is handed back as IntPtr.Zero rather than
  /// null, and the caller must interpret it.
  /// </summary>
  public virtual IntPtr GetISteamGenericInterface(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr ret = SteamMonoPINVOKE.ISteamClient_GetISteamGenericInterface(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    return ret;
  }

  public virtual ISteamUserStats GetISteamUserStats(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamUserStats(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    ISteamUserStats ret = (cPtr == IntPtr.Zero) ? null : new ISteamUserStats(cPtr, false);
    return ret;
  }

  public virtual SWIGTYPE_p_ISteamGameServerStats GetISteamGameServerStats(int hSteamuser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamGameServerStats(swigCPtr, hSteamuser, hSteamPipe, pchVersion);
    // Same null-or-non-owning pattern as the typed accessors, but the result is the opaque
    // SWIGTYPE_p_ISteamGameServerStats wrapper, which exposes no methods here.
    SWIGTYPE_p_ISteamGameServerStats ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_ISteamGameServerStats(cPtr, false);
    return ret;
  }

  public virtual ISteamApps GetISteamApps(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamApps(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    ISteamApps ret = (cPtr == IntPtr.Zero) ? null : new ISteamApps(cPtr, false);
    return ret;
  }

  public virtual ISteamNetworking GetISteamNetworking(int hSteamUser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamNetworking(swigCPtr, hSteamUser, hSteamPipe, pchVersion);
    ISteamNetworking ret = (cPtr == IntPtr.Zero) ? null : new ISteamNetworking(cPtr, false);
    return ret;
  }

  public virtual ISteamRemoteStorage GetISteamRemoteStorage(int hSteamuser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamRemoteStorage(swigCPtr, hSteamuser, hSteamPipe, pchVersion);
    ISteamRemoteStorage ret = (cPtr == IntPtr.Zero) ? null : new ISteamRemoteStorage(cPtr, false);
    return ret;
  }

  public virtual ISteamScreenshots GetISteamScreenshots(int hSteamuser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamScreenshots(swigCPtr, hSteamuser, hSteamPipe, pchVersion);
    ISteamScreenshots ret = (cPtr == IntPtr.Zero) ? null : new ISteamScreenshots(cPtr, false);
    return ret;
  }

  public virtual void RunFrame() {
    SteamMonoPINVOKE.ISteamClient_RunFrame(swigCPtr);
  }

  public virtual uint GetIPCCallCount() {
    uint ret = SteamMonoPINVOKE.ISteamClient_GetIPCCallCount(swigCPtr);
    return ret;
  }

  public virtual void SetWarningMessageHook(SteamAPIWarningMessageCallback pFunction) {
    // The delegate is handed straight to native code.
    SteamMonoPINVOKE.ISteamClient_SetWarningMessageHook(swigCPtr, pFunction);
  }

  public virtual bool BShutdownIfAllPipesClosed() {
    // The native bool result is returned unchanged.
    bool ret = SteamMonoPINVOKE.ISteamClient_BShutdownIfAllPipesClosed(swigCPtr);
    return ret;
  }

  public virtual ISteamHTTP GetISteamHTTP(int hSteamuser, int hSteamPipe, string pchVersion) {
    IntPtr cPtr = SteamMonoPINVOKE.ISteamClient_GetISteamHTTP(swigCPtr, hSteamuser, hSteamPipe, pchVersion);
    // A zero pointer gives null; otherwise the wrapper is non-owning, like the other interface
    // accessors.
    ISteamHTTP ret = (cPtr == IntPtr.Zero) ? null : new ISteamHTTP(cPtr, false);
    return ret;
  }
}
