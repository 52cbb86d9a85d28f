/*
 * Wraps the native callback struct answering RequestCurrentStats with the game and the result.
 * The public constructor allocates and owns a struct, which Dispose or the finalizer then deletes
 * once; a CCallback wraps the payload it is handed without owning it.
 */
using System;
using System.Runtime.InteropServices;

public class UserStatsReceived_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal UserStatsReceived_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public UserStatsReceived_t() : this(SteamMonoPINVOKE.new_UserStatsReceived_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.UserStatsReceived_t_k_iCallback_get();

  ~UserStatsReceived_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_UserStatsReceived_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ulong m_nGameID {
    set {
      SteamMonoPINVOKE.UserStatsReceived_t_m_nGameID_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.UserStatsReceived_t_m_nGameID_get(swigCPtr);
      return ret;
    } 
  }

  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.UserStatsReceived_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.UserStatsReceived_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

}
