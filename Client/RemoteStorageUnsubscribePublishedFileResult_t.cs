/*
 * Wraps the native result record for an unsubscribe request, which carries a single result code.
 * The code is read and written through P/Invoke on each access. The wrapper frees its native
 * record on Dispose or finalization, and only if it allocated it.
 */
using System;
using System.Runtime.InteropServices;

public class RemoteStorageUnsubscribePublishedFileResult_t : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal RemoteStorageUnsubscribePublishedFileResult_t(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public RemoteStorageUnsubscribePublishedFileResult_t() : this(SteamMonoPINVOKE.new_RemoteStorageUnsubscribePublishedFileResult_t(), true) {
  }

  /// <summary>
  /// Obtained from native code once per type and identical for every instance.
  /// </summary>
  public static readonly int k_iCallback = SteamMonoPINVOKE.RemoteStorageUnsubscribePublishedFileResult_t_k_iCallback_get();

  internal static HandleRef getCPtr(RemoteStorageUnsubscribePublishedFileResult_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteStorageUnsubscribePublishedFileResult_t() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SteamMonoPINVOKE.delete_RemoteStorageUnsubscribePublishedFileResult_t(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Cast from an int without validation, so an unrecognised native code yields an enum value with
  /// no named member.
  /// </summary>
  public EResult m_eResult {
    set {
      SteamMonoPINVOKE.RemoteStorageUnsubscribePublishedFileResult_t_m_eResult_set(swigCPtr, (int)value);
    } 
    get {
      EResult ret = (EResult)SteamMonoPINVOKE.RemoteStorageUnsubscribePublishedFileResult_t_m_eResult_get(swigCPtr);
      return ret;
    } 
  }
}
