/*
 * Wraps the native callback struct sent to a game server that was logged off. A CCallback wraps
 * the payload it is handed, without owning it, for the length of the handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class SteamServersDisconnected_t {
  private HandleRef swigCPtr;

  internal SteamServersDisconnected_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.SteamServersDisconnected_t_k_iCallback_get();

}
