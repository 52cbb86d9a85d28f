/*
 * Wraps the native callback struct sent when a user without a session sends a peer-to-peer
 * packet. A CCallback wraps the payload it is handed, without owning it, for the length of the
 * handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class P2PSessionRequest_t {
  private HandleRef swigCPtr;

  internal P2PSessionRequest_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.P2PSessionRequest_t_k_iCallback_get();

  public CSteamID m_steamIDRemote {
    get {
      IntPtr cPtr = SteamMonoPINVOKE.P2PSessionRequest_t_m_steamIDRemote_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

}
