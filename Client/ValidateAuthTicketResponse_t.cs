/*
 * Wraps the native callback struct sent to a game server once a user's auth ticket was checked. A
 * CCallback wraps the payload it is handed, without owning it, for the length of the handler's
 * call.
 */
using System;
using System.Runtime.InteropServices;

public class ValidateAuthTicketResponse_t {
  private HandleRef swigCPtr;

  internal ValidateAuthTicketResponse_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.ValidateAuthTicketResponse_t_k_iCallback_get();

  public CSteamID m_SteamID {
    get {
      IntPtr cPtr = SteamMonoPINVOKE.ValidateAuthTicketResponse_t_m_SteamID_get(swigCPtr);
      CSteamID ret = (cPtr == IntPtr.Zero) ? null : new CSteamID(cPtr, false);
      return ret;
    } 
  }

  public EAuthSessionResponse m_eAuthSessionResponse {
    get {
      EAuthSessionResponse ret = (EAuthSessionResponse)SteamMonoPINVOKE.ValidateAuthTicketResponse_t_m_eAuthSessionResponse_get(swigCPtr);
      return ret;
    } 
  }

}
