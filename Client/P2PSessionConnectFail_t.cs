/*
 * Wraps the native callback struct sent when a peer-to-peer packet could not reach its user. A
 * CCallback wraps the payload it is handed, without owning it, for the length of the handler's
 * call.
 */
using System;
using System.Runtime.InteropServices;

public class P2PSessionConnectFail_t {
  private HandleRef swigCPtr;

  internal P2PSessionConnectFail_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.P2PSessionConnectFail_t_k_iCallback_get();

  public CSteamID m_steamIDRemote {
    get {
      IntPtr cPtr = SteamMonoPINVOKE.P2PSessionConnectFail_t_m_steamIDRemote_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

}
