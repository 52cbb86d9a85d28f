/*
 * Wraps the native callback struct answering CreateLobby with its result and the new lobby. A
 * CCallback wraps the payload it is handed, without owning it, for the length of the handler's
 * call.
 */
using System;
using System.Runtime.InteropServices;

public class LobbyCreated_t {
  private HandleRef swigCPtr;

  internal LobbyCreated_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.LobbyCreated_t_k_iCallback_get();

  public EResult m_eResult {
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.LobbyCreated_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

  public ulong m_ulSteamIDLobby {
    get {
      ulong ret = SteamMonoPINVOKE.LobbyCreated_t_m_ulSteamIDLobby_get(swigCPtr);
      return ret;
    } 
  }

}
