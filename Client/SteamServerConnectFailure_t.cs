/*
 * Wraps the native callback struct sent to a game server whose logon failed. A CCallback wraps
 * the payload it is handed, without owning it, for the length of the handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class SteamServerConnectFailure_t {
  private HandleRef swigCPtr;

  internal SteamServerConnectFailure_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.SteamServerConnectFailure_t_k_iCallback_get();

}
