/*
 * Wraps a native gameplay-stats callback struct carrying a result code, a rank and two unsigned
 * totals. Every property forwards to a matching SteamMonoPINVOKE getter or setter on the held
 * pointer, so values reflect the native struct at the moment of the call. Dispose frees that
 * struct only when this wrapper created it through the public constructor.
 */
using System;
using System.Runtime.InteropServices;

public class GSGameplayStats_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GSGameplayStats_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GSGameplayStats_t() : this(SteamMonoPINVOKE.new_GSGameplayStats_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GSGameplayStats_t_k_iCallback_get();

  internal static HandleRef getCPtr(GSGameplayStats_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GSGameplayStats_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GSGameplayStats_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.GSGameplayStats_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      // Cast from int without a range check, so unlisted result codes survive as numeric EResult
      // values.
      EResult ret = (EResult)SteamMonoPINVOKE.GSGameplayStats_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

  public int m_nRank {
    set {
      SteamMonoPINVOKE.GSGameplayStats_t_m_nRank_set(swigCPtr, value);
    } 
    get {
      int ret = SteamMonoPINVOKE.GSGameplayStats_t_m_nRank_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Typed as uint, so a setter cannot pass a negative count, while values above int.MaxValue, for
  /// example 3000000000, still fit.
  /// </summary>
  public uint m_unTotalConnects {
    set {
      SteamMonoPINVOKE.GSGameplayStats_t_m_unTotalConnects_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.GSGameplayStats_t_m_unTotalConnects_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_unTotalMinutesPlayed {
    set {
      SteamMonoPINVOKE.GSGameplayStats_t_m_unTotalMinutesPlayed_set(swigCPtr, value);
    } 
    get {
      uint ret = SteamMonoPINVOKE.GSGameplayStats_t_m_unTotalMinutesPlayed_get(swigCPtr);
      return ret;
    } 
  }

}
