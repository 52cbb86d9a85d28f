/*
 * Wraps the native callback struct sent when the user entered, or failed to enter, a lobby. A
 * CCallback wraps the payload it is handed, without owning it, for the length of the handler's
 * call.
 */
using System;
using System.Runtime.InteropServices;

public class LobbyEnter_t {
  private HandleRef swigCPtr;

  internal LobbyEnter_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.LobbyEnter_t_k_iCallback_get();

  public ulong m_ulSteamIDLobby {
    get {
      ulong ret = SteamMonoPINVOKE.LobbyEnter_t_m_ulSteamIDLobby_get(swigCPtr);
      return ret;
    } 
  }

  public uint m_EChatRoomEnterResponse {
    get {
      uint ret = SteamMonoPINVOKE.LobbyEnter_t_m_EChatRoomEnterResponse_get(swigCPtr);
      return ret;
    } 
  }

}
