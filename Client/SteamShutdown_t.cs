/*
 * Wraps the native callback struct sent when Steam asks the game to shut down. A CCallback wraps
 * the payload it is handed, without owning it, for the length of the handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class SteamShutdown_t {
  private HandleRef swigCPtr;

  internal SteamShutdown_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.SteamShutdown_t_k_iCallback_get();

}
