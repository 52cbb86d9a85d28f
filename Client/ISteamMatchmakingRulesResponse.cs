/*
 * Wraps a native rules-response object that collects a server's rules. RulesResponded forwards one
 * rule name and its value per call, while RulesRefreshComplete and RulesFailedToRespond forward
 * the end or the failure of the query. Ownership and disposal match the other matchmaking
 * wrappers.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamMatchmakingRulesResponse : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ISteamMatchmakingRulesResponse(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISteamMatchmakingRulesResponse obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamMatchmakingRulesResponse() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamMatchmakingRulesResponse(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The strings are marshalled to native code for this call only. No pending-exception check
  /// follows here or in the two methods below.
  /// </summary>
  public virtual void RulesResponded(string pchRule, string pchValue) {
    SteamMonoPINVOKE.ISteamMatchmakingRulesResponse_RulesResponded(swigCPtr, pchRule, pchValue);
  }

  public virtual void RulesFailedToRespond() {
    SteamMonoPINVOKE.ISteamMatchmakingRulesResponse_RulesFailedToRespond(swigCPtr);
  }

  public virtual void RulesRefreshComplete() {
    SteamMonoPINVOKE.ISteamMatchmakingRulesResponse_RulesRefreshComplete(swigCPtr);
  }

}
