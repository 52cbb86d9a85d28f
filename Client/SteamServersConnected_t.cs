/*
 * Wraps the native callback struct sent to a game server once it is logged on to Steam. A
 * CCallback wraps the payload it is handed, without owning it, for the length of the handler's
 * call.
 */
using System;
using System.Runtime.InteropServices;

public class SteamServersConnected_t {
  private HandleRef swigCPtr;

  internal SteamServersConnected_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.SteamServersConnected_t_k_iCallback_get();

}
