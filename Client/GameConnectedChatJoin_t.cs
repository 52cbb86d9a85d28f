/*
 * Wraps a native chat-join callback struct holding the chat's ID and the joining user's ID. Both
 * fields are CSteamID values reached through native pointers. Getters wrap the returned pointer
 * without taking ownership, and setters pass the given wrapper's handle. Dispose frees the struct
 * only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

public class GameConnectedChatJoin_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GameConnectedChatJoin_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GameConnectedChatJoin_t() : this(SteamMonoPINVOKE.new_GameConnectedChatJoin_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GameConnectedChatJoin_t_k_iCallback_get();

  internal static HandleRef getCPtr(GameConnectedChatJoin_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GameConnectedChatJoin_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GameConnectedChatJoin_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_steamIDClanChat {
    set {
      SteamMonoPINVOKE.GameConnectedChatJoin_t_m_steamIDClanChat_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameConnectedChatJoin_t_m_steamIDClanChat_get(swigCPtr);
      // The result is null only when native code returns a zero pointer.
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public CSteamID m_steamIDUser {
    set {
      // The value's handle comes from CSteamID.getCPtr, so the native setter receives a pointer
      // rather than a managed object.
      SteamMonoPINVOKE.GameConnectedChatJoin_t_m_steamIDUser_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameConnectedChatJoin_t_m_steamIDUser_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

}
