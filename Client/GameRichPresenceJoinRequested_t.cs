/*
 * Wraps a native join-request event that carries a friend's ID and a connect string, and reads and
 * writes each field through a native call on the held pointer. Only an object built by the public
 * constructor, or wrapped with ownership, deletes its native memory on Dispose.
 */
using System;
using System.Runtime.InteropServices;

public class GameRichPresenceJoinRequested_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GameRichPresenceJoinRequested_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GameRichPresenceJoinRequested_t() : this(SteamMonoPINVOKE.new_GameRichPresenceJoinRequested_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GameRichPresenceJoinRequested_t_k_iCallback_get();

  internal static HandleRef getCPtr(GameRichPresenceJoinRequested_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GameRichPresenceJoinRequested_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GameRichPresenceJoinRequested_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_steamIDFriend {
    set {
      SteamMonoPINVOKE.GameRichPresenceJoinRequested_t_m_steamIDFriend_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameRichPresenceJoinRequested_t_m_steamIDFriend_get(swigCPtr);
      // A zero pointer becomes null. Otherwise the CSteamID is built without ownership, so
      // disposing it never frees the native value.
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public string m_rgchConnect {
    set {
      SteamMonoPINVOKE.GameRichPresenceJoinRequested_t_m_rgchConnect_set(swigCPtr, value);
    } 
    get {
      string ret = SteamMonoPINVOKE.GameRichPresenceJoinRequested_t_m_rgchConnect_get(swigCPtr);
      return ret;
    } 
  }

}
