/*
 * Wraps a native apps interface that answers ownership and status questions about the running
 * game. These cover subscription, low-violence, cybercafe and ban state, languages, DLC
 * installation and count, and earliest purchase time. Every method forwards straight to one native
 * call on the held pointer and returns its result unchanged. Only the internal constructor exists,
 * so instances come from other wrapper code, which decides whether this object owns and may delete
 * the native interface.
 */
using System;
using System.Runtime.InteropServices;

public class ISteamApps : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ISteamApps(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISteamApps obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamApps() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamApps(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual bool BIsSubscribed() {
    bool ret = SteamMonoPINVOKE.ISteamApps_BIsSubscribed(swigCPtr);
    return ret;
  }

  public virtual bool BIsLowViolence() {
    bool ret = SteamMonoPINVOKE.ISteamApps_BIsLowViolence(swigCPtr);
    return ret;
  }

  public virtual bool BIsCybercafe() {
    bool ret = SteamMonoPINVOKE.ISteamApps_BIsCybercafe(swigCPtr);
    return ret;
  }

  public virtual bool BIsVACBanned() {
    bool ret = SteamMonoPINVOKE.ISteamApps_BIsVACBanned(swigCPtr);
    return ret;
  }

  public virtual string GetCurrentGameLanguage() {
    string ret = SteamMonoPINVOKE.ISteamApps_GetCurrentGameLanguage(swigCPtr);
    return ret;
  }

  public virtual string GetAvailableGameLanguages() {
    string ret = SteamMonoPINVOKE.ISteamApps_GetAvailableGameLanguages(swigCPtr);
    return ret;
  }

  /// <summary>
  /// appID is passed through unchecked, so the native side decides what an unknown ID returns.
  /// </summary>
  public virtual bool BIsSubscribedApp(uint appID) {
    bool ret = SteamMonoPINVOKE.ISteamApps_BIsSubscribedApp(swigCPtr, appID);
    return ret;
  }

  public virtual bool BIsDlcInstalled(uint appID) {
    bool ret = SteamMonoPINVOKE.ISteamApps_BIsDlcInstalled(swigCPtr, appID);
    return ret;
  }

  public virtual uint GetEarliestPurchaseUnixTime(uint nAppID) {
    uint ret = SteamMonoPINVOKE.ISteamApps_GetEarliestPurchaseUnixTime(swigCPtr, nAppID);
    return ret;
  }

  public virtual bool BIsSubscribedFromFreeWeekend() {
    bool ret = SteamMonoPINVOKE.ISteamApps_BIsSubscribedFromFreeWeekend(swigCPtr);
    return ret;
  }

  public virtual int GetDLCCount() {
    int ret = SteamMonoPINVOKE.ISteamApps_GetDLCCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// pAppID and pbAvailable are passed by ref so the native call can write into the caller's
  /// variables. The returned bool comes straight from that call.
  /// </summary>
  public virtual bool BGetDLCDataByIndex(int iDLC, ref uint pAppID, ref bool pbAvailable, string pchName, int cchNameBufferSize) {
    bool ret = SteamMonoPINVOKE.ISteamApps_BGetDLCDataByIndex(swigCPtr, iDLC, ref pAppID, ref pbAvailable, pchName, cchNameBufferSize);
    return ret;
  }

  /// <summary>
  /// Returns nothing, so the managed caller gets no sign here of whether installation starts.
  /// </summary>
  public virtual void InstallDLC(uint nAppID) {
    SteamMonoPINVOKE.ISteamApps_InstallDLC(swigCPtr, nAppID);
  }

  public virtual void UninstallDLC(uint nAppID) {
    SteamMonoPINVOKE.ISteamApps_UninstallDLC(swigCPtr, nAppID);
  }

}
