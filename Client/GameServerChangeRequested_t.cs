/*
 * Wraps a native server-change request that holds a server string and a password string, each read
 * and written by a native call on every access. The public constructor allocates and owns the
 * native record. The internal constructor wraps existing native memory, with ownership chosen by
 * the caller.
 */
using System;
using System.Runtime.InteropServices;

public class GameServerChangeRequested_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GameServerChangeRequested_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GameServerChangeRequested_t() : this(SteamMonoPINVOKE.new_GameServerChangeRequested_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GameServerChangeRequested_t_k_iCallback_get();

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
  /// NullReferenceException being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(GameServerChangeRequested_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GameServerChangeRequested_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GameServerChangeRequested_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public string m_rgchServer {
    set {
      SteamMonoPINVOKE.GameServerChangeRequested_t_m_rgchServer_set(swigCPtr, value);
    } 
    get {
      string ret = SteamMonoPINVOKE.GameServerChangeRequested_t_m_rgchServer_get(swigCPtr);
      return ret;
    } 
  }

  public string m_rgchPassword {
    set {
      SteamMonoPINVOKE.GameServerChangeRequested_t_m_rgchPassword_set(swigCPtr, value);
    } 
    get {
      string ret = SteamMonoPINVOKE.GameServerChangeRequested_t_m_rgchPassword_get(swigCPtr);
      return ret;
    } 
  }

}
