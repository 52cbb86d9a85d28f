/*
 * Wraps the native callback struct answering StoreStats. A CCallback wraps the payload it is
 * handed, without owning it, for the length of the handler's call.
 */
using System;
using System.Runtime.InteropServices;

public class UserStatsStored_t {
  private HandleRef swigCPtr;

  internal UserStatsStored_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static readonly int k_iCallback = SteamMonoPINVOKE.UserStatsStored_t_k_iCallback_get();

  public ulong m_nGameID {
    get {
      ulong ret = SteamMonoPINVOKE.UserStatsStored_t_m_nGameID_get(swigCPtr);
      return ret;
    } 
  }

  public EResult m_eResult {
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.UserStatsStored_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }

}
