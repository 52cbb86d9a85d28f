/*
 * Wraps the native callback struct sent for each chat message in a lobby; GetLobbyChatEntry reads
 * the message by its id. A CCallback wraps the payload it is handed, without owning it, for the
 * length of the handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class LobbyChatMsg_t {
  private HandleRef swigCPtr;

  internal LobbyChatMsg_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.LobbyChatMsg_t_k_iCallback_get();

  public ulong m_ulSteamIDLobby {
    get {
      ulong ret = SteamMonoPINVOKE.LobbyChatMsg_t_m_ulSteamIDLobby_get(swigCPtr);
      return ret;
    } 
  }

  public ulong m_ulSteamIDUser {
    get {
      ulong ret = SteamMonoPINVOKE.LobbyChatMsg_t_m_ulSteamIDUser_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_iChatID {
    get {
      uint ret = SteamMonoPINVOKE.LobbyChatMsg_t_m_iChatID_get(swigCPtr);
      return ret;
    } 
  }

}
