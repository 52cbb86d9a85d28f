/*
 * Wraps the native callback struct sent when the data of a lobby or of one of its members
 * changed. A CCallback wraps the payload it is handed, without owning it, for the length of the
 * handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class LobbyDataUpdate_t {
  private HandleRef swigCPtr;

  internal LobbyDataUpdate_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.LobbyDataUpdate_t_k_iCallback_get();

  public ulong m_ulSteamIDLobby {
    get {
      ulong ret = SteamMonoPINVOKE.LobbyDataUpdate_t_m_ulSteamIDLobby_get(swigCPtr);
      return ret;
    } 
  }

}
