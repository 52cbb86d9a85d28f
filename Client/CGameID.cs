/*
 * Wraps a native game ID built from an app id. ToUint64 gives the 64-bit value that the stats
 * callbacks carry in m_nGameID.
 */
using System;
using System.Runtime.InteropServices;

public class CGameID : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CGameID(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CGameID obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CGameID() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_CGameID(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CGameID(uint nAppID) : this(SteamMonoPINVOKE.new_CGameID(nAppID), true) {
  }

  public ulong ToUint64() {
    ulong ret = SteamMonoPINVOKE.CGameID_ToUint64(swigCPtr);
    return ret;
  }

}
