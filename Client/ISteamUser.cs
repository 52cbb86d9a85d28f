/*
 * Wraps a native user-interface pointer so managed code can check sign-in state, record and decode
 * voice, and issue or check auth and app tickets. Each instance holds a HandleRef to the native
 * object and a flag that says whether it owns that memory. Every method passes that handle and its
 * arguments to SteamMonoPINVOKE, and casts integer results to the managed enums. Methods that take
 * a CSteamID or CGameID check SWIGPendingException afterwards, so a managed exception raised while
 * crossing into native code is rethrown on return. Dispose, or the finalizer, deletes the native
 * object only when it is owned, then zeroes the handle.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

public class ISteamUser : IDisposable {
  /// <summary>
  /// When cMemoryOwn is true, Dispose deletes the native object; when it is false, the pointer is
  /// borrowed and never freed here. HandleRef keeps this wrapper reachable during each native call
  /// that uses the pointer, so the finalizer cannot run in the middle of one.
  /// </summary>
  internal ISteamUser(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer instead of throwing, so callers can pass null straight
  /// through to native code.
  /// </summary>
  internal static HandleRef getCPtr(ISteamUser obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer frees an owned native object if the caller never called Dispose.
  /// </summary>
  ~ISteamUser() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock makes the check-and-clear atomic, so two concurrent Dispose calls cannot both reach
    // the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a repeated call never deletes the same
          // object twice.
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_ISteamUser(swigCPtr);
        }
        // The handle is zeroed whether or not it was owned, so any later method passes a zero
        // pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // This runs even when the handle was already zero, so a disposed wrapper never costs a
      // finalizer pass.
      GC.SuppressFinalize(this);
    }
  }

  public virtual int GetHSteamUser() {
    int ret = SteamMonoPINVOKE.ISteamUser_GetHSteamUser(swigCPtr);
    return ret;
  }

  public virtual bool BLoggedOn() {
    bool ret = SteamMonoPINVOKE.ISteamUser_BLoggedOn(swigCPtr);
    return ret;
  }

  public virtual CSteamID GetSteamID() {
    CSteamID ret = new CSteamID(SteamMonoPINVOKE.ISteamUser_GetSteamID(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// pAuthBlob must be a caller-owned native buffer of at least cbMaxAuthBlob bytes. The int result
  /// is the number of bytes the native side wrote into it.
  /// </summary>
  public virtual int InitiateGameConnection(IntPtr pAuthBlob, int cbMaxAuthBlob, CSteamID steamIDGameServer, uint unIPServer, ushort usPortServer, bool bSecure) {
    int ret = SteamMonoPINVOKE.ISteamUser_InitiateGameConnection(swigCPtr, pAuthBlob, cbMaxAuthBlob, CSteamID.getCPtr(steamIDGameServer), unIPServer, usPortServer, bSecure);
    // Only calls that marshal a CSteamID or CGameID argument need this check, because those are
    // the ones that can queue a managed exception.
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void TerminateGameConnection(uint unIPServer, ushort usPortServer) {
    SteamMonoPINVOKE.ISteamUser_TerminateGameConnection(swigCPtr, unIPServer, usPortServer);
  }

  public virtual void TrackAppUsageEvent(CGameID gameID, int eAppUsageEvent, string pchExtraInfo) {
    SteamMonoPINVOKE.ISteamUser_TrackAppUsageEvent__SWIG_0(swigCPtr, CGameID.getCPtr(gameID), eAppUsageEvent, pchExtraInfo);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void TrackAppUsageEvent(CGameID gameID, int eAppUsageEvent) {
    SteamMonoPINVOKE.ISteamUser_TrackAppUsageEvent__SWIG_1(swigCPtr, CGameID.getCPtr(gameID), eAppUsageEvent);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool GetUserDataFolder(string pchBuffer, int cubBuffer) {
    bool ret = SteamMonoPINVOKE.ISteamUser_GetUserDataFolder(swigCPtr, pchBuffer, cubBuffer);
    return ret;
  }

  public virtual void StartVoiceRecording() {
    SteamMonoPINVOKE.ISteamUser_StartVoiceRecording(swigCPtr);
  }

  public virtual void StopVoiceRecording() {
    SteamMonoPINVOKE.ISteamUser_StopVoiceRecording(swigCPtr);
  }

  /// <summary>
  /// Call this before GetVoice to learn how many compressed and uncompressed bytes are waiting. The
  /// sizes come back through the ref counts, so the caller can allocate buffers of that size.
  /// </summary>
  public virtual EVoiceResult GetAvailableVoice(ref uint pcbCompressed, ref uint pcbUncompressed, uint nUncompressedVoiceDesiredSampleRate) {
    EVoiceResult ret = (EVoiceResult)SteamMonoPINVOKE.ISteamUser_GetAvailableVoice(swigCPtr, ref pcbCompressed, ref pcbUncompressed, nUncompressedVoiceDesiredSampleRate);
    return ret;
  }

  /// <summary>
  /// Each destination buffer is sent with its size so the native side stays inside it. The bytes
  /// actually written come back through nBytesWritten and nUncompressBytesWritten, which can be
  /// smaller than the buffer sizes.
  /// </summary>
  public virtual EVoiceResult GetVoice(bool bWantCompressed, IntPtr pDestBuffer, uint cbDestBufferSize, ref uint nBytesWritten, bool bWantUncompressed, IntPtr pUncompressedDestBuffer, uint cbUncompressedDestBufferSize, ref uint nUncompressBytesWritten, uint nUncompressedVoiceDesiredSampleRate) {
    EVoiceResult ret = (EVoiceResult)SteamMonoPINVOKE.ISteamUser_GetVoice(swigCPtr, bWantCompressed, pDestBuffer, cbDestBufferSize, ref nBytesWritten, bWantUncompressed, pUncompressedDestBuffer, cbUncompressedDestBufferSize, ref nUncompressBytesWritten, nUncompressedVoiceDesiredSampleRate);
    return ret;
  }

  /// <summary>
  /// Decodes compressed voice from GetVoice into pDestBuffer at nDesiredSampleRate and reports the
  /// byte count through nBytesWritten.
  /// </summary>
  public virtual EVoiceResult DecompressVoice(IntPtr pCompressed, uint cbCompressed, IntPtr pDestBuffer, uint cbDestBufferSize, ref uint nBytesWritten, uint nDesiredSampleRate) {
    EVoiceResult ret = (EVoiceResult)SteamMonoPINVOKE.ISteamUser_DecompressVoice(swigCPtr, pCompressed, cbCompressed, pDestBuffer, cbDestBufferSize, ref nBytesWritten, nDesiredSampleRate);
    return ret;
  }

  public virtual uint GetVoiceOptimalSampleRate() {
    uint ret = SteamMonoPINVOKE.ISteamUser_GetVoiceOptimalSampleRate(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The returned uint is the ticket handle, and pcbTicket receives the ticket's length. Pass the
  /// same handle to CancelAuthTicket once the ticket is no longer needed.
  /// </summary>
  public virtual uint GetAuthSessionTicket(IntPtr pTicket, int cbMaxTicket, ref uint pcbTicket) {
    uint ret = SteamMonoPINVOKE.ISteamUser_GetAuthSessionTicket(swigCPtr, pTicket, cbMaxTicket, ref pcbTicket);
    return ret;
  }

  /// <summary>
  /// Checks a ticket that another user produced with GetAuthSessionTicket. Each session started
  /// here for a steamID is closed by EndAuthSession with that same steamID.
  /// </summary>
  public virtual EBeginAuthSessionResult BeginAuthSession(IntPtr pAuthTicket, int cbAuthTicket, CSteamID steamID) {
    EBeginAuthSessionResult ret = (EBeginAuthSessionResult)SteamMonoPINVOKE.ISteamUser_BeginAuthSession(swigCPtr, pAuthTicket, cbAuthTicket, CSteamID.getCPtr(steamID));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void EndAuthSession(CSteamID steamID) {
    SteamMonoPINVOKE.ISteamUser_EndAuthSession(swigCPtr, CSteamID.getCPtr(steamID));
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void CancelAuthTicket(uint hAuthTicket) {
    SteamMonoPINVOKE.ISteamUser_CancelAuthTicket(swigCPtr, hAuthTicket);
  }

  public virtual EUserHasLicenseForAppResult UserHasLicenseForApp(CSteamID steamID, uint appID) {
    EUserHasLicenseForAppResult ret = (EUserHasLicenseForAppResult)SteamMonoPINVOKE.ISteamUser_UserHasLicenseForApp(swigCPtr, CSteamID.getCPtr(steamID), appID);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool BIsBehindNAT() {
    bool ret = SteamMonoPINVOKE.ISteamUser_BIsBehindNAT(swigCPtr);
    return ret;
  }

  public virtual void AdvertiseGame(CSteamID steamIDGameServer, uint unIPServer, ushort usPortServer) {
    SteamMonoPINVOKE.ISteamUser_AdvertiseGame(swigCPtr, CSteamID.getCPtr(steamIDGameServer), unIPServer, usPortServer);
    if (SteamMonoPINVOKE.SWIGPendingException.Pending) throw SteamMonoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The ulong is an asynchronous call handle. Poll it with ISteamUtils.IsAPICallCompleted, then
  /// read the ticket with GetEncryptedAppTicket.
  /// </summary>
  public virtual ulong RequestEncryptedAppTicket(IntPtr pDataToInclude, int cbDataToInclude) {
    ulong ret = SteamMonoPINVOKE.ISteamUser_RequestEncryptedAppTicket(swigCPtr, pDataToInclude, cbDataToInclude);
    return ret;
  }

  public virtual bool GetEncryptedAppTicket(IntPtr pTicket, int cbMaxTicket, ref uint pcbTicket) {
    bool ret = SteamMonoPINVOKE.ISteamUser_GetEncryptedAppTicket(swigCPtr, pTicket, cbMaxTicket, ref pcbTicket);
    return ret;
  }

  /// <summary>
  /// Protected, so a subclass can read or clear ownership before Dispose runs.
  /// </summary>
  protected bool swigCMemOwn;
  private HandleRef swigCPtr;
}
