/*
 * Wraps a native ping-response object and forwards the outcome of a single-server query to it: a
 * server item handle when the server answered, or a bare failure notice. Ownership and disposal
 * follow the same swigCPtr and swigCMemOwn rules as the other matchmaking wrappers.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamMatchmakingPingResponse : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ISteamMatchmakingPingResponse(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISteamMatchmakingPingResponse obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamMatchmakingPingResponse() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamMatchmakingPingResponse(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Only this method checks for a pending native exception; it is the one that passes a wrapped
  /// pointer argument.
  /// </summary>
  public virtual void ServerResponded(SWIGTYPE_p_gameserveritem_t server) {
    SteamMonoPINVOKE.ISteamMatchmakingPingResponse_ServerResponded(swigCPtr, SWIGTYPE_p_gameserveritem_t.getCPtr(server));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void ServerFailedToRespond() {
    // After Dispose, this still runs but passes a zero pointer to native code.
    SteamMonoPINVOKE.ISteamMatchmakingPingResponse_ServerFailedToRespond(swigCPtr);
  }

}
