/*
 * Wraps a native friend-chat message callback struct holding the sender's ID and a message ID,
 * read and written through SteamMonoPINVOKE on every access. The public constructor allocates a
 * fresh struct and marks it owned, so disposing or finalizing this wrapper deletes it. Wrappers
 * built with cMemoryOwn false delete nothing.
 */
using System;
using System.Runtime.InteropServices;

public class GameConnectedFriendChatMsg_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GameConnectedFriendChatMsg_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Passing true as cMemoryOwn ties the new native struct's lifetime to this wrapper.
  /// </summary>
  public GameConnectedFriendChatMsg_t() : this(SteamMonoPINVOKE.new_GameConnectedFriendChatMsg_t(), true) {
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.GameConnectedFriendChatMsg_t_k_iCallback_get();

  internal static HandleRef getCPtr(GameConnectedFriendChatMsg_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GameConnectedFriendChatMsg_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_GameConnectedFriendChatMsg_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CSteamID m_steamIDUser {
    set {
      SteamMonoPINVOKE.GameConnectedFriendChatMsg_t_m_steamIDUser_set(swigCPtr, CSteamID.getCPtr(value));
    } 
    get {
      IntPtr cPtr = SteamMonoPINVOKE.GameConnectedFriendChatMsg_t_m_steamIDUser_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// An int round-trips unchanged, including negative values.
  /// </summary>
  public int m_iMessageID {
    set {
      SteamMonoPINVOKE.GameConnectedFriendChatMsg_t_m_iMessageID_set(swigCPtr, value);
    } 
    get {
      int ret = SteamMonoPINVOKE.GameConnectedFriendChatMsg_t_m_iMessageID_get(swigCPtr);
      return ret;
    } 
  }

}
