/*
 * Wraps the native screenshot interface. WriteScreenshot and AddScreenshotToLibrary return a uint
 * screenshot handle, which SetLocation and TagUser then take. TriggerScreenshot and
 * HookScreenshots control capture itself, and the native object is freed at most once, only when
 * this wrapper owns it.
 */
using System;

public class ISteamScreenshots : IDisposable {
  /// <summary>
  /// Ownership flag plus a HandleRef that keeps this wrapper alive during native calls.
  /// </summary>
  internal ISteamScreenshots(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(ISteamScreenshots obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamScreenshots() {
    Dispose();
  }

  /// <summary>
  /// Shares the finalizer's path. The lock and the zeroed handle stop a second delete.
  /// </summary>
  public virtual void Dispose() {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamScreenshots(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// cubRGB is the byte count at pubRGB, which is raw unmanaged memory that nothing here copies.
  /// </summary>
  public virtual uint WriteScreenshot(IntPtr pubRGB, uint cubRGB, int nWidth, int nHeight) {
    uint ret = SteamMonoPINVOKE.ISteamScreenshots_WriteScreenshot(swigCPtr, pubRGB, cubRGB, nWidth, nHeight);
    return ret;
  }

  public virtual uint AddScreenshotToLibrary(string pchFilename, string pchThumbnailFilename, int nWidth, int nHeight) {
    uint ret = SteamMonoPINVOKE.ISteamScreenshots_AddScreenshotToLibrary(swigCPtr, pchFilename, pchThumbnailFilename, nWidth, nHeight);
    return ret;
  }

  public virtual void TriggerScreenshot() {
    SteamMonoPINVOKE.ISteamScreenshots_TriggerScreenshot(swigCPtr);
  }

  public virtual void HookScreenshots(bool bHook) {
    SteamMonoPINVOKE.ISteamScreenshots_HookScreenshots(swigCPtr, bHook);
  }

  public virtual bool SetLocation(uint hScreenshot, string pchLocation) {
    bool ret = SteamMonoPINVOKE.ISteamScreenshots_SetLocation(swigCPtr, hScreenshot, pchLocation);
    return ret;
  }

  /// <summary>
  /// An exception recorded during the native call is retrieved and thrown here instead of returning
  /// the bool.
  /// </summary>
  public virtual bool TagUser(uint hScreenshot, CSteamID steamID) {
    bool ret = SteamMonoPINVOKE.ISteamScreenshots_TagUser(swigCPtr, hScreenshot, CSteamID.getCPtr(steamID));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;
}
