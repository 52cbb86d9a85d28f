/*
 * Wraps a native record announcing that global achievement percentages are ready, holding a 64-bit
 * game ID and a result code. Both fields are read and written by native calls on the held pointer.
 * Instances from the public constructor own and free their native record; wrapped pointers free it
 * only if created with ownership.
 */
using System;
using System.Runtime.InteropServices;

public class GlobalAchievementPercentagesReady_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GlobalAchievementPercentagesReady_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GlobalAchievementPercentagesReady_t() : this(SteamMonoPINVOKE.new_GlobalAchievementPercentagesReady_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GlobalAchievementPercentagesReady_t_k_iCallback_get();

  internal static HandleRef getCPtr(GlobalAchievementPercentagesReady_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GlobalAchievementPercentagesReady_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GlobalAchievementPercentagesReady_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called whether or not a handle was present, so the finalizer does not run after an
      // explicit Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public ulong m_nGameID {
    set {
      SteamMonoPINVOKE.GlobalAchievementPercentagesReady_t_m_nGameID_set(swigCPtr, value);
    } 
    get {
      ulong ret = SteamMonoPINVOKE.GlobalAchievementPercentagesReady_t_m_nGameID_get(swigCPtr);
      return ret;
    } 
  }

  public EResult m_eResult {
    set {
      // The EResult is passed as its int value; no range check happens here.
      SteamMonoPINVOKE.GlobalAchievementPercentagesReady_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.GlobalAchievementPercentagesReady_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

}
