/*
 * Wraps a native chat-leave callback struct giving the chat's ID, the leaving user's ID, and two
 * flags for a kick or a drop. Reads and writes go through SteamMonoPINVOKE on every access, so
 * setting a property changes the native struct directly. The ownership flag from construction
 * controls whether Dispose, or the finalizer calling it, deletes that struct.
 */
using System;
using System.Runtime.InteropServices;

public class GameConnectedChatLeave_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GameConnectedChatLeave_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GameConnectedChatLeave_t() : this(SteamMonoPINVOKE.new_GameConnectedChatLeave_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GameConnectedChatLeave_t_k_iCallback_get();

  internal static HandleRef getCPtr(GameConnectedChatLeave_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GameConnectedChatLeave_t() {
    Dispose();
  }

  /// <summary>
  /// Locking on the instance serializes an explicit Dispose with the finalizer's call. After the
  /// first pass the handle is zero, so the delete runs at most once.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GameConnectedChatLeave_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_steamIDClanChat {
    set {
      SteamMonoPINVOKE.GameConnectedChatLeave_t_m_steamIDClanChat_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameConnectedChatLeave_t_m_steamIDClanChat_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public CSteamID m_steamIDUser {
    set {
      SteamMonoPINVOKE.GameConnectedChatLeave_t_m_steamIDUser_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameConnectedChatLeave_t_m_steamIDUser_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// The two flags are independent booleans; nothing here keeps them from both being true.
  /// </summary>
  public bool m_bKicked {
    set {
      SteamMonoPINVOKE.GameConnectedChatLeave_t_m_bKicked_set(swigCPtr, value);
    } 
    get {
      bool ret = SteamMonoPINVOKE.GameConnectedChatLeave_t_m_bKicked_get(swigCPtr);
      return ret;
    } 
  }

  public bool m_bDropped {
    set {
      SteamMonoPINVOKE.GameConnectedChatLeave_t_m_bDropped_set(swigCPtr, value);
    } 
    get {
      bool ret = SteamMonoPINVOKE.GameConnectedChatLeave_t_m_bDropped_get(swigCPtr);
      return ret;
    } 
  }

}
