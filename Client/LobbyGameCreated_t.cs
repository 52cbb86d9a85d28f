/*
 * Wraps the native callback struct sent when a game server was set on a lobby. A CCallback wraps
 * the payload it is handed, without owning it, for the length of the handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class LobbyGameCreated_t {
  private HandleRef swigCPtr;

  internal LobbyGameCreated_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.LobbyGameCreated_t_k_iCallback_get();

  public ulong m_ulSteamIDLobby {
    get {
      ulong ret = SteamMonoPINVOKE.LobbyGameCreated_t_m_ulSteamIDLobby_get(swigCPtr);
      return ret;
    } 
  }

}
