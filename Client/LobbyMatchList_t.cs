/*
 * Wraps the native callback struct answering RequestLobbyList with the number of lobbies found. A
 * CCallback wraps the payload it is handed, without owning it, for the length of the handler's
 * call.
 */
using System;
using System.Runtime.InteropServices;

public class LobbyMatchList_t {
  private HandleRef swigCPtr;

  internal LobbyMatchList_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.LobbyMatchList_t_k_iCallback_get();

  public uint m_nLobbiesMatching {
    get {
      uint ret = SteamMonoPINVOKE.LobbyMatchList_t_m_nLobbiesMatching_get(swigCPtr);
      return ret;
    } 
  }

}
