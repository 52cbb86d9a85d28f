/*
 * Wraps a native server-list-response object. Each server outcome is forwarded with the request
 * handle hRequest and the server's index iServer, and RefreshComplete forwards the end of a
 * request together with a wrapped response value. Ownership and disposal follow the same swigCPtr
 * and swigCMemOwn rules as the other matchmaking wrappers.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamMatchmakingServerListResponse : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ISteamMatchmakingServerListResponse(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISteamMatchmakingServerListResponse obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamMatchmakingServerListResponse() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamMatchmakingServerListResponse(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// hRequest is passed as a raw IntPtr, not wrapped in a HandleRef, so nothing here keeps its
  /// owner alive during the call.
  /// </summary>
  public virtual void ServerResponded(IntPtr hRequest, int iServer) {
    SteamMonoPINVOKE.ISteamMatchmakingServerListResponse_ServerResponded(swigCPtr, hRequest, iServer);
  }

  public virtual void ServerFailedToRespond(IntPtr hRequest, int iServer) {
    SteamMonoPINVOKE.ISteamMatchmakingServerListResponse_ServerFailedToRespond(swigCPtr, hRequest, iServer);
  }

  /// <summary>
  /// Only this method checks for a pending native exception, after passing the response as a
  /// wrapped pointer; a null response goes in as a zero handle.
  /// </summary>
  public virtual void RefreshComplete(IntPtr hRequest, SWIGTYPE_p_EMatchMakingServerResponse response) {
    SteamMonoPINVOKE.ISteamMatchmakingServerListResponse_RefreshComplete(swigCPtr, hRequest, SWIGTYPE_p_EMatchMakingServerResponse.getCPtr(response));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

}
