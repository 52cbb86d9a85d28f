/*
 * Wraps a native overlay-activated event record so managed code can read and write its one byte
 * flag through native calls. Memory created by the public constructor is owned and freed on
 * Dispose or finalization. Memory handed in through the internal constructor is freed only if it
 * was wrapped with ownership.
 */
using System;
using System.Runtime.InteropServices;

public class GameOverlayActivated_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GameOverlayActivated_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable during each native call, so the finalizer cannot free
    // the memory while a call is using it.
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GameOverlayActivated_t() : this(SteamMonoPINVOKE.new_GameOverlayActivated_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GameOverlayActivated_t_k_iCallback_get();

  internal static HandleRef getCPtr(GameOverlayActivated_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GameOverlayActivated_t() {
    Dispose();
  }

  public virtual void Dispose() {
    // Ownership is cleared before the delete and the handle is zeroed, so any later Dispose,
    // including the finalizer's, frees nothing.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GameOverlayActivated_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public byte m_bActive {
    set {
      SteamMonoPINVOKE.GameOverlayActivated_t_m_bActive_set(swigCPtr, value);
    } 
    get {
      byte ret = SteamMonoPINVOKE.GameOverlayActivated_t_m_bActive_get(swigCPtr);
      return ret;
    } 
  }

}
