/*
 * Wraps a native clan-chat message callback struct with the chat's ID, the sender's ID and a
 * message ID. Properties forward each read and write to SteamMonoPINVOKE on the held pointer.
 * CSteamID fields come back as fresh non-owning wrappers, or as null for a zero pointer. An owned
 * struct is deleted once by Dispose or the finalizer.
 */
using System;
using System.Runtime.InteropServices;

public class GameConnectedClanChatMsg_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native struct. With cMemoryOwn false, Dispose drops the pointer without
  /// deleting it.
  /// </summary>
  internal GameConnectedClanChatMsg_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public GameConnectedClanChatMsg_t() : this(SteamMonoPINVOKE.new_GameConnectedClanChatMsg_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GameConnectedClanChatMsg_t_k_iCallback_get();

  internal static HandleRef getCPtr(GameConnectedClanChatMsg_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GameConnectedClanChatMsg_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GameConnectedClanChatMsg_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_steamIDClanChat {
    set {
      SteamMonoPINVOKE.GameConnectedClanChatMsg_t_m_steamIDClanChat_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameConnectedClanChatMsg_t_m_steamIDClanChat_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public CSteamID m_steamIDUser {
    set {
      SteamMonoPINVOKE.GameConnectedClanChatMsg_t_m_steamIDUser_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameConnectedClanChatMsg_t_m_steamIDUser_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// This wrapper exposes only the int message ID, not any message text.
  /// </summary>
  public int m_iMessageID {
    set {
      SteamMonoPINVOKE.GameConnectedClanChatMsg_t_m_iMessageID_set(swigCPtr, value);
    } 
    get {
      int ret = SteamMonoPINVOKE.GameConnectedClanChatMsg_t_m_iMessageID_get(swigCPtr);
      return ret;
    } 
  }

}
