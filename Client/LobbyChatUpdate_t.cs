/*
 * Wraps the native callback struct sent when a member entered or left a lobby. A CCallback wraps
 * the payload it is handed, without owning it, for the length of the handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class LobbyChatUpdate_t {
  private HandleRef swigCPtr;

  internal LobbyChatUpdate_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.LobbyChatUpdate_t_k_iCallback_get();

  public ulong m_ulSteamIDLobby {
    get {
      ulong ret = SteamMonoPINVOKE.LobbyChatUpdate_t_m_ulSteamIDLobby_get(swigCPtr);
      return ret;
    } 
  }

}
