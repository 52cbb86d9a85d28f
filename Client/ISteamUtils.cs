/*
 * Wraps the native utility interface: idle timers, server time, country, image pixels, battery
 * level, overlay settings, and polling of asynchronous calls. It shares the other wrappers' rules
 * of a HandleRef plus an owned flag. The ulong handles returned by ISteamUser and ISteamUserStats
 * are checked here: IsAPICallCompleted says whether a call has finished and whether it failed, and
 * GetAPICallResult copies the result into a caller buffer, with GetAPICallFailureReason giving the
 * reason when a call fails.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

public class ISteamUtils : IDisposable {
  internal ISteamUtils(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISteamUtils obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISteamUtils() {
    Dispose();
  }

  /// <summary>
  /// The native object is deleted only when owned, and the handle is zeroed in either case.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamUtils(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual uint GetSecondsSinceAppActive() {
    uint ret = SteamMonoPINVOKE.ISteamUtils_GetSecondsSinceAppActive(swigCPtr);
    return ret;
  }

  public virtual uint GetSecondsSinceComputerActive() {
    uint ret = SteamMonoPINVOKE.ISteamUtils_GetSecondsSinceComputerActive(swigCPtr);
    return ret;
  }

  public virtual EUniverse GetConnectedUniverse() {
    EUniverse ret = (EUniverse)SteamMonoPINVOKE.ISteamUtils_GetConnectedUniverse(swigCPtr);
    return ret;
  }

  public virtual uint GetServerRealTime() {
    uint ret = SteamMonoPINVOKE.ISteamUtils_GetServerRealTime(swigCPtr);
    return ret;
  }

  public virtual string GetIPCountry() {
    string ret = SteamMonoPINVOKE.ISteamUtils_GetIPCountry(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Call this first to size the buffer for GetImageRGBA, which needs 4 bytes per pixel. For
  /// example, a 32 by 32 image needs 4096 bytes.
  /// </summary>
  public virtual bool GetImageSize(int iImage, ref uint pnWidth, ref uint pnHeight) {
    bool ret = SteamMonoPINVOKE.ISteamUtils_GetImageSize(swigCPtr, iImage, ref pnWidth, ref pnHeight);
    return ret;
  }

  /// <summary>
  /// nDestBufferSize bounds the copy, so a buffer sized from GetImageSize gets the whole image.
  /// </summary>
  public virtual bool GetImageRGBA(int iImage, SWIGTYPE_p_unsigned_char pubDest, int nDestBufferSize) {
    bool ret = SteamMonoPINVOKE.ISteamUtils_GetImageRGBA(swigCPtr, iImage, SWIGTYPE_p_unsigned_char.getCPtr(pubDest), nDestBufferSize);
    return ret;
  }

  public virtual bool GetCSERIPPort(ref uint unIP, ref ushort usPort) {
    bool ret = SteamMonoPINVOKE.ISteamUtils_GetCSERIPPort(swigCPtr, ref unIP, ref usPort);
    return ret;
  }

  /// <summary>
  /// Reports the battery level as a percentage, or 255 when the machine runs on mains power.
  /// </summary>
  public virtual byte GetCurrentBatteryPower() {
    byte ret = SteamMonoPINVOKE.ISteamUtils_GetCurrentBatteryPower(swigCPtr);
    return ret;
  }

  public virtual uint GetAppID() {
    uint ret = SteamMonoPINVOKE.ISteamUtils_GetAppID(swigCPtr);
    return ret;
  }

  public virtual void SetOverlayNotificationPosition(ENotificationPosition eNotificationPosition) {
    SteamMonoPINVOKE.ISteamUtils_SetOverlayNotificationPosition(swigCPtr, (int)eNotificationPosition);
  }

  /// <summary>
  /// A true result with pbFailed also true means the call finished but failed. Check
  /// GetAPICallFailureReason in that case.
  /// </summary>
  public virtual bool IsAPICallCompleted(ulong hSteamAPICall, ref bool pbFailed) {
    bool ret = SteamMonoPINVOKE.ISteamUtils_IsAPICallCompleted(swigCPtr, hSteamAPICall, ref pbFailed);
    return ret;
  }

  public virtual ESteamAPICallFailure GetAPICallFailureReason(ulong hSteamAPICall) {
    ESteamAPICallFailure ret = (ESteamAPICallFailure)SteamMonoPINVOKE.ISteamUtils_GetAPICallFailureReason(swigCPtr, hSteamAPICall);
    return ret;
  }

  /// <summary>
  /// cubCallback must match the size of the result struct, and iCallbackExpected must be its id,
  /// such as JoinClanChatRoomCompletionResult_t.k_iCallback.
  /// </summary>
  public virtual bool GetAPICallResult(ulong hSteamAPICall, IntPtr pCallback, int cubCallback, int iCallbackExpected, ref bool pbFailed) {
    bool ret = SteamMonoPINVOKE.ISteamUtils_GetAPICallResult(swigCPtr, hSteamAPICall, pCallback, cubCallback, iCallbackExpected, ref pbFailed);
    return ret;
  }

  public virtual void RunFrame() {
    SteamMonoPINVOKE.ISteamUtils_RunFrame(swigCPtr);
  }

  public virtual uint GetIPCCallCount() {
    uint ret = SteamMonoPINVOKE.ISteamUtils_GetIPCCallCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Native code can call the delegate at any later time, so the caller must keep a reference to
  /// it. The P/Invoke marshaller does not keep it alive.
  /// </summary>
  public virtual void SetWarningMessageHook(SteamAPIWarningMessageCallback pFunction) {
    SteamMonoPINVOKE.ISteamUtils_SetWarningMessageHook(swigCPtr, pFunction);
  }

  public virtual bool IsOverlayEnabled() {
    bool ret = SteamMonoPINVOKE.ISteamUtils_IsOverlayEnabled(swigCPtr);
    return ret;
  }

  public virtual bool BOverlayNeedsPresent() {
    bool ret = SteamMonoPINVOKE.ISteamUtils_BOverlayNeedsPresent(swigCPtr);
    return ret;
  }

  public virtual ulong CheckFileSignature(string szFileName) {
    ulong ret = SteamMonoPINVOKE.ISteamUtils_CheckFileSignature(swigCPtr, szFileName);
    return ret;
  }

  protected bool swigCMemOwn;
  private HandleRef swigCPtr;
}
