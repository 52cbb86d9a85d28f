/*
 * Wraps a native global-stats-received record with a game ID and a result code, exposing both as
 * properties whose every access is a native call. Dispose deletes the native record only for
 * objects built by the public constructor or wrapped with ownership. It then zeroes the handle
 * either way.
 */
using System;
using System.Runtime.InteropServices;

public class GlobalStatsReceived_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GlobalStatsReceived_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GlobalStatsReceived_t() : this(SteamMonoPINVOKE.new_GlobalStatsReceived_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GlobalStatsReceived_t_k_iCallback_get();

  internal static HandleRef getCPtr(GlobalStatsReceived_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer reuses Dispose, so an owned record that is never disposed is still freed when
  /// the object is collected.
  /// </summary>
  ~GlobalStatsReceived_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GlobalStatsReceived_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ulong m_nGameID {
    set {
      SteamMonoPINVOKE.GlobalStatsReceived_t_m_nGameID_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.GlobalStatsReceived_t_m_nGameID_get(swigCPtr);
      return ret;
    } 
  }

  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.GlobalStatsReceived_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.GlobalStatsReceived_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

}
